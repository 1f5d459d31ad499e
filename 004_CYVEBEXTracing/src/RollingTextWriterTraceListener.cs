/*
 * Exposes a trace listener that writes to a rolling file and still hands the base listener a
 * writer when that file cannot be opened. On failure it records the error in the Windows event log
 * under its own source. It then falls back to a plain non-rolling writer at the same path, and
 * last to a file of the same name in the working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace CYVEBEX.Tracing
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public sealed class RollingTextWriterTraceListener : TextWriterTraceListener
    {
        private static StreamWriter GetStreamWriter(string path)
        {
            try
            {
                return new RollingStreamWriterFactory(path).Create();
            }
            catch (Exception e)
            {
                string source = "RollingTextWriterTraceListener";

                using (var log = new EventLog())
                try
                {
                    // Looking up or registering the source needs rights the process may lack; the
                    // fallback writer below is still made when it fails.
                    if (!EventLog.SourceExists(source))
                    {
                        EventLog.CreateEventSource(source, source);
                    }
                    log.Source = source;
                    log.EnableRaisingEvents = true;
                    log.WriteEntry($"Failed to create trace file: '{path}' Exception: '{e}'", EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    // try to create the file 
                    return new StreamWriter(path);
                }
                catch (Exception)
                {
                    // Create a failsafe fallback
                    return new StreamWriter(Path.GetFileName(path) ?? "TraceListener.log");
                }
            }
        }

        public RollingTextWriterTraceListener(string path)
            : base(GetStreamWriter(path))
        { }
    }
}
