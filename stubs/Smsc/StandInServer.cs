// STAND-IN: the common part of the SMSC stand-ins (CIMD2, SEMA, UCP), not a real SMS centre.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Smsc
{
    /// <summary>
    /// Listens on 127.0.0.1 and serves every connection on a thread of its own.
    /// </summary>
    public abstract class StandInServer : IDisposable
    {
        readonly TcpListener listener;
        public readonly string Password;
        public readonly string OwnNumber;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        protected StandInServer(int port, string password, string ownNumber)
        {
            Password = password;
            OwnNumber = ownNumber;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    Start(client);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Opens a connection to a client's inbound port, sends what first writes, then serves it.
        /// </summary>
        public void ConnectTo(int port, Action<Stream> first)
        {
            var client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            Start(client, first);
        }

        void Start(TcpClient client, Action<Stream> first = null)
        {
            new Thread(() =>
            {
                using (client)
                {
                    try
                    {
                        if (first != null) first(client.GetStream());
                        Serve(client.GetStream());
                    }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
        }

        protected abstract void Serve(Stream stream);

        protected static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        public static string TimeOfDay(DateTime time) { return time.ToString("yyMMddHHmmss"); }

        public void Dispose() { listener.Stop(); }
    }
}
