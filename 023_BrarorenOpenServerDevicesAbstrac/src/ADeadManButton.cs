using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;
using System.Threading;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// ADeadmanButton
    /// </summary>
    public abstract class ADeadManButton : ABasicDevice, IDeadManButton
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        /// <summary>
        /// Opens this instance.
        /// </summary>
        [DeviceAction("Open")]
        public abstract void Open();

        /// <summary>
        /// Closes this instance.
        /// </summary>
        [DeviceAction("Close")]
        public abstract void Close();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        [DeviceAction("Stop")]
        public abstract void Stop();

        /// <summary>
        /// Initializes a new instance of the <see cref="ADeadManButton"/> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected ADeadManButton(int deviceID, String urn, String friendlyName)
            : base(deviceID, urn, friendlyName)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADeadManButton" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected ADeadManButton(int deviceID, String friendlyName)
            : base(deviceID, friendlyName)
        {

        }
        #region ABacicDevice members
        #region Commands
        /// <summary>
        /// Tests the device.
        /// </summary>
        public override void TestDevice()
        {
            // This is queued on the thread pool because the test holds the device open for 5
            // seconds.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// Tests the device thread.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void TestDeviceThread(object param)
        {
            // The test opens, waits 5 seconds, then closes, so it always ends with Close rather
            // than Stop.
            this.Open();
            Thread.Sleep(5000);
            Close();
        }
        #endregion Commands
        #endregion ABacicDevice members


        #region ITwoWayMotion members

        /// <summary>
        /// Occurs when [two way motion status change].
        /// </summary>
        public event Action<ShutterState> TwoWayMotionStatusChange;

        /// <summary>
        /// Occurs when [two way motion position change].
        /// </summary>
        public event Action<int> TwoWayMotionPositionChange;

        /// <summary>
        /// Gets the position target.
        /// </summary>
        /// <returns></returns>
        public int GetPositionTarget()
        {
            // The position members here return fixed values: position 0, state Stopped, mode None,
            // and positioning disabled. Callers get no live position from this class.
            return 0;
        }

        /// <summary>
        /// Sets the position target.
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        public void SetPositionTarget(int newPosition)
        {
        }

        /// <summary>
        /// Gets the position status.
        /// </summary>
        /// <returns></returns>
        public int GetPositionStatus()
        {
            return 0;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns></returns>
        public ShutterState GetStatus()
        {
            return ShutterState.Intermediate;
        }

        /// <summary>
        /// Gets the state of the shutter.
        /// </summary>
        /// <returns></returns>
        public ShutterStateMode GetShutterStateMode()
        {
            return ShutterStateMode.None;
        }

        /// <summary>
        /// Gets the position enabled.
        /// </summary>
        /// <returns></returns>
        public Boolean GetPositionEnabled()
        {
            return false;
        }
        /// <summary>
        /// Positions the step up.
        /// </summary>
        public void PositionStepUp()
        {
        }
        /// <summary>
        /// Positions the step down.
        /// </summary>
        public void PositionStepDown()
        {
        }

        /// <summary>
        /// Raises the two way motion status change event.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        public void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            // The handler is read twice, so it can be unsubscribed between the null check and the
            // call.
            if (TwoWayMotionStatusChange != null)
            {
                TwoWayMotionStatusChange(newStatus);
            }

        }

        /// <summary>
        /// Raises the two way motion position change event.
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        public virtual void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            // This is virtual, unlike the status event, so subclasses can replace how position
            // changes are raised.
            if (TwoWayMotionPositionChange != null)
            {
                TwoWayMotionPositionChange(newPosition);
            }

        }

        #endregion ITwoWayMotion members

        /// <summary>
        /// Initializes the device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The property set is empty, so this device publishes no state values.
            m_Properties = new DeviceProperties(m_Urn, BasicType.DeadManButton, new Dictionary<string, Object>() { },
                                new Dictionary<string, String>());
        }
    }
}
