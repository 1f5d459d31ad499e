using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using CYVEBEX.Tracing;
using Xunit;

namespace Tests.Tracing
{
    public class TraceListenerTests
    {
        static string TempPath(string name)
        {
            // Each test gets its own directory, so files of tests running in parallel never
            // collide.
            string dir = Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void TraceOutputReachesTheFile()
        {
            string path = TempPath("trace.log");
            var listener = new RollingTextWriterTraceListener(path);
            listener.WriteLine("first line");
            listener.Flush();
            listener.Close();
            Assert.Equal("first line" + Environment.NewLine, File.ReadAllText(path));
        }

        [Fact]
        public void WritingPastTheLimitRollsIntoNumberedBackupsAndWraps()
        {
            string path = TempPath("roll.log");
            using (var stream = new RollingFileStream(path, 10, 2))
            {
                byte[] data = Encoding.ASCII.GetBytes("0123456789A");
                stream.Write(data, 0, data.Length);
                // The 11 bytes exceed the 10-byte limit, so the live file is already empty after
                // the write.
                Assert.Equal(0, stream.Length);
                stream.Write(Encoding.ASCII.GetBytes("BBBBBBBBBBB"), 0, 11);
                stream.Write(Encoding.ASCII.GetBytes("CCCCCCCCCCC"), 0, 11);
            }
            string dir = Path.GetDirectoryName(path);
            // Backups are numbered newest first: C's land in roll-0 and B's move to roll-1.
            Assert.Equal("CCCCCCCCCCC", File.ReadAllText(Path.Combine(dir, "roll-0.log")));
            Assert.Equal("BBBBBBBBBBB", File.ReadAllText(Path.Combine(dir, "roll-1.log")));
            Assert.Equal("", File.ReadAllText(path));
        }

        [Fact]
        public void APathInUseGetsTheAppDomainName()
        {
            string path = TempPath("busy.log");
            var first = new RollingTextWriterTraceListener(path);
            // The path is held by the first listener, so the second writes to busy-<AppDomain
            // friendly name>.log.
            var second = new RollingTextWriterTraceListener(path);
            second.WriteLine("second");
            second.Close();
            first.Close();
            string other = Path.Combine(Path.GetDirectoryName(path), "busy-" + AppDomain.CurrentDomain.FriendlyName + ".log");
            Assert.Equal("second" + Environment.NewLine, File.ReadAllText(other));
        }

        [Fact]
        public void APathThatCannotBeCreatedFallsBackToAPlainWriter()
        {
            string name = "fallback-" + Guid.NewGuid().ToString("N") + ".log";
            string path = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), name);
            // An event source that cannot be registered (as without administrator rights) must not
            // keep the fallback writer from being made.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:/proc/no-event-log");
            RollingTextWriterTraceListener listener;
            try { listener = new RollingTextWriterTraceListener(path); }
            finally { Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null); }
            listener.WriteLine("kept");
            listener.Close();
            // The fallback writes to the bare file name, so the file lands in the current
            // directory and is deleted there.
            try { Assert.Equal("kept" + Environment.NewLine, File.ReadAllText(name)); }
            finally { File.Delete(name); }
        }
    }
}
