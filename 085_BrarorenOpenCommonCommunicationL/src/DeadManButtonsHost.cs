using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based dead man buttons host.
    /// </summary>
    [DeviceBasicType(typeof(IDeadManButton))]
    public class DeadManButtonsHost : ASocketVirtualDeviceHost, IAggregateTwoWayMotionServiceContract
    {
        /// <summary>
        /// Gets a collection with the two way motion status of each device reduced to only one object by the OR logic.
        /// </summary>
        /// <param name="deviceUrnList">The device(s) URN to get the status from.</param>
        /// <returns>The two way motion status.</returns>
        public Dictionary<string, StatusTwoWayMotionDataContract> GetStatus(List<String> deviceUrnList)
        {
            // Every member of this host throws, so a dead man button exposes the two way motion
            // contract without serving any of its calls.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the target position the device(s) are requested to reach.
        /// </summary>
        /// <param name="deviceUrnList">The device(s)' URN to get the target position from.</param>
        /// <returns>The each device target position.</returns>
        public Dictionary<string, PositionTargetDataContract> GetPositionTarget(List<string> deviceUrnList)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the target positions for the device(s).
        /// </summary>
        /// <param name="listOfPositionValuePerDevice">dictionary containing the position target value to which each device(s) will be set</param>
        public Dictionary<string, ErrorDataContract> SetPositionTarget(Dictionary<string, int> listOfPositionValuePerDevice)
        {
            // The call throws before any device is touched, so no per device error dictionary is
            // ever returned.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets actual status of each device.
        /// </summary>
        /// /// <param name="deviceUrnList">The device(s) URN to get the status from.</param>
        /// <returns>The actual position of each device.</returns>
        public Dictionary<string, PositionStatusDataContract> GetPositionStatus(List<string> deviceUrnList)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Updates the target position one step lower than the current target position.
        /// </summary>
        /// /// <param name="deviceUrnList">The device(s) URN to update the target position.</param>
        /// <returns>the errors details of each device calling this method</returns>
        public Dictionary<string, ErrorDataContract> PositionStepUp(List<string> deviceUrnList)
        {
            // Stepping up or down is never carried out here; callers get NotSupportedException
            // rather than an empty error dictionary.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Updates the target position one step upper than the current target position.
        /// </summary>
        /// /// <param name="deviceUrnList">The device(s) URN to update the target position.</param>
        /// <returns>the errors details of each device calling this method</returns>
        public Dictionary<string, ErrorDataContract> PositionStepDown(List<string> deviceUrnList)
        {
            throw new NotSupportedException();
        }
    }
}
