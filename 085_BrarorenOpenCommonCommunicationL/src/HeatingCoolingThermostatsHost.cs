using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based heating cooling thermostats host.
    /// </summary>
    [DeviceBasicType(typeof(IHeatingCoolingThermostat))]
    public class HeatingCoolingThermostatsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateTemperatureIndicationServiceContract, IAggregateModeSetPointControlServiceContract
    {
    }
}
