using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based binary outputs host.
    /// </summary>
    [DeviceBasicType(typeof(IBinaryOutput))]
    public class BinaryOutputsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateTimerServiceContract
    {
    }
}
