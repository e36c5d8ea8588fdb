using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a socket based dimmable light.
    /// </summary>
    [DeviceBasicType(typeof(IDimmableLight))]
    public class DimmableLightsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateDimmingServiceContract, IAggregateTimerServiceContract
    {
    }
}
