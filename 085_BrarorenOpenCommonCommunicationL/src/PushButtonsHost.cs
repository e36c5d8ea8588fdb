using System;
using System.Collections.Generic;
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
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateSwitchPowerServiceContract" />
    /// <seealso cref="IAggregateSwitchPowerServiceContract" />
    [DeviceBasicType(typeof(IPushButton))]
    public class PushButtonsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract
    {
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="deviceUrnList">The device urn list (Not used for this device aggregator).</param>
        /// <returns></returns>
        public Dictionary<string, StatusSwitchPowerDataContract> GetStatus(List<string> deviceUrnList)
        {
            // Push buttons keep no readable switch state, so any status request, including an
            // empty list, fails with NotSupportedException instead of returning an empty
            // dictionary.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the target.
        /// </summary>
        /// <param name="deviceUrnList">The device urn list (Not used for this device aggregator).</param>
        /// <returns></returns>
        public Dictionary<string, TargetDataContract> GetTarget(List<string> deviceUrnList)
        {
            // No target value exists for a push button; callers must handle NotSupportedException
            // for every input, so the list is never examined.
            throw new NotSupportedException();
        }

    }
}
