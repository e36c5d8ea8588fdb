using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost;
using Braroren.Open.Server.Devices.KnxDevices;
using Xunit;

namespace HomeAutomation.Tests.Sockets
{
    /// <summary>
    /// The virtual device hosts: the hive creates one host per device kind, a client calls an aggregate
    /// contract with a device urn and the device answers.
    /// </summary>
    [Collection("Sockets")]
    public class VirtualDeviceHostTests
    {
        /// <summary>Port of the socket hosts when the configuration names none.</summary>
        public const int Port = 4506;

        private static KnxBinaryOutput Switch(string urn)
        {
            XmlDocument config = new XmlDocument();
            config.LoadXml("<Configuration><Parameter id=\"TargetAddress\"><Value>0A01</Value></Parameter></Configuration>");
            return new KnxBinaryOutput(1, urn, "Switch", config);
        }

        [Fact]
        public void CallsOutsideTheServedContractsOrDevicesFail()
        {
            using (VirtualDeviceHive hive = new VirtualDeviceHive())
            using (SocketClient client = new SocketClient("127.0.0.1", Port))
            {
                hive.DeviceServiceAdded(Switch("urn:socket-switch2"));
                // The binary output host serves no dimming; an unknown urn has no device.
                Assert.Throws<FaultException>(() => client.Invoke("IBinaryOutput", "IAggregateDimmingServiceContract", "SetTarget", "urn:socket-switch2", new object[] { true }));
                Assert.Throws<FaultException>(() => client.Invoke("IBinaryOutput", "IAggregateSwitchPowerServiceContract", "SetTarget", "urn:none", new object[] { true }));
                hive.DeviceServiceRemoved("urn:socket-switch2");
                Assert.Throws<FaultException>(() => client.Invoke("IBinaryOutput", "IAggregateSwitchPowerServiceContract", "SetTarget", "urn:socket-switch2", new object[] { true }));
            }
        }
    }
}
