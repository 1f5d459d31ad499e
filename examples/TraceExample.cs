using System;
using System.Diagnostics;
using System.IO;
using CYVEBEX.Tracing;

namespace Examples
{
    static class TraceExample
    {
        public static int Run(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "example-trace.log");
            var listener = new RollingTextWriterTraceListener(path);
            Trace.Listeners.Add(listener);
            Trace.WriteLine("first trace line");
            Trace.TraceInformation("information at {0:u}", DateTime.UtcNow);
            Trace.TraceError("an error line");
            // Flush pushes buffered lines to every listener before this one is removed.
            Trace.Flush();
            // The listener is removed before Close so that later Trace calls never reach a closed
            // listener.
            Trace.Listeners.Remove(listener);
            listener.Close();
            Console.WriteLine("--- " + path);
            Console.Write(File.ReadAllText(path));
            return 0;
        }
    }
}
