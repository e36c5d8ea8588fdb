using Xunit;

namespace HomeAutomation.Tests.Server
{
    public class CoreTests
    {
        [Fact]
        public void CoreStartsItsEnginesAndStopsCleanly()
        {
            Braroren.Open.Server.Core.Core core = Braroren.Open.Server.Core.Core.Instance;
            core.Start();
            try
            {
                Assert.True(core.IsStarted);
                Assert.NotNull(core.MessageGateway);
            }
            finally
            {
                core.Stop();
            }
            Assert.False(core.IsStarted);
        }
    }
}
