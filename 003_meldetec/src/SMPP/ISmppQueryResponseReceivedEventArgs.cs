/*
 * Exposes to COM a query result keyed by a SequenceNumber of the type smppQueryMessage hands out,
 * with the message's final date, state and network error code.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("73EEB8E2-5DB2-4f00-987F-B83090026376")]
    public interface ISmppQueryResponseReceivedEventArgs
    {
        uint SequenceNumber { get; }
        string MessageID { get; }
        DateTime FinalDate { get; }
        Int32 MessageState { get; }
        Int32 NetworkErrorCode { get; }
    }
}
