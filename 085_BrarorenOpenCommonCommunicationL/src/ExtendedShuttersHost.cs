/*
 * Hosts extended shutter devices over the socket layer under the two-way motion contract, with
 * lookup and registration inherited.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a socket based extended shutter.
    /// </summary>
    [DeviceBasicType(typeof(IExtendedShutter))]
    public class ExtendedShuttersHost : ASocketVirtualDeviceHost, IAggregateTwoWayMotionServiceContract
    {
        /// <summary>
        /// The base constructor still runs first, reading the attribute and starting the host.
        /// </summary>
        public ExtendedShuttersHost()
        {
        }
    }
}
