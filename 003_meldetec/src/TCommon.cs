/*
 * Declares internal enums for connection state, socket domain, socket type, trace direction and
 * wait result.
 */
using System.Security.Cryptography;

namespace meldetec
{
    internal enum TConnectionStateEnum
    {
        /// <summary>
        /// States are numbered 0 to 3 in declaration order, and rsNotConnected, being 0, is the
        /// default value of the enum.
        /// </summary>
        rsNotConnected = 0,
        rsConnected = 1,
        rsInitialized = 2,
        rsLoggedIn = 3
    }

    internal enum TSocketDomain
    {
        pfUnspec = 0,
        pfUnix = 1,
        pfInet = 2,
        pfImpLink = 3,
        pfPup = 4,
        pfChaos = 5,
        pfIpx = 6,
        pfNs = 7,
        pfIso = 8,
        pfOsi = 9,
        pfEcma = 10,
        pfDataKit = 11,
        pfCcitt = 12,
        pfSna = 13,
        pfDecNet = 14,
        pfDli = 15,
        pfLat = 16,
        pfHylink = 17,
        pfAppleTalk = 18,
        pfVoiceView = 19,
        pfFireFox = 20,
        pfUnknown1 = 21,
        pfBan = 22,
        pfMax = 23
    }

    internal enum TSocketType
    {
        stStream = 0,
        stDgram = 1,
        stRaw = 2,
        stRdm = 3,
        stSeqPacket = 4
    }

    internal enum TTraceDirectionEnum
    {
        tdInput = 0,
        tdOutput = 1
    }

    internal enum TWaitResult
    {
        /// <summary>
        /// wrSignaled is 0, so a default-initialized TWaitResult reads as signaled, not as a
        /// timeout.
        /// </summary>
        wrSignaled = 0,
        wrTimeout = 1,
        wrAbandoned = 2,
        wrError = 3
    }
}
