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
    /// APulse button
    /// </summary>
    public abstract class APulseButton : ABasicDevice, IPulseButton
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        /// <summary>
        /// The timer mode
        /// </summary>
        protected TimerState m_TimerState;
        /// <summary>
        /// The pulse delay
        /// </summary>
        protected PulseDelay m_PulseDelay;
        /// <summary>
        /// The timer configuration
        /// </summary>
        protected TimerConfigurationData m_TimerConfiguration;
        /// <summary>
        /// The end of time message GUID
        /// </summary>
        protected Guid m_EndOfTimerMessageGuid;
        /// <summary>
        /// The group aggregation exclusion
        /// </summary>
        protected Boolean m_GroupAggregationExclusion;

        /// <summary>
        /// Pulses this instance.
        /// </summary>
        [DeviceAction("Pulse")]
        public abstract void Pulse();

        /// <summary>
        /// Sends the order.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public abstract void SendOrder(bool value);

        /// <summary>
        /// Gets or sets the timerstate.
        /// </summary>
        /// <value>
        /// The timerstate.
        /// </value>
        public virtual TimerState Timerstate
        {
            get
            {
                // return current Timer state
                return this.m_TimerState;
            }
            set
            {
                // Timerstate, TimerStateTarget and TimerStateUpdate all share one field. Only
                // TimerStateUpdate publishes to the property set.
                this.m_TimerState = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the timer.
        /// </summary>
        /// <value>
        /// The state of the timer.
        /// </value>
        public virtual TimerState TimerStateTarget
        {
            get
            {
                // return current Timer state
                return this.m_TimerState;
            }
            set
            {
                this.m_TimerState = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the timer update.
        /// </summary>
        /// <value>
        /// The state of the timer update.
        /// </value>
        public TimerState TimerStateUpdate
        {
            get
            {
                return this.m_TimerState;
            }
            set
            {
                // Only a changed state is published under "TimerState", the same key registered in
                // InitializeDeviceProperties.
                if (this.m_TimerState != value)
                {
                    this.m_TimerState = value;
                    m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(System.DateTime.Now + " ####BinaryLight Timer Event " +
                          this.FriendlyName + " URN : " + this.Urn + " " + m_TimerState);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the timer configuration.
        /// </summary>
        /// <value>
        /// The timer configuration.
        /// </value>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return this.m_TimerConfiguration;

            }
            set
            {
                // Comparison is by reference, so assigning an equal but separate configuration
                // object still stops the running timer. Reassigning the same instance does not.
                if (!ReferenceEquals(m_TimerConfiguration, value))
                {
                    m_TimerConfiguration = value;
                    // stop current timer
                    StopTimer();
                }
            }
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="APulseButton" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected APulseButton(int deviceID, String urn, String friendlyName)
            : base(deviceID, urn, friendlyName)
        {
            // The configuration is never null after construction, and Guid.Empty marks "no timer
            // pending" for StopTimer.
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="APulseButton" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected APulseButton(int deviceID, String friendlyName)
            : base(deviceID, friendlyName)
        {
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }
        #endregion Constructors

        #region ABasicDevice members
        #region Commands

        /// <summary>
        /// Tests the device.
        /// </summary>
        public override void TestDevice()
        {
            // This is queued on the thread pool so that a slow Pulse in a subclass does not block
            // the caller.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// Tests the device thread.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void TestDeviceThread(object param)
        {
            Pulse();
        }
        #endregion Commands
        #endregion ABasicDevice members

        /// <summary>
        /// Stops the timer.
        /// </summary>
        protected void StopTimer()
        {
            // still running
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                // Only a pending end-of-timer message is cancelled. Calling StopTimer when idle
                // raises no event.
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }
            // Clearing the Guid makes a second StopTimer call a no-op instead of cancelling the
            // same message twice.
            m_EndOfTimerMessageGuid = Guid.Empty;

        }

        #region ITimed members
        /// <summary>
        /// Gets the state of the timer.
        /// </summary>
        /// <returns></returns>
        public virtual TimerState GetTimerState()
        {
            return this.m_TimerState;
        }

        /// <summary>
        /// Sets the state of the timer.
        /// </summary>
        /// <param name="newState">[TimerState newState] The new state.</param>
        [DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            this.TimerStateTarget = newState;
        }

        /// <summary>
        /// Sets the timer configuration.
        /// </summary>
        /// <param name="newTimerConfiguration">[TimerConfigurationData newTimerConfiguration] The new timer configuration.</param>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
           TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>
        /// Sets the timer configuration.
        /// </summary>
        /// <param name="timerDuration">Duration of the timer.</param>
        /// <param name="timerMode">The timer mode.</param>
        [DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            // Each call creates a new object, so the reference check in TimerConfiguration always
            // passes and any running timer is stopped.
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>
        /// Gets the timer configuration.
        /// </summary>
        /// <returns></returns>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return this.m_TimerConfiguration;
        }
        #endregion ITimed members

        /// <summary>
        /// Initializes the device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Only the timer state is published. The configuration and the pending message Guid
            // are not part of the property set.
            m_Properties = new DeviceProperties(m_Urn, BasicType.PulseButton, new Dictionary<string, Object>() { { "TimerState", m_TimerState } },
            new Dictionary<string, String>());
        }
    }
}
