using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Engine.HomeServer;
using HomeAutomation.Tests.Controllers;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// HomeServerDevice and DeviceEngine joined as the core joins them, with the KNX controller on the SIM-KNX stand-in
    /// and one KNX light (target 0A01, status 0B01) in the data layer.
    /// </summary>
    [Collection("KNX module")]
    public class DeviceEngineKnxTests : IDisposable
    {
        private readonly StandIn m_Bus;
        private readonly DeviceEngine m_Engine;

        private static XmlDocument Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        public DeviceEngineKnxTests()
        {
            string link = "/tmp/knx-engine-" + Guid.NewGuid().ToString("N");
            m_Bus = new StandIn("knx/knxsim.py", "--link " + link);
            var light = new DeviceBO(7, "Light", "", "urn:light", Xml("<Configuration><DeviceParameters><Parameter id=\"TargetAddress\"><Value>0A01</Value></Parameter>"
                + "<Parameter id=\"StatusAddress\"><Value>0B01</Value></Parameter></DeviceParameters></Configuration>"),
                "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput", "BinaryLight", FieldBusType.KNX, new List<int>(), 0, "");
            EmptyDataLayer.Install(new Dictionary<string, object>
            {
                { "GetController", new ControllerBO(1, "KNX", Xml("<Configuration><DeviceParameters><Parameter id=\"COMPort\"><Value>" + link + "</Value></Parameter></DeviceParameters></Configuration>")) },
                { "GetDevices", new List<DeviceBO> { light } }
            });
            var core = new TestCore();
            var homeServer = new HomeServerDevice("urn:homeserver", "Home", core);
            m_Engine = new DeviceEngine(homeServer);
            // The engines are registered in the core under the names it looks them up by.
            core.Engines["HomeServer"] = homeServer;
            core.Engines["DeviceEngine"] = m_Engine;
            // The controller has to be added before Start.
            m_Engine.AddContoller(new KnxDeviceController(true));
            m_Engine.Start();
        }

        public void Dispose()
        {
            // The engine stops before the bus goes, so the controller does not lose its link while
            // running.
            m_Engine.Stop();
            m_Bus.Dispose();
        }

        [Fact]
        public void SwitchingALightReachesTheBus()
        {
            SendActionsResult result = m_Engine.SendActions(new List<DeviceAction> { new DeviceAction("urn:light", "SetTarget", new Dictionary<int, string> { { 0, "1" } }) });

            Assert.Equal(0, result.ActionResult.ErrorCode);
            Assert.NotNull(m_Bus.WaitFor("> tdc($1203 $0A01 $00) $01"));
        }

        [Fact]
        public void StatusFromTheBusUpdatesTheLightAndRaisesPropertiesChanged()
        {
            var changed = new System.Collections.Concurrent.BlockingCollection<string>();
            // Collects the urns of changed devices, from whichever thread raises the event.
            m_Engine.DeviceEnginePropertiesChanged += list => list.ForEach(p => changed.Add(p.Id));

            // A status telegram on the light's status address.
            m_Bus.Input.WriteLine("press 0B01 00 01");
            m_Bus.Input.Flush();

            string urn;
            Assert.True(changed.TryTake(out urn, 10000), "no DeviceEnginePropertiesChanged");
            Assert.Equal("urn:light", urn);
            // Read after the event, so the new status has been stored.
            Assert.True(((Braroren.Open.Server.Devices.AbstractDevices.ADevices.ABinaryOutput)m_Engine["urn:light"]).GetStatus());
        }
    }
}
