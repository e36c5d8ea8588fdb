/*
 * Checks that the shared Core runs its four named engines and returns null for an unknown name.
 * Stop must drop the engines until Start brings them back.
 */
using Xunit;

namespace HomeAutomation.Tests.Server
{
    [Collection("Server")]
    public class CoreTests
    {
        [Fact]
        public void CoreStartsItsEnginesAndStopsCleanly()
        {
            Braroren.Open.Server.Core.Core core = Braroren.Open.Server.Core.Core.Instance;
            Assert.True(core.IsStarted);
            foreach (string engine in new[] { "FieldBusControllerEngine", "SchedulerEngine", "SequenceEngine", "WebServerEngine" })
            {
                Assert.True(core[engine].IsRunning, engine);
            }
            Assert.Null(core["NoSuchEngine"]);

            core.Stop();
            Assert.False(core.IsStarted);
            // Once stopped, the indexer finds no engine, not even a stopped one.
            Assert.Null(core["SchedulerEngine"]);
            core.Start();
            Assert.True(core["SchedulerEngine"].IsRunning);
        }
    }
}
