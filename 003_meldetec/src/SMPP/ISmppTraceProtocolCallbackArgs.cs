/*
 * Exposes to COM one traced exchange; CommandID, SequenceNumber and PDU are settable, like the ref
 * parameters of TTraceProtocolCallback.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("B0076E5C-34A2-4338-ACDE-C253A086D402")]
    public interface ISmppTraceProtocolCallbackArgs
    {
        String FromAddress { get; }
        String ToAddress { get; }
        UInt32 CommandID { get; set; }
        UInt32 SequenceNumber { get; set; }
        String PDU { get; set; }
    }
}
