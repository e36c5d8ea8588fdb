using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a socket based audio zone.
    /// </summary>
    [DeviceBasicType(typeof(IAudioZone))]
    public class AudioZonesHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateRenderingControlServiceContract
    {
    }
}
