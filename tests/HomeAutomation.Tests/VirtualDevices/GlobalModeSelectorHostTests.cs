using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using HomeAutomation.Tests.Devices.Engine;
using Xunit;

namespace HomeAutomation.Tests.VirtualDevices
{
    /// <summary>
    /// The global mode selector host Core starts (085): a KNX global mode selector on the SIM-KNX stand-in, its
    /// zones and system state read by a socket client.
    /// </summary>
    [Collection("Server")]
    public class GlobalModeSelectorHostTests : IClassFixture<CoreKnx>
    {
        /// <summary>
        /// A single CoreKnx instance is shared by every test in this class through IClassFixture,
        /// so devices added here stay on it.
        /// </summary>
        private readonly CoreKnx m_Knx;

        public GlobalModeSelectorHostTests(CoreKnx knx)
        {
            m_Knx = knx;
        }

        [Fact]
        public void ASocketClientReadsTheZonesAndSystemStateOfAKnxGlobalModeSelector()
        {
            // Parameters after the group list come as name/value pairs: the zone 1 temperature
            // address, the system state address, and StateZ1 set to true, which the IsActive
            // assertion below reads back.
            m_Knx.Add("urn:modes", "KnxGlobalModeSelector", BasicType.GlobalModeSelector, new List<int>(),
                "TemperatureIndicationZ1", "0C11", "SystemStateAddress", "0C12", "StateZ1", "true");
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                var urns = new List<string> { "urn:modes" };
                Dictionary<string, GlobalModeSelectorDataContract> zones = null;
                Dictionary<string, SelectorStateDataContract> states = null;
                // The loop runs at most 50 passes, 200 ms apart, so it waits about ten seconds.
                // While states is null on the first pass, the condition short-circuits before
                // zones is indexed. Each later pass checks both read values.
                for (int i = 0; i < 50 && (states == null || states["urn:modes"].SystemState != SelectorState.LongAbsence || zones["urn:modes"].ZoneStatus[1].Temperature != 21.5); i++, Thread.Sleep(200))
                {
                    // Each pass writes both bus values again, so a write made before the device
                    // picks it up is repeated.
                    m_Knx.Bus.Input.WriteLine("press 0C11 02 0C 33");   // 21.5 °C
                    m_Knx.Bus.Input.WriteLine("press 0C12 01 02");      // long absence
                    // Invoke names the contract and the method and passes the urn list as the only
                    // argument. The answer is cast to a dictionary keyed by urn.
                    zones = (Dictionary<string, GlobalModeSelectorDataContract>)client.Invoke("IGlobalModeSelector", "IAggregateGlobalModeSelectorsServiceContract", "GetZones", null, new object[] { urns });
                    states = (Dictionary<string, SelectorStateDataContract>)client.Invoke("IGlobalModeSelector", "IAggregateGlobalModeSelectorsServiceContract", "GetSelectorStates", null, new object[] { urns });
                }

                // The assertions run even when all 50 passes end without a match, so a timeout
                // shows up as a failed equality.
                Assert.Equal(9, zones["urn:modes"].ZoneStatus.Count);
                Assert.Equal(21.5, zones["urn:modes"].ZoneStatus[1].Temperature);
                Assert.True(zones["urn:modes"].ZoneStatus[1].IsActive);
                Assert.Equal(TemperatureUnits.Celsius, zones["urn:modes"].TemperatureUnit);
                Assert.Equal(SelectorState.LongAbsence, states["urn:modes"].SystemState);
            }
        }
    }
}
