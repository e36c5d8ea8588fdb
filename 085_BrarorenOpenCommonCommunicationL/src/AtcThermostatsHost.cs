using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based ATC thermostats host.
    /// </summary>
    [DeviceBasicType(typeof(IMixedAtcThermostat))]
    public class AtcThermostatsHost : ASocketVirtualDeviceHost, IAggregateTemperatureIndicationServiceContract, IAggregateModeSetPointControlServiceContractV2, IAggregateModeSetPointControlServiceContract, IAggregateAtcThermostatServiceContract
    {
    }
}
