using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using meldetec;
using meldetec.SMPP;
using Xunit;

namespace Tests.Meldetec
{
    public sealed class SmppStandIn : IDisposable
    {
        public readonly StandIn Server;
        /// <summary>
        /// {0} becomes the free port. The tests bind with "secret", and submits to "12345" come
        /// back as deliveries.
        /// </summary>
        public SmppStandIn() { Server = new StandIn("node", "smpp/smsc.js {0} secret 12345"); }
        public void Dispose() { Server.Dispose(); }
    }

    public class SmppTests : IClassFixture<SmppStandIn>
    {
        const int Receipt = (int)SubmitOptionEnum.soRequestStatusReport;
        readonly int port;

        public SmppTests(SmppStandIn standIn) { port = standIn.Server.Port; }

        /// <summary>
        /// Keep-alive defaults to 0, so no enquire_link traffic mixes into the trace events the
        /// tests take in order.
        /// </summary>
        SMSCclientSMPP Bound(int keepAlive = 0)
        {
            var smpp = new SMSCclientSMPP { ResponseTimeOut = 2, KeepAliveInterval = keepAlive };
            Assert.Equal(0, smpp.tcpConnect("127.0.0.1", port, ""));
            Assert.Equal(0, smpp.smppInitializeSession("test", "secret", 1, 1, ""));
            return smpp;
        }

        static int Submit(SMSCclientSMPP smpp, string destination, string text, EncodingEnum encoding = EncodingEnum.et7BitText, int options = 0)
        {
            string id;
            return smpp.smppSubmitMessage(destination, 1, 1, "0611111111", 1, 1, text, encoding, "", options, out id);
        }

        [Fact]
        public void BindsUnbindsAndRefusesAWrongPassword()
        {
            var smpp = new SMSCclientSMPP { ResponseTimeOut = 2, KeepAliveInterval = 0 };
            Assert.Equal(0, smpp.tcpConnect("127.0.0.1", port, ""));
            // A wrong password is refused with status 14, and the same connection can still bind
            // afterwards. 0x34 is the SMPP interface version 3.4.
            Assert.Equal(14, smpp.smppInitializeSessionEx("test", "wrong", 1, 1, "", smppBindModeEnum.bmTransmitter, 0x34, ""));
            Assert.Equal(0, smpp.smppInitializeSessionEx("test", "secret", 1, 1, "", smppBindModeEnum.bmReceiver, 0x34, ""));
            Assert.Equal(0, smpp.smppFinalizeSession());
            smpp.tcpDisconnect();
        }

        [Fact]
        public void SyncAsyncAndDataSubmitsGetMessageIds()
        {
            var smpp = Bound();
            var responses = new Events<smppSubmitResponseAsyncReceivedEventArgs>();
            smpp.OnSmppSubmitResponseAsyncReceived += (s, e) => responses.Add(e);
            string id, dataId;
            Assert.Equal(0, smpp.smppSubmitMessage("0622222222", 1, 1, "12345", 1, 1, "one", EncodingEnum.et7BitText, "", 0, out id));
            // The synchronous submit also raises the async-response event, carrying the same
            // message id.
            Assert.Equal(id, responses.Next().MessageID);
            uint seq;
            Assert.Equal(0, smpp.smppSubmitMessageAsync("0622222222", 1, 1, "12345", 1, 1, "two", EncodingEnum.et7BitText, "", 0,
                DateTime.MinValue, DateTime.MinValue, "", 0, "", out seq));
            var async = responses.Next();
            Assert.Equal(seq, async.SequenceNumber);
            Assert.Equal(0, async.Status);
            Assert.Equal(0, smpp.smppSubmitData("0622222222", 1, 1, "12345", 1, 1, "48656C6C6F", 0, "", "", out dataId));
            string exId;
            Assert.Equal(0, smpp.smppSubmitMessageEx("0622222222", 1, 1, "12345", 1, 1, "ex", EncodingEnum.et7BitText, "",
                (int)SubmitOptionEnum.soValidityPeriodAbsolute, DateTime.MinValue, DateTime.Now.AddHours(1), "CMT", 0, "", out exId));
            // Distinct keeps at most one empty id and the filter drops it. So the count is 4 only
            // if every id is non-empty and all four differ.
            Assert.Equal(4, new[] { id, async.MessageID, dataId, exId }.Distinct().Count(x => x != ""));
            smpp.tcpDisconnect();
        }

        [Fact]
        public void SemicolonsAndALeadingAtGoOutAsSubmitMultiAndTheTraceSeesBothWays()
        {
            var smpp = Bound();
            var trace = new Events<smppTraceProtocolCallbackArgs>();
            smpp.OnSmppTraceProtocol += (s, e) => trace.Add(e);
            // A semicolon-separated destination list goes out as submit_multi (0x21), and bit 31
            // marks its response (0x80000021). Each submit adds exactly one request and one
            // response to the trace.
            Assert.Equal(0, Submit(smpp, "0622222222;0633333333", "multi"));
            Assert.Equal(0x21u, trace.Next().CommandID);
            Assert.Equal(0x80000021u, trace.Next().CommandID);
            Assert.Equal(0, Submit(smpp, "@friends", "list"));
            Assert.Equal(0x21u, trace.Next().CommandID);
            Assert.Equal(0x80000021u, trace.Next().CommandID);
            // An @ that is not leading makes no list, so this goes out as a plain submit_sm
            // (0x04).
            Assert.Equal(0, Submit(smpp, "0622222222@x", "single"));
            Assert.Equal(0x04u, trace.Next().CommandID);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void DeliveriesAndReceiptsRaiseTheirEvents()
        {
            var smpp = Bound();
            var deliveries = new Events<smppMessageReceivedEventArgs>();
            var receipts = new Events<smppStatusReportReceivedEventArgs>();
            smpp.OnSmppMessageReceived += (s, e) => deliveries.Add(e);
            smpp.OnSmppStatusReportReceived += (s, e) => receipts.Add(e);
            // Unlicensed, the first submit and delivery may be replaced; the second ones never are.
            Assert.Equal(0, Submit(smpp, "12345", "first"));
            deliveries.Next();
            string id;
            Assert.Equal(0, smpp.smppSubmitMessage("12345", 1, 1, "0611111111", 1, 1, "Hi there", EncodingEnum.et7BitText, "050003010201", Receipt, out id));
            // Receipts and deliveries have separate queues, so the order of the Next calls need
            // not match arrival.
            var receipt = receipts.Next();
            Assert.Equal(id, receipt.MessageID);
            // SMPP message_state 2 is delivered.
            Assert.Equal(2, receipt.MessageState);
            var delivery = deliveries.Next();
            Assert.Equal("Hi there", delivery.Content);
            Assert.Equal("0611111111", delivery.Originator);
            Assert.Equal("12345", delivery.Destination);
            Assert.Equal("050003010201", delivery.UserDataHeader);
            // The esm_class of a delivery with a header is passed on in hex, as a submit reads it.
            Assert.Contains("smpp.esm-class=40", delivery.ExtendedParameters);
            smpp.tcpDisconnect();
        }

        // A handler hosted as a form's is: BeginInvoke runs it, EndInvoke rethrows what it threw.
        sealed class FormLikeTarget : ISynchronizeInvoke
        {
            public int Calls;
            public void OnMessage(object sender, smppMessageReceivedEventArgs e) { Fail(); }
            public void OnReceipt(object sender, smppStatusReportReceivedEventArgs e) { Fail(); }
            /// <summary>
            /// Handlers run on pool threads, so the count is kept with Interlocked.
            /// </summary>
            void Fail() { Interlocked.Increment(ref Calls); throw new InvalidOperationException("handler failed"); }
            /// <summary>
            /// DynamicInvoke returns object, so Task.Run yields the Task&lt;object&gt; that
            /// EndInvoke casts back. Result rethrows the handler's exception inside an
            /// AggregateException.
            /// </summary>
            public IAsyncResult BeginInvoke(Delegate method, object[] args) { return Task.Run(() => method.DynamicInvoke(args)); }
            public object EndInvoke(IAsyncResult result) { return ((Task<object>)result).Result; }
            public object Invoke(Delegate method, object[] args) { throw new NotSupportedException(); }
            /// <summary>
            /// Always true, so every event is marshalled. Invoke throws, so only the BeginInvoke
            /// path can succeed.
            /// </summary>
            public bool InvokeRequired { get { return true; } }
        }

        [Fact]
        public void AFormHostedHandlerThatThrowsRunsOnce()
        {
            foreach (bool receipt in new[] { false, true })
            {
                var smpp = Bound();
                var target = new FormLikeTarget();
                if (receipt) smpp.OnSmppStatusReportReceived += target.OnReceipt;
                else smpp.OnSmppMessageReceived += target.OnMessage;
                // Without a receipt request, a submit to 12345 brings a delivery. With one, a
                // submit elsewhere brings only a receipt, so each pass drives one handler.
                Assert.Equal(0, Submit(smpp, receipt ? "0622222222" : "12345", "x", options: receipt ? Receipt : 0));
                // The pause leaves time for any repeated call to show up, and exactly one call is
                // required.
                Thread.Sleep(500);
                Assert.Equal(1, target.Calls);
                smpp.tcpDisconnect();
            }
        }

        [Fact]
        public void IncomingIsoCodingIsRecognised()
        {
            var smpp = Bound();
            var deliveries = new Events<smppMessageReceivedEventArgs>();
            smpp.OnSmppMessageReceived += (s, e) => deliveries.Add(e);
            // Discard the first delivery, which may be replaced, as in
            // DeliveriesAndReceiptsRaiseTheirEvents.
            Assert.Equal(0, Submit(smpp, "12345", "first"));
            deliveries.Next();
            Assert.Equal(0, Submit(smpp, "12345", "Grüße", EncodingEnum.etISO88591));
            var iso = deliveries.Next();
            // The delivery must report ISO 8859-1 and return the umlaut and ß unchanged.
            Assert.Equal(EncodingEnum.etISO88591, iso.Encoding);
            Assert.Equal("Grüße", iso.Content);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void ImmediateResponseStillRaisesTheDeliveryEvent()
        {
            var smpp = Bound();
            // Set after binding, and the delivery event must still fire with it on.
            smpp.ImmediateResponse = true;
            var deliveries = new Events<smppMessageReceivedEventArgs>();
            smpp.OnSmppMessageReceived += (s, e) => deliveries.Add(e);
            Assert.Equal(0, Submit(smpp, "12345", "first"));
            deliveries.Next();
            Assert.Equal(0, Submit(smpp, "12345", "second"));
            Assert.Equal("second", deliveries.Next().Content);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void QueryAndCancelReportTheStandInsState()
        {
            var smpp = Bound();
            var queries = new Events<smppQueryResponseReceivedEventArgs>();
            var cancels = new Events<smppCancelResponseReceivedEventArgs>();
            smpp.OnSmppQueryResponseReceived += (s, e) => queries.Add(e);
            smpp.OnSmppCancelResponseReceived += (s, e) => cancels.Add(e);
            string id;
            Assert.Equal(0, smpp.smppSubmitMessage("0622222222", 1, 1, "0611111111", 1, 1, "x", EncodingEnum.et7BitText, "", 0, out id));
            uint seq;
            Assert.Equal(0, smpp.smppQueryMessage(id, out seq));
            var query = queries.Next();
            Assert.Equal(seq, query.SequenceNumber);
            Assert.Equal(id, query.MessageID);
            // 1 is en route: the message is still held, so it can be cancelled next.
            Assert.Equal(1, query.MessageState);
            Assert.Equal(0, smpp.smppCancelMessage(id, out seq));
            var cancel = cancels.Next();
            Assert.Equal(seq, cancel.SequenceNumber);
            Assert.Equal(0, cancel.Status);
            // Cancelling the same id again still returns 0 from the call. The failure shows only
            // as a non-zero status in the event.
            Assert.Equal(0, smpp.smppCancelMessage(id, out seq));
            Assert.NotEqual(0, cancels.Next().Status);
            // An unknown id gets an error response without a body.
            Assert.Equal(0, smpp.smppQueryMessage("999999", out seq));
            query = queries.Next();
            Assert.Equal(seq, query.SequenceNumber);
            // With no body, every field keeps its default: empty id, DateTime.MinValue, state 0
            // and network error code -1.
            Assert.Equal("", query.MessageID);
            Assert.Equal(DateTime.MinValue, query.FinalDate);
            Assert.Equal(0, query.MessageState);
            Assert.Equal(-1, query.NetworkErrorCode);
            // The later submit and Connected show that the body-less response left the session
            // working.
            Assert.Equal(0, Submit(smpp, "0622222222", "after"));
            Assert.True(smpp.Connected);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void AbsoluteTimesCarryTheZoneOffsetInQuarterHours()
        {
            // test.runsettings sets a zone with daylight saving time.
            var summer = new DateTime(2031, 7, 6, 7, 8, 9, 300);
            var winter = new DateTime(2031, 1, 15, 10, 0, 0);
            Assert.True(TimeZoneInfo.Local.IsDaylightSavingTime(summer));
            var smpp = Bound();
            var trace = new Events<smppTraceProtocolCallbackArgs>();
            smpp.OnSmppTraceProtocol += (s, e) => trace.Add(e);
            string id;
            Assert.Equal(0, smpp.smppSubmitMessageEx("0622222222", 1, 1, "12345", 1, 1, "later", EncodingEnum.et7BitText, "",
                (int)(SubmitOptionEnum.soDeliveryTimeAbsolute | SubmitOptionEnum.soValidityPeriodAbsolute), summer, winter, "", 0, "", out id));
            // The first trace event is the submit itself, because keep-alive is off.
            string pdu = trace.Next().PDU;
            foreach (var time in new[] { summer, winter })
            {
                // Hours are truncated before multiplying, so a +2 h offset gives 8, written "08".
                int quarters = (int)TimeZoneInfo.Local.GetUtcOffset(time).TotalHours * 4;
                // Tenths of a second follow the seconds. Were the offsets +2 h and +1 h, the
                // summer time would end in "308+" (300 ms gives 3) and the winter time in "004+".
                string text = time.ToString("yyMMddHHmmss") + time.Millisecond / 100 + quarters.ToString("00") + "+";
                // The trace shows the PDU as hex without separators, so the expected ASCII text is
                // encoded the same way.
                Assert.Contains(BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(text)).Replace("-", ""), pdu);
            }
            smpp.tcpDisconnect();
        }

        [Fact]
        public void RawPduGetsItsResponseThroughTheRawEvent()
        {
            var smpp = Bound();
            var raw = new Events<smppRAWReceivedEventArgs>();
            smpp.OnSmppRAWReceived += (s, e) => raw.Add(e);
            uint seq = 77;
            Assert.Equal(0, smpp.smppSendRAW(0x07, 0, "00", ref seq));
            var response = raw.Next();
            Assert.Equal(77u, response.SequenceNumber);
            // CommandID is an int, so the response bit needs an unchecked cast.
            Assert.Equal(unchecked((int)0x80000000), response.CommandID);
            Assert.Equal(3, response.CommandStatus);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void ThrottleRateSpacesTheSubmits()
        {
            var smpp = Bound();
            smpp.ThrottleRate = 4;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.Equal(0, Submit(smpp, "0622222222", "one"));
            Assert.Equal(0, Submit(smpp, "0622222222", "two"));
            // At this rate, the two submits together must take at least 500 ms.
            Assert.True(watch.ElapsedMilliseconds >= 500);
            smpp.tcpDisconnect();
        }

        [Fact]
        public void IdleSessionStaysConnectedWithEnquireLinks()
        {
            var smpp = Bound(keepAlive: 1);
            var trace = new Events<smppTraceProtocolCallbackArgs>();
            smpp.OnSmppTraceProtocol += (s, e) => trace.Add(e);
            // With a 1 s interval, 3.5 s of idling leaves room for enquire_links to go out and be
            // answered.
            Thread.Sleep(3500);
            Assert.True(smpp.Connected);
            // Next(0) does not wait, so the enquire_link (0x15) must already be traced.
            Assert.Equal(0x15u, trace.Next(0).CommandID);
            Assert.Equal(0, Submit(smpp, "0622222222", "still there"));
            smpp.tcpDisconnect();
        }

        [Fact]
        public void ErrorCodesForTimeoutNoSessionAndBadParameters()
        {
            var smpp = new SMSCclientSMPP { ResponseTimeOut = 1, KeepAliveInterval = 0 };
            // With no connection yet, a submit returns -2.
            Assert.Equal(-2, Submit(smpp, "0622222222", "x"));
            using (var silent = new SilentPeer())
            {
                Assert.Equal(0, smpp.tcpConnect("127.0.0.1", silent.Port, ""));
                // Connected but not bound still gives -2. A bind to a peer that never answers
                // gives -1 once ResponseTimeOut passes.
                Assert.Equal(-2, Submit(smpp, "0622222222", "x"));
                Assert.Equal(-1, smpp.smppInitializeSession("test", "secret", 1, 1, ""));
                smpp.tcpDisconnect();
            }
            var bound = Bound();
            // "broken" as the trailing parameter string is rejected with -5, both on a bind and on
            // a submit.
            Assert.Equal(-5, bound.smppInitializeSessionEx("test", "secret", 1, 1, "", smppBindModeEnum.bmTransceiver, 0x34, "broken"));
            string id;
            Assert.Equal(-5, bound.smppSubmitMessageEx("0622222222", 1, 1, "0611111111", 1, 1, "x", EncodingEnum.et7BitText, "", 0,
                DateTime.MinValue, DateTime.MinValue, "", 0, "broken", out id));
            bound.tcpDisconnect();
        }
    }
}
