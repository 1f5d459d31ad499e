using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using meldetec;
using meldetec.CIMD2;
using meldetec.SEMA;
using meldetec.SMPP;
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
                Assert.Equal(-2, smpp.tcpConnect("127.0.0.1", port, ""));
                smpp.tcpDisconnect();
                cimd2.tcpDisconnect();
                sema.tcpDisconnect();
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
            listener.Stop();
            var smpp = new SMSCclientSMPP();
            Assert.NotEqual(0, smpp.tcpConnect("127.0.0.1", port, ""));
            Assert.False(smpp.Connected);
            Assert.Equal(-5, smpp.tcpConnect("127.0.0.1", port, "no-equals-sign"));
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
            Assert.NotEqual(0, reason);
            Assert.False(smpp.Connected);
        }
    }

    public class ParamDictionaryTests
    {
        [Fact]
        public void ParsesPairsSkipsEmptyOnesAndWritesThemBack()
        {
            var p = new ParamDictionary(" smpp.tlvs=0424000161 ;;tcp.localport=2775;empty=");
            Assert.Equal("0424000161", p.Get("smpp.tlvs", ""));
            Assert.Equal("2775", p.Get("tcp.localport", ""));
            Assert.True(p.IsDefined("empty"));
            Assert.Equal("x", p.Get("missing", "x"));
            p.Set("a", "b=c");
            p.Delete("empty");
            Assert.Equal("smpp.tlvs=0424000161;tcp.localport=2775;a=b=c", p.AsString());
            Assert.Equal("b=c", new ParamDictionary(p.AsString()).Get("a", ""));
            Assert.Equal("", new ParamDictionary(null).AsString());
        }

        [Fact]
        public void MalformedPairsThrowParamException()
        {
            Assert.Throws<ParamException>(() => new ParamDictionary("novalue"));
            Assert.Throws<ParamException>(() => new ParamDictionary("a=1; =2"));
        }
    }
}
