using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based IP camera host.
    /// </summary>
    [DeviceBasicType(typeof(IIPCamera))]
    public class IPCamerasHost : ASocketVirtualDeviceHost, IAggregateStillImageServiceContract
    {
    }
}
