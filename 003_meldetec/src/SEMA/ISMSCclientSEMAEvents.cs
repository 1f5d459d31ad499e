/*
 * Declares the SEMA event sink in a vtable form bound through IUnknown and a dispatch form bound
 * through IDispatch, each with one method per ISMSCclientSEMA event and the same DispIds 4000 to
 * 4003.
 */
using System;
using System.Runtime.InteropServices;


namespace meldetec.SEMA
{
    [ComVisible(true), Guid("5C0164CE-94C6-4158-9136-8E7680D510FD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISMSCclientSEMAEvents
    {
        /// <summary>
        /// IUnknown callers bind by slot position, so the order of these methods is what must stay
        /// fixed; the DispIds mirror the dispatch form.
        /// </summary>
        [DispId(4000)]
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        [DispId(4001)]
        void OnSemaMessageReceived(Object sender, semaMessageReceivedEventArgs e);
        [DispId(4002)]
        void OnSemaSubmitResponseAsyncReceived(Object sender, semaSubmitResponseAsyncReceivedEventArgs e);
        [DispId(4003)]
        void OnSemaStatusReportReceived(Object sender, semaStatusReportReceivedEventArgs e);
    }

    [ComVisible(true), Guid("441ECAF1-CE2C-440d-AD20-207243E973B6"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISMSCclientSEMAEventsDisp
    {
        [DispId(4000)]
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        [DispId(4001)]
        void OnSemaMessageReceived(Object sender, semaMessageReceivedEventArgs e);
        [DispId(4002)]
        void OnSemaSubmitResponseAsyncReceived(Object sender, semaSubmitResponseAsyncReceivedEventArgs e);
        [DispId(4003)]
        void OnSemaStatusReportReceived(Object sender, semaStatusReportReceivedEventArgs e);       

    }
}
