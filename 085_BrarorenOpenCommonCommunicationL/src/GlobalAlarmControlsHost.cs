using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based alarm devices host.
    /// </summary>
    [DeviceBasicType(typeof(IGlobalAlarmControl))]
    public class GlobalAlarmControlsHost : ASocketVirtualDeviceHost, IAggregateAlarmCodeServiceContract, IAggregateGlobalAlarmControlServiceContract
    {
    }
}
