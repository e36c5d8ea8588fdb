using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based humidity sensors host.
    /// </summary>
    [DeviceBasicType(typeof(IHumiditySensor))]
    public class HumiditySensorsHost : ASocketVirtualDeviceHost, IAggregateHumidityIndicationServiceContract
    {
    }
}
