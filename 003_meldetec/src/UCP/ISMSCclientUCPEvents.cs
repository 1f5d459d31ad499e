/*
 * Declares the UCP event sink as an IUnknown interface with seven methods, each taking a sender
 * and an args object, tagged with DispIds from 2000 upward.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.UCP
{
    [ComVisible(true), Guid("84886DA2-D217-4302-9263-D947BCE77622"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISMSCclientUCPEvents
    {
        /// <summary>
        /// IUnknown callers bind by slot order, so new methods belong at the end to keep existing
        /// sinks working.
        /// </summary>
        [DispId(2000)]
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        [DispId(2001)]
        void OnUcpMessageReceived(Object sender, ucpMessageReceivedEventArgs e);
        [DispId(2002)]
        void OnUcpSubmitResponseAsyncReceived(Object sender, ucpSubmitResponseAsyncReceivedEventArgs e);
        [DispId(2003)]
        void OnUcpStatusReportReceived(Object sender, ucpStatusReportReceivedEventArgs e);
        [DispId(2004)]
        void OnUcpQueryResponseReceived(Object sender, ucpQueryResponseReceivedEventArgs e);
        [DispId(2005)]
        void OnUcpDeleteResponseReceived(Object sender, ucpDeleteResponseReceivedEventArgs e);
        [DispId(2007)]
        void OnUcpTraceProtocol(Object sender, ucpTraceProtocolCallbackArgs e);
        
    }
}
