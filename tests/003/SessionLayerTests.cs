using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using meldetec;
using meldetec.CIMD2;
using meldetec.SEMA;
using meldetec.SMPP;
using meldetec.UCP;
using Smsc;
using Xunit;

namespace Tests.Meldetec
{
    public class SessionLayerTests
    {
        [Fact]
        public void ComponentsConnectToAListeningPortAndDisconnect()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                var smpp = new SMSCclientSMPP();
                var cimd2 = new SMSCclientCIMD2();
                var sema = new SMSCclientSEMA();
                Assert.Equal(0, smpp.tcpConnect("127.0.0.1", port, ""));
                Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", port));
                Assert.Equal(0, sema.tcpConnect("127.0.0.1", port));
                Assert.True(smpp.Connected && cimd2.Connected && sema.Connected);
                // A second connect on a live link is refused with -2.
                Assert.Equal(-2, smpp.tcpConnect("127.0.0.1", port, ""));
                smpp.tcpDisconnect();
                cimd2.tcpDisconnect();
                sema.tcpDisconnect();
                // The connected state can change after the disconnect call returns, so the check
                // waits briefly.
                Thread.Sleep(200);
                Assert.False(smpp.Connected || cimd2.Connected || sema.Connected);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void ConnectFailuresAndBadParametersAreReported()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The port is freed, so the connect that follows is refused.
            listener.Stop();
            var smpp = new SMSCclientSMPP();
            Assert.NotEqual(0, smpp.tcpConnect("127.0.0.1", port, ""));
            Assert.False(smpp.Connected);
            // A parameter string without '=' returns -5.
            Assert.Equal(-5, smpp.tcpConnect("127.0.0.1", port, "no-equals-sign"));
        }

        [Fact]
        public void TlsWithoutAProtocolListRefusesTls10AndSpeaksTls12()
        {
            var certificate = new X509Certificate2(Path.Combine(StandIn.Root(), "tests", "003", "localhost.pfx"), "pw");
            foreach (var protocol in new[] { SslProtocols.Tls, SslProtocols.Tls12 })
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var server = new Thread(() =>
                {
                    // The TLS 1.0 handshake is expected to fail; the exception is swallowed so the
                    // thread ends and Join returns. ReadByte holds the server until the client
                    // closes.
                    using (var client = listener.AcceptTcpClient())
                    using (var tls = new SslStream(client.GetStream()))
                        try { tls.AuthenticateAsServer(certificate, false, protocol, false); tls.ReadByte(); }
                        catch (Exception) { }
                });
                server.Start();
                var smpp = new SMSCclientSMPP();
                // No protocol list is given, so the client's default protocols decide.
                int result = smpp.tcpConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "tls.enabled=1;tls.checks=0");
                smpp.tcpDisconnect();
                server.Join();
                listener.Stop();
                if (protocol == SslProtocols.Tls) Assert.NotEqual(0, result);
                else Assert.Equal(0, result);
            }
        }

        [Fact]
        public void AWaitForAResponseThatADisconnectClearedIsAbandoned()
        {
            var pool = new TEventPool();
            // Clear must release every pending wait: WaitFor reports abandoned, not a timeout,
            // even with a zero wait.
            pool.ResetEvent(7);
            pool.Clear();
            TEvent e = null;
            Assert.Equal(TWaitResult.wrAbandoned, pool.WaitFor(7, 0, ref e));
        }

        [Fact]
        public void PeerClosingRaisesOnTcpDisconnected()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var smpp = new SMSCclientSMPP();
            int reason = 1;
            var fired = new ManualResetEvent(false);
            smpp.OnTcpDisconnected += (s, e) => { reason = e.Reason; fired.Set(); };
            Assert.Equal(0, smpp.tcpConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, ""));
            listener.AcceptTcpClient().Close();
            listener.Stop();
            Assert.True(fired.WaitOne(5000));
            // A non-zero reason marks a disconnect the caller did not ask for.
            Assert.NotEqual(0, reason);
            Assert.False(smpp.Connected);
        }

        [Fact]
        public void CallersDisconnectIsReportedWithReasonZeroAndSparesTheNextLink()
        {
            using (var smsc = new Cimd2Smsc(0, "secret", "12345"))
            {
                var cimd2 = new SMSCclientCIMD2 { ResponseTimeOut = 2, KeepAliveInterval = 0 };
                var reasons = new List<int>();
                cimd2.OnTcpDisconnected += (s, e) => { lock (reasons) reasons.Add(e.Reason); };
                // Thirty quick cycles give a late event from one link the chance to land on the
                // next; each cycle must report 0 exactly once.
                for (int i = 0; i < 30; i++)
                {
                    Assert.Equal(0, cimd2.tcpConnect("127.0.0.1", smsc.Port));
                    Assert.Equal(0, cimd2.cimd2InitializeSession("user", "secret"));
                    cimd2.tcpDisconnect();
                }
                Thread.Sleep(200);
                lock (reasons) Assert.Equal(Enumerable.Repeat(0, 30), reasons);
            }
        }

        [Fact]
        public void DisconnectFromADeliveryHandlerLeavesTheProcessRunning()
        {
            using (var smsc = new SemaSmsc(0, "", "12345"))
            {
                var sema = new SMSCclientSEMA { ResponseTimeOut = 2, KeepAliveInterval = 0 };
                var handled = new ManualResetEvent(false);
                object escaped = null;
                // The test host keeps running past an exception on another thread; this sees it.
                UnhandledExceptionEventHandler record = (s, e) => escaped = e.ExceptionObject;
                AppDomain.CurrentDomain.UnhandledException += record;
                // The delivery's acknowledgement goes out after the handler, on the closed socket.
                sema.OnSemaMessageReceived += (s, e) => { sema.tcpDisconnect(); handled.Set(); };
                Assert.Equal(0, sema.tcpConnect("127.0.0.1", smsc.Port));
                Assert.Equal(0, sema.semaInitializeSession("0611111111", 1, 1));
                string id;
                DateTime time;
                Assert.Equal(0, sema.semaSubmitMessage("12345", "0611111111", 1, 1, "back", EncodingEnum.et7BitText, "", 0, out id, out time));
                Assert.True(handled.WaitOne(5000));
                // Gives the acknowledgement time to be sent after the handler returns.
                Thread.Sleep(300);
                AppDomain.CurrentDomain.UnhandledException -= record;
                Assert.Null(escaped);
                Assert.False(sema.Connected);
            }
        }

        [Fact]
        public void KeepAliveIntervalStopsAndStartsTheKeepAliveOfALiveSession()
        {
            using (var smsc = new UcpSmsc(0, "secret", "12345"))
            {
                var ucp = new SMSCclientUCP { ResponseTimeOut = 2, KeepAliveInterval = 1 };
                int alives = 0;
                // Stopped as the first keep-alive goes out, so its answer comes after the stop.
                ucp.OnUcpTraceProtocol += (s, e) =>
                {
                    if (e.Operation == 'O' && e.OperationType == 31 && Interlocked.Increment(ref alives) == 1)
                        ucp.KeepAliveInterval = 0;
                };
                Assert.Equal(0, ucp.tcpConnect("127.0.0.1", smsc.Port, ""));
                Assert.Equal(0, ucp.ucpInitializeSession("0611111111", 1, 1, "", false, ""));
                // At a one-second interval, 2.5 s would bring about two more keep-alives if the
                // stop had no effect.
                Thread.Sleep(2500);
                Assert.True(ucp.Connected);
                Assert.Equal(1, alives);
                ucp.KeepAliveInterval = 1;
                // Setting the interval again must restart keep-alives on the live session.
                Thread.Sleep(1500);
                Assert.True(ucp.Connected);
                Assert.True(alives > 1);
                ucp.tcpDisconnect();
            }
        }

        [Fact]
        public void InboundConnectionsClosedAtOnceLeaveTheFinalizerNothingToTrip()
        {
            var ucp = new TSMSCclientUCP();
            int port = StandIn.FreePort();
            Assert.Equal(0, ucp.InitializeInbound("", port));
            for (int i = 0; i < 40; i++)
                new TcpClient("127.0.0.1", port).Close();
            Thread.Sleep(300);
            ucp.FinalizeInbound();
            Thread.Sleep(200);
            // What the runtime does with the component when the program ends.
            typeof(TSMSCclient).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ucp, null);
            // Keeps the runtime from running the finalizer a second time.
            GC.SuppressFinalize(ucp);
        }
    }

    public class ParamDictionaryTests
    {
        [Fact]
        public void ParsesPairsSkipsEmptyOnesAndWritesThemBack()
        {
            // Whitespace around a pair is trimmed, the empty pair between ";;" is skipped, and a
            // pair with an empty value is still defined.
            var p = new ParamDictionary(" smpp.tlvs=0424000161 ;;tcp.localport=2775;empty=");
            Assert.Equal("0424000161", p.Get("smpp.tlvs", ""));
            Assert.Equal("2775", p.Get("tcp.localport", ""));
            Assert.True(p.IsDefined("empty"));
            Assert.Equal("x", p.Get("missing", "x"));
            // Only the first '=' splits a pair, so the value keeps its own '='.
            p.Set("a", "b=c");
            p.Delete("empty");
            // Pairs are written back in the order they were added, without the deleted one.
            Assert.Equal("smpp.tlvs=0424000161;tcp.localport=2775;a=b=c", p.AsString());
            Assert.Equal("b=c", new ParamDictionary(p.AsString()).Get("a", ""));
            Assert.Equal("", new ParamDictionary(null).AsString());
        }

        [Fact]
        public void MalformedPairsThrowParamException()
        {
            Assert.Throws<ParamException>(() => new ParamDictionary("novalue"));
            // A key that is empty after trimming throws, like a pair with no '='.
            Assert.Throws<ParamException>(() => new ParamDictionary("a=1; =2"));
        }
    }
}
