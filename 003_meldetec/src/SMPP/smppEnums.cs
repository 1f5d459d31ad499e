/*
 * Names SMPP bind modes, message states and report types; the public bind mode and its internal
 * twin share names and numbers, so a cast between them keeps the mode.
 */
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true)]
    public enum smppBindModeEnum
    {
        bmTransceiver = 0,
        bmTransmitter = 1,
        bmReceiver = 2
    }


    internal enum TBindModeSMPPEnum
    {
        bmTransceiver = 0,
        bmTransmitter = 1,
        bmReceiver = 2

    }


    internal enum TSMPPMessageState
    {
        /// <summary>
        /// Numbering starts at 1, so default(TSMPPMessageState), which is 0, has no name.
        /// </summary>
        msEnRoute = 1,
        msDelivered = 2,
        msExpired = 3,
        msDeleted = 4,
        msUndeliverable = 5,
        msAccepted = 6,
        msUnknown = 7,
        msRejected = 8
    }

    internal enum TSMPPReportType
    {
        rtFinal = 0,
        rtIntermediate = 1
    }
}
