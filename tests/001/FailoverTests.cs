using System;
using System.IO;
using System.Threading;
using IdentityGuardCommonFailoverAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Failover
{
    /// <summary>
    /// Records the last URI asked about and whether that call ran on a background thread. The
    /// fields are volatile because the revert thread writes them and the test thread reads them.
    /// </summary>
    class AnswerConnection : TestConnection
    {
        public volatile bool Alive;
        public volatile string Asked;
        public volatile bool AskedInBackground;
        public bool isAlive(string URI) { Asked = URI; AskedInBackground = Thread.CurrentThread.IsBackground; return Alive; }
    }

    public class FailoverTests
    {
        static readonly string[] Uris = { "http://127.0.0.1:1/", "http://127.0.0.1:2/", "http://127.0.0.1:3/" };

        static URIFailoverFactory Factory(string[] uris, TimeSpan restore, TimeSpan holdOff, TestConnection test = null)
        {
            return new URIFailoverFactory(uris, ref restore, ref holdOff, new NoOpLoggerImpl(), test ?? new AnswerConnection());
        }

        [Fact]
        public void FailsOverThroughTheListAndSkipsInvalidAndDuplicateUris()
        {
            // This factory is built without times. The invalid entry and the duplicate are
            // skipped, so the first valid URI comes first.
            var f = new URIFailoverFactory(new[] { "not a uri", Uris[0], Uris[0], Uris[1] }, new NoOpLoggerImpl(), new AnswerConnection { Alive = false });
            Assert.Equal(Uris[0], f.getURI());
            var restore = TimeSpan.Zero; var holdOff = TimeSpan.FromMinutes(5);
            f = Factory(new[] { "not a uri", Uris[0], Uris[0], Uris[1] }, restore, holdOff);
            Assert.Equal(Uris[1], f.getNextURI(Uris[0]));
            // Both valid URIs are now held off for 5 minutes, so there is no next URI and getURI
            // returns null as well.
            Assert.Null(f.getNextURI(Uris[1]));
            Assert.Null(f.getURI());
        }

        [Fact]
        public void FailureOfANonCurrentUriKeepsTheCurrentOne()
        {
            var f = Factory(Uris, TimeSpan.Zero, TimeSpan.FromMinutes(5));
            // Failing URI 2, which is not the current one, returns the current URI 0 unchanged.
            Assert.Equal(Uris[0], f.getNextURI(Uris[2]));
            Assert.Equal(Uris[1], f.getNextURI(Uris[0]));
            // URI 2 is held off, so failing URI 1 leaves nothing and the current index stays.
            Assert.Null(f.getNextURI(Uris[1]));
            Assert.Null(f.getURI());
        }

        [Fact]
        public void HeldOffUriBecomesAvailableAgainAfterTheHoldOff()
        {
            var f = Factory(Uris, TimeSpan.Zero, TimeSpan.FromMilliseconds(200));
            Assert.Equal(Uris[1], f.getNextURI(Uris[0]));
            Assert.Equal(Uris[2], f.getNextURI(Uris[1]));
            // Sleeping 300 ms outlasts the 200 ms hold-off, so URI 0 is available again.
            Thread.Sleep(300);
            Assert.Equal(Uris[0], f.getNextURI(Uris[2]));
        }

        [Fact]
        public void InvalidTimesFallBackToTheDefaultsAndAreWrittenBack()
        {
            var restore = TimeSpan.FromSeconds(-1); var holdOff = TimeSpan.Zero;
            new URIFailoverFactory(Uris, ref restore, ref holdOff, new NoOpLoggerImpl(), new AnswerConnection());
            Assert.Equal(TimeSpan.FromMinutes(60), restore);
            Assert.Equal(TimeSpan.FromMinutes(10), holdOff);
            // holdOff now holds the written-back 10 minutes, and a zero restore works in the first
            // test. The throw therefore comes from a list with no valid URI.
            Assert.Throws<ArgumentException>(() => Factory(new[] { "x" }, TimeSpan.Zero, holdOff));
        }

        [Fact]
        public void RevertThreadAsksIsAliveAndRestoresThePreferredUri()
        {
            var test = new AnswerConnection();
            var f = Factory(Uris, TimeSpan.FromMilliseconds(300), TimeSpan.FromMinutes(5), test);
            Assert.Equal(Uris[1], f.getNextURI(Uris[0]));
            // 500 ms gives the 300 ms revert interval time for at least one isAlive check.
            Thread.Sleep(500);
            Assert.Equal(Uris[0], test.Asked);
            // The revert thread must not keep the process alive while the preferred URI is down.
            Assert.True(test.AskedInBackground);
            Assert.Equal(Uris[1], f.getURI());
            test.Alive = true;
            // Allows a few revert intervals for the thread to see Alive and switch back.
            Thread.Sleep(1000);
            Assert.Equal(Uris[0], f.getURI());
        }
    }

    public class LoggerTests
    {
        static string Capture(Action<IGClientLogger> write, IGClientLogger logger)
        {
            // Console.Out is process-wide, which is why test parallelization is disabled for the
            // assembly. The finally block restores it even when write throws.
            var old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try { write(logger); } finally { Console.SetOut(old); }
            return sw.ToString();
        }

        [Fact]
        public void ConsoleLoggerPrintsDebugOnlyWhenEnabledAndFormatsOnlyWithParameters()
        {
            var logger = new ConsoleLoggerImpl();
            Assert.Equal("", Capture(l => l.debug("hidden {0}", new object[] { 1 }), logger));
            logger.setDebugEnabled(true);
            Assert.Equal("shown 1" + Environment.NewLine, Capture(l => l.debug("shown {0}", new object[] { 1 }), logger));
            // With null parameters the text is printed as is, so "{0}" is not treated as a format
            // item.
            Assert.Equal("{0} as is" + Environment.NewLine, Capture(l => l.info("{0} as is", null), logger));
            string error = Capture(l => l.error("failed {0}", new object[] { "x" }, new InvalidOperationException("boom")), logger);
            Assert.StartsWith("failed x System.InvalidOperationException: boom", error);
        }

        [Fact]
        public void NoOpLoggerWritesNothing()
        {
            var logger = new NoOpLoggerImpl();
            Assert.False(logger.isDebugEnabled());
            Assert.Equal("", Capture(l => { l.info("a", null); l.error("b", null, new Exception()); }, logger));
        }
    }
}
