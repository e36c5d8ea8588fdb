using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based CO2 sensors host.
    /// </summary>
    [DeviceBasicType(typeof(ICO2Sensor))]
    public class CO2SensorsHost : ASocketVirtualDeviceHost, IAggregateCO2IndicationServiceContract
    {
    }
}
