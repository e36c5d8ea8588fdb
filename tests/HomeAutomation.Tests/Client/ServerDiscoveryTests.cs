using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading;
using Braroren.Domovea.Communication.DeviceDiscovery;
using Braroren.Framework.UPnP.UPnPDiscoveryClient;
using HomeAutomation.Tests.Server;
using UPNPLib;
using Xunit;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// The server-selection screen's search (012's DeviceDiscoveryService starts it; its list is filled on the WPF
    /// dispatcher, which Mono lacks): the device finder sends M-SEARCH to the configured address (loopback) and reports
    /// the running server from its description.
    /// </summary>
    [Collection("Server")]
    public class ServerDiscoveryTests
    {
        public ServerDiscoveryTests(ServerFixture server)
        {
        }

        [Fact]
        public void SearchForDomoveaServersFindsTheRunningServer()
        {
            var found = new List<IUPnPDevice>();
            var completed = new ManualResetEvent(false);
            using (var discovery = new UPnPDeviceDiscovery("urn:schemas-domovea-com:device:DomoveaServer:1"))
            {
                discovery.DeviceAdded += (sender, device) => found.Add(device);
                discovery.SearchComplete += sender => completed.Set();
                discovery.Start();
                Assert.True(completed.WaitOne(10000));
            }

            IUPnPDevice server = Assert.Single(found);
            Assert.Equal(string.Format("domovea ({0})", Dns.GetHostName()), server.FriendlyName);
            Assert.StartsWith("uuid:", server.UniqueDeviceName);
        }

        [Fact]
        public void ADeviceNamedAfterThisMachineIsLeftOutOfTheServerList()
        {
            // The step of the service's DeviceAdded handler that turns a found device into a listed server (null: not listed).
            MethodInfo convert = typeof(DeviceDiscoveryService).GetMethod("ConvertIUPnpDeviceToGenericServer", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.Null(convert.Invoke(new DeviceDiscoveryService(), new object[] { new FoundDevice(Dns.GetHostName()) }));
        }

        private sealed class FoundDevice : IUPnPDevice
        {
            public FoundDevice(string friendlyName)
            {
                FriendlyName = friendlyName;
            }

            public string FriendlyName { get; private set; }

            public string UniqueDeviceName
            {
                get { return "uuid:found"; }
            }
        }
    }
}
