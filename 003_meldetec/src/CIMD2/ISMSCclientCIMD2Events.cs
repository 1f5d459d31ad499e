/*
 * Declares two COM sink shapes for the CIMD2 events, each with one method per event on
 * ISMSCclientCIMD2 and the same sender-and-args signature as that event's delegate. The first is
 * bound by vtable through IUnknown; the second goes through IDispatch for late-bound callers.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.CIMD2
{
    [ComVisible(true), Guid("8B4BBDF6-6116-4b9a-ABF1-DA61DC0B31E3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISMSCclientCIMD2Events
    {
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        void OnCimd2MessageReceived(Object sender, cimd2MessageReceivedEventArgs e);
        void OnCimd2StatusReportReceived(Object sender, cimd2StatusReportReceivedEventArgs e);
    }
    [ComVisible(true), Guid("855C22A5-B015-4a52-9321-B2D896107A18"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISMSCclientCIMD2EventsDisp
    {

        /// <summary>
        /// Late-bound sinks are invoked by these DispIds, so renumbering them disconnects existing
        /// handlers.
        /// </summary>
        [DispId(3000)]
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        [DispId(3001)]
        void OnCimd2MessageReceived(Object sender, cimd2MessageReceivedEventArgs e);
        [DispId(3002)]
        void OnCimd2StatusReportReceived(Object sender, cimd2StatusReportReceivedEventArgs e);
    }
}
