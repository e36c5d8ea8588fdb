using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a Socket based generic device.
    /// </summary>
    [DeviceBasicType(typeof(IGenericDevice))]
    public class GenericDevicesHost : ASocketVirtualDeviceHost, IAggregateGenericDeviceServiceContract
    {
    }
}
