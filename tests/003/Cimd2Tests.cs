using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using meldetec;
using meldetec.CIMD2;
using Smsc;
using Xunit;

namespace Tests.Meldetec
{
    public class Cimd2Tests : IDisposable
    {
        /// <summary>
        /// Submits to 12345, the number given to this server, come back as deliveries, which the
        /// delivery tests rely on.
        /// </summary>
        readonly Cimd2Smsc smsc = new Cimd2Smsc(0, "secret", "12345");
        public void Dispose() { smsc.Dispose(); }

        SMSCclientCIMD2 LoggedIn(int keepAlive = 0)
        {
            // A two-second response timeout makes a failing test fail instead of hang; keep-alives
            // stay off unless asked for.
            var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 2, KeepAliveInterval = keepAlive };
            Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", smsc.Port));
            Assert.Equal(0, cimd2.cimd2InitializeSession("user", "secret"));
            return cimd2;
        }

        static int Submit(SMSCclientCIMD2 cimd2, string destination, string text, int options = 0)
        {
            DateTime time;
            return cimd2.cimd2SubmitMessage(destination, "0611111111", text, EncodingEnum.et7BitText, "", options, "", out time);
        }

        [Fact]
        public void LogsInAndRefusesAWrongPassword()
        {
            var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 2, KeepAliveInterval = 0 };
            Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", smsc.Port));
            // A wrong password returns 100, and the same component can then disconnect and log in
            // again.
            Assert.Equal(100, cimd2.cimd2InitializeSession("user", "wrong"));
            cimd2.tcpDisconnect();
            LoggedIn().tcpDisconnect();
        }

        [Fact]
        public void SubmitAndSubmitExReturnTheTimeStampAndCarryTariffAndService()
        {
            var cimd2 = LoggedIn();
            DateTime time;
            Assert.Equal(0, cimd2.cimd2SubmitMessage("0622222222", "0611111111", "Hello @ there", EncodingEnum.et7BitText, "", 0, "", out time));
            // The out time is the server's time stamp, so it is checked against the local clock
            // with some slack.
            Assert.True(Math.Abs((DateTime.Now - time).TotalSeconds) < 5);
            Assert.Equal(0, cimd2.cimd2SubmitMessageEx("0622222222", "Alpha", "48656C6C6F", EncodingEnum.et8BitHexadecimal, "", 0, "7", "news", "", out time));
            Assert.True(Math.Abs((DateTime.Now - time).TotalSeconds) < 5);
            var submit = smsc.LastSubmit;
            // Tariff goes out as parameter 064, service as 065, the alphanumeric originator as 027
            // and the 8-bit hex content as 034, all unchanged.
            Assert.Equal("7", submit["064"]);
            Assert.Equal("news", submit["065"]);
            Assert.Equal("Alpha", submit["027"]);
            Assert.Equal("48656C6C6F", submit["034"]);
            cimd2.tcpDisconnect();
        }

        [Fact]
        public void DeliveriesAndStatusReportsRaiseTheirEvents()
        {
            var cimd2 = LoggedIn();
            var deliveries = new Events<cimd2MessageReceivedEventArgs>();
            var reports = new Events<cimd2StatusReportReceivedEventArgs>();
            cimd2.OnCimd2MessageReceived += (s, e) => deliveries.Add(e);
            cimd2.OnCimd2StatusReportReceived += (s, e) => reports.Add(e);
            Assert.Equal(0, Submit(cimd2, "12345", "first"));
            // The delivery of the first message is taken off, so the next Next() returns the
            // message under test.
            deliveries.Next();
            DateTime time;
            Assert.Equal(0, cimd2.cimd2SubmitMessage("12345", "0611111111", "Hi @ home", EncodingEnum.et7BitText, "050003010201",
                (int)SubmitOptionEnum.soRequestStatusReport, "", out time));
            var report = reports.Next();
            // A report is matched to its message by time stamp and destination.
            Assert.Equal(time, report.MessageTimeStamp);
            Assert.Equal("12345", report.Destination);
            Assert.Equal(4, report.StatusCode);
            var delivery = deliveries.Next();
            Assert.Equal("Hi @ home", delivery.Content);
            Assert.Equal(EncodingEnum.et7BitText, delivery.Encoding);
            Assert.Equal("050003010201", delivery.UserDataHeader);
            Assert.Equal("0611111111", delivery.Originator);
            // An alphanumeric originator arrives in parameter 027.
            Assert.Equal(0, cimd2.cimd2SubmitMessage("12345", "Alpha", "from a name", EncodingEnum.et7BitText, "", 0, "", out time));
            Assert.Equal("Alpha", deliveries.Next().Originator);
            cimd2.tcpDisconnect();
        }

        [Fact]
        public void SpecialCharactersAreDecodedOnce()
        {
            var cimd2 = LoggedIn();
            var deliveries = new Events<cimd2MessageReceivedEventArgs>();
            cimd2.OnCimd2MessageReceived += (s, e) => deliveries.Add(e);
            Assert.Equal(0, Submit(cimd2, "12345", "first"));
            deliveries.Next();
            // The delivered text must match exactly; a second decoding pass would turn the braces,
            // brackets, backslash or underscore sequence into other characters.
            Assert.Equal(0, Submit(cimd2, "12345", "Set {x} | [y] ~z^ a\\b x_Oa"));
            Assert.Equal("Set {x} | [y] ~z^ a\\b x_Oa", deliveries.Next().Content);
            cimd2.tcpDisconnect();
            // A plain brace from the SMSC is a character of the CIMD2 alphabet.
            Assert.Equal("{a}ä", new TSMSCmessageCIMD2(null).DecodeFromCIMD2("_XX(a_XX){"));
        }

        [Fact]
        public void AFrameCutOffBeforeItsEndIsNoDelivery()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 1, KeepAliveInterval = 0 };
            var deliveries = new Events<cimd2MessageReceivedEventArgs>();
            var disconnected = new ManualResetEvent(false);
            cimd2.OnCimd2MessageReceived += (s, e) => deliveries.Add(e);
            cimd2.OnTcpDisconnected += (s, e) => disconnected.Set();
            Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            using (var peer = listener.AcceptTcpClient())
            {
                // The frame opens with STX but never reaches its end, and the peer closes right
                // after it.
                byte[] partial = Encoding.ASCII.GetBytes("\u000220:001\t021:12345\t023:0611111111\t033:Hel");
                peer.GetStream().Write(partial, 0, partial.Length);
            }
            listener.Stop();
            // The disconnect is awaited first, so the partial frame has been read before the check
            // that no delivery was raised.
            Assert.True(disconnected.WaitOne(5000));
            Assert.Throws<TimeoutException>(() => deliveries.Next(300));
        }

        [Fact]
        public void IdleSessionStaysConnectedWithAliveMessages()
        {
            var cimd2 = LoggedIn(keepAlive: 1);
            // With a one-second interval, 3.5 s spans three keep-alive periods; the link must
            // still be up and accept a submit.
            Thread.Sleep(3500);
            Assert.True(cimd2.Connected);
            Assert.Equal(0, Submit(cimd2, "0622222222", "still there"));
            cimd2.tcpDisconnect();
        }

        [Fact]
        public void SubmitBeforeLoginAndASilentPeerFail()
        {
            var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 1, KeepAliveInterval = 0 };
            Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", smsc.Port));
            // A submit on a connected link that has not logged in returns -2.
            Assert.Equal(-2, Submit(cimd2, "0622222222", "x"));
            cimd2.tcpDisconnect();
            using (var silent = new SilentPeer())
            {
                Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", silent.Port));
                // A peer that never answers gives -1 once the one-second response timeout runs
                // out.
                Assert.Equal(-1, cimd2.cimd2InitializeSession("user", "secret"));
                cimd2.tcpDisconnect();
            }
        }
    }
}
