using System;
using System.Collections.Generic;
using System.Threading;
using meldetec;
using meldetec.SEMA;
using Smsc;
using Xunit;

namespace Tests.Meldetec
{
    public class SemaTests : IDisposable
    {
        /// <summary>
        /// Submits to 12345, the number given to this server, come back as deliveries.
        /// </summary>
        readonly SemaSmsc smsc = new SemaSmsc(0, "", "12345");
        public void Dispose() { smsc.Dispose(); }

        SMSCclientSEMA InSession(int keepAlive = 0)
        {
            var sema = new SMSCclientSEMA { ResponseTimeOut = 2, KeepAliveInterval = keepAlive };
            Assert.Equal(0, sema.tcpConnect("127.0.0.1", smsc.Port));
            Assert.Equal(0, sema.semaInitializeSession("0611111111", 1, 1));
            return sema;
        }

        static int Submit(SMSCclientSEMA sema, string destination, string originator, int oton, string text, int options = 0)
        {
            string id;
            DateTime time;
            return sema.semaSubmitMessage(destination, originator, oton, 1, text, EncodingEnum.et7BitText, "", options, out id, out time);
        }

        [Fact]
        public void SyncSubmitReturnsMessageIdAndTimeStamp()
        {
            var sema = InSession();
            string id;
            DateTime time;
            Assert.Equal(0, sema.semaSubmitMessage("0622222222", "0611111111", 1, 1, "Hello", EncodingEnum.et7BitText, "", 0, out id, out time));
            Assert.True(int.Parse(id) >= 1000);
            Assert.True(Math.Abs((DateTime.Now - time).TotalSeconds) < 5);
            sema.tcpDisconnect();
        }

        [Fact]
        public void AsyncSubmitEventCarriesTheOperationReference()
        {
            var sema = InSession();
            var responses = new Events<semaSubmitResponseAsyncReceivedEventArgs>();
            sema.OnSemaSubmitResponseAsyncReceived += (s, e) => responses.Add(e);
            uint reference;
            Assert.Equal(0, sema.semaSubmitMessageAsync("0622222222", "0611111111", 1, 1, "Hello", EncodingEnum.et7BitText, "", 0, out reference));
            var response = responses.Next();
            // The reference returned by the call is what links the call to its response event.
            Assert.Equal(reference, response.OperationReference);
            Assert.Equal(0, response.Status);
            Assert.NotEqual("", response.MessageID);
            sema.tcpDisconnect();
        }

        [Fact]
        public void DeliveriesKeepAddressesAndTextAndReportsCarryTheMessageId()
        {
            var sema = InSession();
            var deliveries = new Events<semaMessageReceivedEventArgs>();
            var reports = new Events<semaStatusReportReceivedEventArgs>();
            sema.OnSemaMessageReceived += (s, e) => deliveries.Add(e);
            sema.OnSemaStatusReportReceived += (s, e) => reports.Add(e);
            Assert.Equal(0, Submit(sema, "12345", "0611111111", 1, "first"));
            // The delivery of the first message is taken off, so the next Next() returns the
            // message under test.
            deliveries.Next();
            string id;
            DateTime time;
            Assert.Equal(0, sema.semaSubmitMessage("12345", "Alpha", 5, 0, "mail@home $5 a_b", EncodingEnum.et7BitText, "",
                (int)SubmitOptionEnum.soRequestStatusReport, out id, out time));
            var report = reports.Next();
            // The report is matched to the synchronous submit by its message ID and time stamp.
            Assert.Equal(id, report.MessageID);
            Assert.Equal(time, report.MessageTimeStamp);
            var delivery = deliveries.Next();
            Assert.Equal("mail@home $5 a_b", delivery.Content);
            Assert.Equal("Alpha", delivery.Originator);
            Assert.Equal(5, delivery.OTON);
            Assert.Equal("12345", delivery.Destination);
            Assert.Equal(1, delivery.DTON);
            // Each delivery and report is acknowledged with a response (type 1).
            byte operation;
            var acknowledged = new List<byte>();
            while (acknowledged.Count < 3 && smsc.Acknowledged.TryTake(out operation, 5000)) acknowledged.Add(operation);
            // In order of arrival: the first delivery, then the report, then the second delivery.
            Assert.Equal(new byte[] { 9, 4, 9 }, acknowledged);
            sema.tcpDisconnect();
        }

        [Fact]
        public void IdleSessionStaysConnectedPastSeveralKeepAlives()
        {
            var sema = InSession(keepAlive: 1);
            // With a one-second interval, 4.5 s spans four keep-alive periods.
            Thread.Sleep(4500);
            Assert.True(sema.Connected);
            sema.tcpDisconnect();
        }

        [Fact]
        public void SubmitBeforeSessionFails()
        {
            var sema = new SMSCclientSEMA { ResponseTimeOut = 1, KeepAliveInterval = 0 };
            // Returns -2 both with no connection and with a connection but no session.
            Assert.Equal(-2, Submit(sema, "0622222222", "0611111111", 1, "x"));
            Assert.Equal(0, sema.tcpConnect("127.0.0.1", smsc.Port));
            Assert.Equal(-2, Submit(sema, "0622222222", "0611111111", 1, "x"));
            sema.tcpDisconnect();
        }
    }
}
