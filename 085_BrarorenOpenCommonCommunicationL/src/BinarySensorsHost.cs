using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based binary sensors host.
    /// </summary>
    [DeviceBasicType(typeof(IBinarySensor))]
    public class BinarySensorsHost : ASocketVirtualDeviceHost, IAggregateBinarySensorIndicationServiceContract
    {
    }
}
