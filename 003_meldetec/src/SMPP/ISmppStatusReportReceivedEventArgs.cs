/*
 * Exposes to COM the eleven read-only fields of an SMPP status report, in the order of the
 * internal TStatusReportReceivedEvent parameters; that delegate's ref CommandStatus is not carried
 * here.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("CAAFCE2C-B640-4125-8A22-BEA32EEBC915")]
    public interface ISmppStatusReportReceivedEventArgs
    {
        String MessageID { get; }
        String Destination { get; }
        Int32 DTON { get; }
        Int32 DNPI { get; }
        String Originator { get; }
        Int32 OTON { get; }
        Int32 ONPI { get; }
        Int32 MessageState { get; }
        Int32 NetworkErrorCode { get; }
        String Content {get; }
        String ExtendedParameters { get; }
    }
}
