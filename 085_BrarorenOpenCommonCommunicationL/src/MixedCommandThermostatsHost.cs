using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based mixed command thermostats host.
    /// </summary>
    [DeviceBasicType(typeof(IMixedCommandThermostat))]
    public class MixedCommandThermostatsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateTemperatureIndicationServiceContract, IAggregateModeSetPointControlServiceContractV2, IAggregateModeSetPointControlServiceContract
    {
    }
}
