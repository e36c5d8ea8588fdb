using Braroren.Open.Common.CommunicationLayer.Contract;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;


namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Device host 
    /// </summary>
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost.ASocketVirtualDeviceHost" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregatePriorityServiceContract" />
    /// <seealso cref="IAggregatePriorityServiceContract" />
    [DeviceBasicType(typeof(IPriority))]
    public class PrioritiesHost : ASocketVirtualDeviceHost, IAggregatePriorityServiceContract
    {
    }
}
