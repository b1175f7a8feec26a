/*
 * Checks that commons-logging's LogFactory returns a Log4NLogger and that a warning logged through
 * it reaches a log4net MemoryAppender under the same logger name. The appender is configured on
 * this test assembly's repository before the log is fetched, so the event is captured.
 */
using de.cyteren.logging;
using log4net.Appender;
using log4net.Config;
using org.apache.commons.logging;
using Xunit;

namespace Backend.Tests.Rpc
{
    /// <summary>Where the program's appSettings name de.cyteren.logging.Log4NLogger under
    /// "org.apache.commons.logging.Log", LogFactory hands out Log4NLogger and the messages reach log4net.</summary>
    public class LoggingTests
    {
        [Fact]
        public void LogFactoryHandsOutTheConfiguredLog4NetLogger()
        {
            var memory = new MemoryAppender();
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(LoggingTests).Assembly), memory);

            Log log = LogFactory.getLog("Backend.Tests.Rpc.LoggingTests");
            log.warn("line busy");

            Assert.IsType<Log4NLogger>(log);
            Assert.Contains(memory.GetEvents(), e => e.RenderedMessage == "line busy" && e.LoggerName == "Backend.Tests.Rpc.LoggingTests");
        }
    }
}
