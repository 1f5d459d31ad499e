using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IdentityGuardCommonFailoverAPI;

namespace Examples
{
    // The caller's part: answers whether a TCP connection to the URI's host and port succeeds.
    class TcpTestConnection : TestConnection
    {
        /// <summary>
        /// An invalid URI string makes the Uri constructor throw UriFormatException, which is not
        /// caught here, so only socket failures give false.
        /// </summary>
        public bool isAlive(string URI)
        {
            var uri = new Uri(URI);
            try
            {
                using (var client = new TcpClient()) { client.Connect(uri.Host, uri.Port); }
                return true;
            }
            catch (SocketException) { return false; }
        }
    }

    static class FailoverExample
    {
        public static int Run(string[] args)
        {
            var servers = new TcpListener[3];
            var uris = new string[3];
            for (int i = 0; i < 3; i++)
            {
                // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
                // once the listener has started.
                servers[i] = new TcpListener(IPAddress.Loopback, 0);
                servers[i].Start();
                uris[i] = "http://127.0.0.1:" + ((IPEndPoint)servers[i].LocalEndpoint).Port + "/";
            }
            var logger = new ConsoleLoggerImpl();
            TimeSpan restore = TimeSpan.FromSeconds(2), holdOff = TimeSpan.FromSeconds(30);
            // The times are passed by ref because the factory writes its defaults back over
            // invalid values.
            var factory = new URIFailoverFactory(uris, ref restore, ref holdOff, logger, new TcpTestConnection());
            string current = factory.getURI();
            Console.WriteLine("getURI: " + current);

            servers[0].Stop();
            Console.WriteLine("preferred server stopped");
            // Reports the current URI as failed, so the next one in the list (uris[1]) comes back.
            current = factory.getNextURI(current);
            Console.WriteLine("getNextURI: " + current);

            int port = new Uri(uris[0]).Port;
            // The listener goes back on the same port so that uris[0] names it again.
            servers[0] = new TcpListener(IPAddress.Loopback, port);
            servers[0].Start();
            Console.WriteLine("preferred server started again");
            // Waits longer than the 2-second restore interval so the factory can see the preferred
            // server alive and switch back to it.
            Thread.Sleep(3000);
            Console.WriteLine("getURI: " + factory.getURI());
            foreach (var server in servers) server.Stop();
            return 0;
        }
    }
}
