using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based alarm zone device host.
    /// </summary>
    [DeviceBasicType(typeof(IAlarmZone))]
    public class AlarmZonesHost : ASocketVirtualDeviceHost, IAggregateAlarmCodeServiceContract, IAggregateAlarmZoneServiceContract
    {
    }
}
