using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a socket based extended shutter blind.
    /// </summary>
    [DeviceBasicType(typeof(IExtendedShutterBlind))]
    public class ExtendedShutterBlindsHost : ASocketVirtualDeviceHost, IAggregateTwoWayMotionServiceContract, IAggregateSlatMotionServiceContract
    {
    }
}
