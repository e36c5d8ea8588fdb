using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.DeviceEngine;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// The started server and the SIM-KNX stand-in: the home server's KNX configuration service points the controller
    /// row's COMPort at the module and adds a light; the light's action reaches the bus and a pressed switch its status.
    /// </summary>
    [Collection("Server")]
    public class KnxServerTests
    {
        [Fact]
        public void ConfiguredKnxLightSwitchesOnTheBusAndFollowsAPressedSwitch()
        {
            Braroren.Open.Server.Core.Core core = Braroren.Open.Server.Core.Core.Instance;
            IKnxDevicesConfigurationService knx = (IKnxDevicesConfigurationService)core["HomeServer"];
            DeviceEngine engine = (DeviceEngine)core["DeviceEngine"];
            string link = "/tmp/knx-server-" + Guid.NewGuid().ToString("N");
            using (StandIn bus = new StandIn("knx/knxsim.py", "--link " + link))
            {
                knx.KnxConnect(link);
                XmlDocument config = new XmlDocument();
                config.LoadXml("<Configuration><DeviceParameters><Parameter id=\"TargetAddress\"><Value>0A03</Value></Parameter>"
                    + "<Parameter id=\"StatusAddress\"><Value>0B03</Value></Parameter></DeviceParameters></Configuration>");
                knx.KnxAddDevice("Hall", "", "urn:hall", config.DocumentElement, "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput",
                    new List<int>(), BasicType.BinaryLight, "", 0);

                engine.SendActions(new List<DeviceAction> { new DeviceAction("urn:hall", "SetTarget", new Dictionary<int, string> { { 0, "1" } }) });
                Assert.NotNull(bus.WaitFor("> tdc($1203 $0A03 $00) $01"));

                bus.Input.WriteLine("press 0B03 00 01");
                bus.Input.Flush();
                for (int i = 0; i < 100 && !((ABinaryOutput)engine["urn:hall"]).GetStatus(); i++)
                    Thread.Sleep(100);
                Assert.True(((ABinaryOutput)engine["urn:hall"]).GetStatus());
                Assert.Contains(link, Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetController("KNX").Configuration.OuterXml);
                knx.KnxDisconnect();
            }
            File.Delete(link);
        }
    }
}
