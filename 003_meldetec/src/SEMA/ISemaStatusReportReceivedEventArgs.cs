/*
 * Exposes to COM the eleven read-only fields of a SEMA status report, in the order of the internal
 * TStatusReportReceivedEvent parameters after Sender; MessageID has the name and type
 * semaSubmitMessage hands out.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SEMA
{
    [ComVisible(true), Guid("F5B787E3-AEEA-482f-9C3B-5F05A4E7EB05")]
    public interface ISemaStatusReportReceivedEventArgs
    {
        String MessageID { get; }
        DateTime MessageTimeStamp { get; }
        String Destination { get; }
        Int32  DTON { get; }
        Int32  DNPI { get; }
        String Originator { get; }
        Int32  OTON { get; }
        Int32  ONPI { get; }
        Int32  MessageStatus { get; }
        Int32  DeliveryFailureReason { get; }
        DateTime TimeStamp { get; }
    }
}
