/*
 * Exposes to COM the read-only fields of a CIMD2 status report, matching the internal
 * TStatusReportReceivedEvent parameters one for one and in order.
 */
using System;
using System.Runtime.InteropServices;


namespace meldetec.CIMD2
{
    [ComVisible(true), Guid("217BC44D-A18F-4188-A88D-6A8147CAB4BB")]
    public interface ICimd2StatusReportReceivedEventArgs
    {
        DateTime MessageTimeStamp { get; }
        String Destination { get; }
        Int32 StatusCode { get; }
        Int32 StatusErrorCode { get; }
        DateTime TimeStamp { get; }
    }
}
