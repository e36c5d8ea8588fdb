using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using HomeAutomation.Tests.Devices.Engine;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// The server started again after the configurator's KnxConnect: the KNX controller opens the port of the
    /// COMPort parameter of its database row, and a switch pressed on the SIM-KNX stand-in reaches the light's status.
    /// </summary>
    [Collection("Server")]
    public class KnxServerTests : IClassFixture<CoreKnx>
    {
        private readonly CoreKnx m_Knx;

        public KnxServerTests(CoreKnx knx)
        {
            m_Knx = knx;
        }

        [Fact]
        public void AtStartTheControllerOpensThePortOfItsRowAndAPressedSwitchReachesTheLight()
        {
            m_Knx.Add("urn:hall", "KnxBinaryOutput", BasicType.BinaryLight, new List<int>(), "TargetAddress", "0A07", "StatusAddress", "0B07");
            Braroren.Open.Server.Core.Core.Instance.Stop();
            Braroren.Open.Server.Core.Core.Instance.Start();
            for (int i = 0; i < 100 && CoreKnx.Engine["urn:hall"] == null; i++)
                Thread.Sleep(100);

            m_Knx.Bus.Input.WriteLine("press 0B07 00 01");
            m_Knx.Bus.Input.Flush();
            for (int i = 0; i < 100 && !((ABinaryOutput)CoreKnx.Engine["urn:hall"]).GetStatus(); i++)
                Thread.Sleep(100);
            Assert.True(((ABinaryOutput)CoreKnx.Engine["urn:hall"]).GetStatus());
        }
    }
}
