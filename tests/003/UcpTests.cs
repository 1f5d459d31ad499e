using System;
using System.Net.Sockets;
using System.Threading;
using meldetec.UCP;
using Smsc;
using Xunit;

namespace Tests.Meldetec
{
    /// <summary>
    /// xUnit creates an instance per test, so each test gets a fresh UcpSmsc, disposed afterwards.
    /// </summary>
    public class UcpTests : IDisposable
    {
        readonly UcpSmsc smsc = new UcpSmsc(0, "secret", "12345");
        public void Dispose() { smsc.Dispose(); }

        SMSCclientUCP InSession(int keepAlive = 0, bool authenticate = false)
        {
            var ucp = new SMSCclientUCP { ResponseTimeOut = 2, KeepAliveInterval = keepAlive };
            Assert.Equal(0, ucp.tcpConnect("127.0.0.1", smsc.Port, ""));
            Assert.Equal(0, ucp.ucpInitializeSession("0611111111", 1, 1, "secret", authenticate, ""));
            return ucp;
        }

        static int Submit(SMSCclientUCP ucp, string destination, string originator, string text, int options = 0)
        {
            string message;
            DateTime time;
            return ucp.ucpSubmitMessage(destination, originator, text, meldetec.EncodingEnum.et7BitText, "", options, out message, out time);
        }

        [Fact]
        public void SessionWithAndWithoutAuthentication()
        {
            InSession().tcpDisconnect();
            InSession(authenticate: true).tcpDisconnect();
            var ucp = new SMSCclientUCP { ResponseTimeOut = 2, KeepAliveInterval = 0 };
            Assert.Equal(0, ucp.tcpConnect("127.0.0.1", smsc.Port, ""));
            // With authentication requested, a wrong password returns 1.
            Assert.Equal(1, ucp.ucpInitializeSession("0611111111", 1, 1, "wrong", true, ""));
            ucp.tcpDisconnect();
        }

        [Fact]
        public void SyncExAndAsyncSubmitsAreAcknowledged()
        {
            var ucp = InSession();
            string message;
            DateTime time;
            Assert.Equal(0, ucp.ucpSubmitMessage("0622222222", "0611111111", "Hello", meldetec.EncodingEnum.et7BitText, "", 0, out message, out time));
            // The answer starts with the destination followed by a colon.
            Assert.StartsWith("0622222222:", message);
            // The returned time must be within 5 s of the local clock.
            Assert.True(Math.Abs((DateTime.Now - time).TotalSeconds) < 5);
            Assert.Equal(0, ucp.ucpSubmitMessageEx("0622222222", "0611111111", "Grüße", meldetec.EncodingEnum.etISO88591, "", 0,
                DateTime.MinValue, DateTime.MinValue, "", out message, out time));
            // "Grüße" is 5 characters of one byte each in ISO 8859-1, so field 21 of the recorded
            // submit holds 10 hex digits.
            Assert.Equal("4", smsc.LastSubmit[19]);
            Assert.Equal("4772FCDF65", smsc.LastSubmit[21]);
            var responses = new Events<ucpSubmitResponseAsyncReceivedEventArgs>();
            ucp.OnUcpSubmitResponseAsyncReceived += (s, e) => responses.Add(e);
            int transaction;
            Assert.Equal(0, ucp.ucpSubmitMessageAsync("0622222222", "0611111111", "Async", meldetec.EncodingEnum.et7BitText, "", 0,
                DateTime.MinValue, DateTime.MinValue, "", out transaction));
            // The synchronous submits' answers raise the event as well; skip to this one.
            var response = responses.Next();
            while (response.TransactionNumber != (uint)transaction) response = responses.Next();
            Assert.Equal(0, response.Status);
            ucp.tcpDisconnect();
        }

        [Fact]
        public void DeliveriesFromAnAlphanumericSenderAndStatusReports()
        {
            var ucp = InSession();
            var deliveries = new Events<ucpMessageReceivedEventArgs>();
            var reports = new Events<ucpStatusReportReceivedEventArgs>();
            ucp.OnUcpMessageReceived += (s, e) => deliveries.Add(e);
            ucp.OnUcpStatusReportReceived += (s, e) => reports.Add(e);
            Assert.Equal(0, Submit(ucp, "12345", "0611111111", "first"));
            // Discard the first delivery, which may be replaced.
            deliveries.Next();
            // The originator is alphanumeric. The report must still come from 12345 with delivery
            // status 0.
            Assert.Equal(0, Submit(ucp, "12345", "Alpha", "Hi there", (int)meldetec.SubmitOptionEnum.soRequestStatusReport));
            var report = reports.Next();
            Assert.Equal("12345", report.Originator);
            Assert.Equal(0, report.DeliveryStatus);
            Assert.Equal("Delivered", report.Content);
            var delivery = deliveries.Next();
            Assert.Equal("Hi there", delivery.Content);
            Assert.Equal("Alpha", delivery.Originator);
            Assert.Equal("12345", delivery.Destination);
            ucp.tcpDisconnect();
        }

        [Fact]
        public void QueryAndDeleteReportThroughTheirEvents()
        {
            var ucp = InSession();
            var queries = new Events<ucpQueryResponseReceivedEventArgs>();
            var deletes = new Events<ucpDeleteResponseReceivedEventArgs>();
            ucp.OnUcpQueryResponseReceived += (s, e) => queries.Add(e);
            ucp.OnUcpDeleteResponseReceived += (s, e) => deletes.Add(e);
            string message;
            DateTime time;
            Assert.Equal(0, ucp.ucpSubmitMessage("0633333333", "0611111111", "x", meldetec.EncodingEnum.et7BitText, "", 0, out message, out time));
            uint transaction;
            Assert.Equal(0, ucp.ucpQueryMessage("0633333333", "0611111111", out transaction));
            var query = queries.Next();
            Assert.Equal(transaction, query.TransactionNumber);
            Assert.Equal(0, query.ErrorCode);
            // The time returned by the submit identifies the message to delete.
            Assert.Equal(0, ucp.ucpDeleteMessage("0633333333", "0611111111", time, out transaction));
            var delete = deletes.Next();
            Assert.Equal(transaction, delete.TransactionNumber);
            Assert.Equal(0, delete.ErrorCode);
            Assert.Equal(0, ucp.ucpQueryMessage("0633333333", "0611111111", out transaction));
            // Once deleted, the message's query reports error 5.
            Assert.Equal(5, queries.Next().ErrorCode);
            ucp.tcpDisconnect();
        }

        [Fact]
        public void EachKeepAliveOperationKeepsAnIdleSessionConnected()
        {
            foreach (var operation in new[] { ucpKeepAliveOperationEnum.aoSMTAlert, ucpKeepAliveOperationEnum.aoPhantomCallInput })
            {
                // KeepAliveOperation cannot be set through InSession, so the client is built here.
                var ucp = new SMSCclientUCP { ResponseTimeOut = 2, KeepAliveInterval = 1, KeepAliveOperation = operation };
                var trace = new Events<ucpTraceProtocolCallbackArgs>();
                ucp.OnUcpTraceProtocol += (s, e) => trace.Add(e);
                Assert.Equal(0, ucp.tcpConnect("127.0.0.1", smsc.Port, ""));
                Assert.Equal(0, ucp.ucpInitializeSession("0611111111", 1, 1, "", false, ""));
                Thread.Sleep(3500);
                Assert.True(ucp.Connected);
                // The first traced message must be the keep-alive order ('O'), type 31 for alert
                // or 1 for call input. The next must be its result ('R').
                var alive = trace.Next(0);
                Assert.Equal('O', (char)alive.Operation);
                Assert.Equal(operation == ucpKeepAliveOperationEnum.aoSMTAlert ? 31 : 1, alive.OperationType);
                Assert.Equal('R', (char)trace.Next(0).Operation);
                ucp.tcpDisconnect();
            }
        }

        [Fact]
        public void InboundModeReceivesPushedDeliveriesUntilFinalized()
        {
            var ucp = new SMSCclientUCP();
            var deliveries = new Events<ucpMessageReceivedEventArgs>();
            ucp.OnUcpMessageReceived += (s, e) => deliveries.Add(e);
            int port = StandIn.FreePort();
            Assert.Equal(0, ucp.ucpInitializeInbound("", port));
            smsc.PushDelivery(port, "0644444444", "12345", "first");
            deliveries.Next();
            // The short form of a delivery must be parsed too.
            smsc.PushDelivery(port, "0644444444", "12345", "pushed", shortForm: true);
            var delivery = deliveries.Next();
            Assert.Equal("pushed", delivery.Content);
            Assert.Equal("0644444444", delivery.Originator);
            ucp.ucpFinalizeInbound();
            // After finalizing, the port must refuse connections.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
        }

        [Fact]
        public void SubmitBeforeConnectOrSessionFails()
        {
            var ucp = new SMSCclientUCP { ResponseTimeOut = 1, KeepAliveInterval = 0 };
            Assert.Equal(-2, Submit(ucp, "0622222222", "0611111111", "x"));
            Assert.Equal(0, ucp.tcpConnect("127.0.0.1", smsc.Port, ""));
            // -2 both before connecting and when connected without a session.
            Assert.Equal(-2, Submit(ucp, "0622222222", "0611111111", "x"));
            ucp.tcpDisconnect();
        }
    }
}
