/*
 * Exposes to COM a cancel result: a SequenceNumber of the type smppCancelMessage hands out, and an
 * Int32 Status.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("1732DAAA-83E7-48db-ABEB-CA16894BE4D4")]
    public interface ISmppCancelResponseReceivedEventArgs
    {
        uint SequenceNumber { get; }
        Int32 Status { get; }
    }
}
