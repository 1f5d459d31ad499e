using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Meldetec
{
    // Starts a stand-in SMSC from stubs/ on a free 127.0.0.1 port ({0} in its arguments) and stops it again.
    public sealed class StandIn : IDisposable
    {
        public readonly int Port = FreePort();
        readonly Process process;

        public StandIn(string program, string arguments)
        {
            process = Process.Start(new ProcessStartInfo(program, string.Format(arguments, Port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.Combine(Root(), "stubs"),
            });
            process.StandardOutput.ReadLine();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }

    // Collects the events a handler records, so a test can wait for them and assert afterwards.
    public sealed class Events<T>
    {
        readonly BlockingCollection<T> items = new BlockingCollection<T>();
        public void Add(T item) { items.Add(item); }
        public T Next(int milliseconds = 5000)
        {
            T item;
            // With 0 ms, TryTake does not wait, so Next(0) requires the event to have arrived
            // already.
            if (!items.TryTake(out item, milliseconds))
                throw new TimeoutException("no event of type " + typeof(T).Name);
            return item;
        }
    }

    // A port that accepts connections and never answers.
    public sealed class SilentPeer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Started but never accepting, so connects succeed while nothing is read or answered.
        /// </summary>
        public SilentPeer() { listener.Start(); }
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
        public void Dispose() { listener.Stop(); }
    }
}
