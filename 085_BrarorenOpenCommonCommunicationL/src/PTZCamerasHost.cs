using Braroren.Open.Common.CommunicationLayer.Contract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Device host 
    /// </summary>
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost.ASocketVirtualDeviceHost" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateStillImageServiceContract" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregatePTZControlServiceContract" />
    /// <seealso cref="IAggregateStillImageServiceContract" />
    /// <seealso cref="IAggregatePTZControlServiceContract" />
    [DeviceBasicType(typeof(ICameraPreset))]
    public class PTZCamerasHost : ASocketVirtualDeviceHost, IAggregateStillImageServiceContract, IAggregatePTZControlServiceContract
    {
    }
}
