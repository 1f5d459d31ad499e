/*
 * Declares the SMPP event sink in two COM forms, one bound by vtable through IUnknown and one by
 * DispId through IDispatch, both with the same eight methods in the same order. Each method takes
 * a sender and an args object, like the public delegate of the same event.
 */
using System;
using System.Runtime.InteropServices;

namespace meldetec.SMPP
{
    [ComVisible(true), Guid("D7BA9937-5EB0-4860-8EAD-31015A3529D5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISMSCclientSMPPEvents
    {
        /// <summary>
        /// IUnknown callers reach these methods by slot position, so inserting or reordering
        /// methods shifts every later slot.
        /// </summary>
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        void OnSmppMessageReceived(Object sender, smppMessageReceivedEventArgs e);
        void OnSmppSubmitResponseAsyncReceived(Object sender, smppSubmitResponseAsyncReceivedEventArgs e);
        void OnSmppStatusReportReceived(Object sender, smppStatusReportReceivedEventArgs e);
        void OnSmppQueryResponseReceived(Object sender, smppQueryResponseReceivedEventArgs e);
        void OnSmppCancelResponseReceived(Object sender, smppCancelResponseReceivedEventArgs e);
        void OnSmppRAWReceived(Object sender, smppRAWReceivedEventArgs e);
        void OnSmppTraceProtocol(Object sender, smppTraceProtocolCallbackArgs e);
    }
    [ComVisible(true), Guid("7023B340-E8CA-4789-AA54-B3879238FB2B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISMSCclientSMPPEventsDisp
    {
        /// <summary>
        /// DispIds run 1000 to 1007 in declaration order; late-bound sinks are invoked by these
        /// numbers.
        /// </summary>
        [DispId(1000)]
        void OnTcpDisconnected(Object sender, tcpDisconnectedEventArgs e);
        [DispId(1001)]
        void OnSmppMessageReceived(Object sender, smppMessageReceivedEventArgs e);
        [DispId(1002)]
        void OnSmppSubmitResponseAsyncReceived(Object sender, smppSubmitResponseAsyncReceivedEventArgs e);
        [DispId(1003)]
        void OnSmppStatusReportReceived(Object sender, smppStatusReportReceivedEventArgs e);
        [DispId(1004)]
        void OnSmppQueryResponseReceived(Object sender, smppQueryResponseReceivedEventArgs e);
        [DispId(1005)]
        void OnSmppCancelResponseReceived(Object sender, smppCancelResponseReceivedEventArgs e);
        [DispId(1006)]
        void OnSmppRAWReceived(Object sender, smppRAWReceivedEventArgs e);
        [DispId(1007)]
        void OnSmppTraceProtocol(Object sender, smppTraceProtocolCallbackArgs e);
    }
}
