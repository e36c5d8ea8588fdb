using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Engine.HomeServer;
using HomeAutomation.Tests.Controllers;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// The running server's KNX controller connected (as the configurator connects it) to the SIM-KNX stand-in,
    /// and KNX devices added through the home server's configuration service.
    /// </summary>
    public sealed class CoreKnx : IDisposable
    {
        public readonly StandIn Bus;

        public CoreKnx()
        {
            string link = "/tmp/knx-core-" + Guid.NewGuid().ToString("N");
            Bus = new StandIn("knx/knxsim.py", "--link " + link);
            HomeServer.KnxConnect(link);
        }

        public static HomeServerDevice HomeServer { get { return (HomeServerDevice)Braroren.Open.Server.Core.Core.Instance["HomeServer"]; } }

        public static DeviceEngine Engine { get { return (DeviceEngine)Braroren.Open.Server.Core.Core.Instance["DeviceEngine"]; } }

        /// <summary>Adds a device of a KnxDevices class with its parameters (id, value, ...) and waits until the engine has built it.</summary>
        public void Add(string urn, string type, BasicType basicType, List<int> groups, params string[] parameters)
        {
            string xml = "<Configuration><DeviceParameters>";
            for (int i = 0; i < parameters.Length; i += 2)
                xml += "<Parameter id=\"" + parameters[i] + "\"><Value>" + parameters[i + 1] + "</Value></Parameter>";
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml(xml + "</DeviceParameters></Configuration>");
            HomeServer.KnxAddDevice(urn, "", urn, configuration.DocumentElement, "Braroren.Open.Server.Devices.KnxDevices." + type, groups, basicType, "", 0);
            for (DateTime end = DateTime.Now.AddSeconds(10); Engine[urn] == null && DateTime.Now < end; )
                System.Threading.Thread.Sleep(50);
        }

        public void Dispose()
        {
            HomeServer.KnxDisconnect();
            Bus.Dispose();
        }
    }
}
