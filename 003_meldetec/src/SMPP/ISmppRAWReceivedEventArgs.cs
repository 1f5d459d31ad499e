/*
 * Exposes to COM a sequence number, command ID, command status and Payload string, in the order of
 * the TRAWReceivedEvent parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("4a312493-99b2-4933-bf54-880805194dbe")]
    public interface ISmppRAWReceivedEventArgs
    {
        uint SequenceNumber { get; }
        Int32 CommandID { get; }
        Int32 CommandStatus { get; }
        String Payload { get; }

    }
}
