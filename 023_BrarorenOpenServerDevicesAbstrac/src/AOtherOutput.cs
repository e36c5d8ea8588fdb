namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using log4net;
    using Open.Common.Enumerations;
    using Open.Server.Devices;
    using Open.Server.Devices.AbstractDevices.ADataContract;
    using Open.Server.Devices.AbstractDevices.ADevices;
    using Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using ADevicesAttributes = Open.Server.Devices.AbstractDevices.ADevices.Attributes;

    /// <summary>
    /// Base class for all other outputs.
    /// </summary>
    /// <seealso cref="Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IOtherOutput"/>
    public abstract class AOtherOutput : ABasicDevice, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IOtherOutput
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// The power state
        /// </summary>
        protected bool m_Powerstate;

        /// <summary>
        /// The timer state
        /// </summary>
        protected TimerState m_TimerState;

        /// <summary>
        /// The timer configuration
        /// </summary>
        protected TimerConfigurationData m_TimerConfiguration;

        /// <summary>
        /// The end of timer message guid
        /// </summary>
        protected Guid m_EndOfTimerMessageGuid;

        /// <summary>
        /// Initializes a new instance of the <see cref="AOtherOutput" /> class.
        /// </summary>
        /// <param name="deviceID">The device identifier.</param>
        /// <param name="urn">The URN.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected AOtherOutput(int deviceID, string urn, string friendlyName)
            : base(deviceID, urn, friendlyName)
        {
            // The timer configuration starts as a fresh default object rather than null, so
            // TimerConfiguration.TimerMode can be read in PowerStateUpdate before any
            // configuration is set.
            m_TimerConfiguration = new TimerConfigurationData();
            // Guid.Empty marks "no end-of-timer message pending"; StopTimer only fires a cancel
            // event when the guid differs from it.
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AOtherOutput" /> class.
        /// </summary>
        /// <param name="deviceID">The device identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected AOtherOutput(int deviceID, string friendlyName)
            : base(deviceID, friendlyName)
        {
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// Update PowerState
        /// </summary>
        /// <value><c>true</c> if [power state]; otherwise, <c>false</c>.</value>
        public virtual bool Powerstate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                // Plain setter: it stores the value without touching properties, events or the
                // timer. Use PowerStateUpdate when the change must be published.
                m_Powerstate = value;
            }
        }

        /// <summary>
        /// Set PowerState
        /// </summary>
        /// <value><c>true</c> if [power state target]; otherwise, <c>false</c>.</value>
        /// <remarks>MUST set the target in the action.</remarks>
        public virtual bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                // Stores the requested state directly into m_Powerstate, so the reported state
                // equals the target until a feedback update arrives. Overrides are expected to
                // send the command to the device.
                m_Powerstate = value;
            }
        }

        /// <summary>
        /// Do update properties, log events.
        /// </summary>
        /// <value><c>true</c> if [power state update]; otherwise, <c>false</c>.</value>
        public bool PowerStateUpdate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                // Only a real change is processed, so repeated feedback with the same state raises
                // no event, no property write and no log line.
                if (m_Powerstate != value)
                {
                    Dictionary<string, object> notifyValues = new Dictionary<string, object>();
                    // The field is assigned before the event fires, so handlers that read
                    // Powerstate or GetStatus see the new value.
                    m_Powerstate = value;
                    notifyValues.Add("PowerState", m_Powerstate);

                    FireSwitchPowerStatusEvent(m_Powerstate);

                    // Timer handling only applies while a timer is running; a deactive timer is
                    // left untouched by power changes.
                    if (Timerstate == TimerState.TimerIsRunning)
                    {
                        // In PULSE mode the output is on for the timer duration; switching off
                        // early ends the pulse, so the timer is stopped and reported as DEACTIVE.
                        if (TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            if (!m_Powerstate)
                            {
                                Timerstate = TimerState.TimerNotRunning;
                                StopTimer();
                                notifyValues.Add("TimerState", TimerState.TimerNotRunning);
                            }
                        }

                        // In DELAYLOOP mode the timer runs while the output is off; switching on
                        // ends the delay, so the timer is stopped the same way.
                        if (TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            if (m_Powerstate)
                            {
                                Timerstate = TimerState.TimerNotRunning;
                                StopTimer();
                                notifyValues.Add("TimerState", TimerState.TimerNotRunning);
                            }
                        }
                    }

                    // Power state and any timer state change go out in one batch, so observers
                    // never see the new power state with a stale timer state.
                    this.m_Properties.ModifyPropertyValues(notifyValues);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####OtherOutput Event " + this.FriendlyName + " URN : " + this.Urn + " " + m_Powerstate);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the timer.
        /// </summary>
        /// <value>The state of the timer.</value>
        public virtual TimerState Timerstate
        {
            get
            {
                return this.m_TimerState;
            }

            set
            {
                this.m_TimerState = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the timer target.
        /// </summary>
        /// <value>The state of the timer target.</value>
        public virtual TimerState TimerStateTarget
        {
            get
            {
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
        /// <value>The state of the timer update.</value>
        public TimerState TimerStateUpdate
        {
            get
            {
                return m_TimerState;
            }

            set
            {
                // Same change guard as PowerStateUpdate: an unchanged timer state causes no
                // property write and no log.
                if (this.m_TimerState != value)
                {
                    this.m_TimerState = value;

                    this.m_Properties.ModifyPropertyValue("TimerState", this.m_TimerState);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####OtherOutput Timer Event " + this.FriendlyName + " URN : " + this.Urn + " " + this.m_TimerState);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the timer configuration.
        /// </summary>
        /// <value>The timer configuration.</value>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }

            set
            {
                // Any new configuration object cancels a pending end-of-timer message, so a
                // running timer never finishes under an old duration or mode. The comparison is by
                // reference unless TimerConfigurationData overloads the operator.
                if (m_TimerConfiguration != value)
                {
                    m_TimerConfiguration = value;

                    StopTimer();
                }
            }
        }

        /// <summary>
        /// Tests the device: switches it on, then off after five seconds.
        /// </summary>
        public override void TestDevice()
        {
            // The test runs on a thread pool thread because it sleeps five seconds; calling it
            // must not block the caller.
            System.Threading.ThreadPool.QueueUserWorkItem(this.TestDeviceThread);
        }

        /// <summary>
        /// Tests the device thread.
        /// </summary>
        /// <param name="param">The param.</param>
        private void TestDeviceThread(object param)
        {
            this.SetTarget(true);
            System.Threading.Thread.Sleep(5000);
            this.SetTarget(false);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        protected void StopTimer()
        {
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }

            // Reset even when no message was pending, so the guid is always Guid.Empty after
            // StopTimer returns.
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        #region ISwitchPowerService

        /// <summary>
        /// Occurs when [switch power status change].
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>
        /// <see cref="ISwitchPowerService.GetTarget"/>
        /// </summary>
        public virtual bool GetTarget()
        {
            return this.m_Powerstate;
        }

        /// <summary>
        /// <see cref="ISwitchPowerService.SetTarget"/>
        /// </summary>
        [ADevicesAttributes.DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            this.PowerStateTarget = target;
        }

        /// <summary>
        /// <see cref="ISwitchPowerService.GetStatus"></see>
        /// </summary>
        public virtual bool GetStatus()
        {
            return this.m_Powerstate;
        }

        /// <summary>
        /// Issue a Toggle command to the device (from off to on, or on to off). This method implements
        /// <see cref="ISwitchPowerService.Toggle"></see>
        /// </summary>
        [ADevicesAttributes.DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            // Toggle inverts the current state, not a pending target, because both share
            // m_Powerstate.
            this.PowerStateTarget = !this.m_Powerstate;
        }

        /// <summary>
        /// Fires the SwitchPowerStatusChangeEvent.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // The null check avoids a NullReferenceException when no handler is subscribed.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }
        #endregion

        #region ITimerService

        /// <summary>
        /// <see cref="ITimerService.GetTimerState"/>
        /// </summary>
        public virtual TimerState GetTimerState()
        {
            return this.m_TimerState;
        }

        /// <summary>
        /// <see cref="ITimerService.SetTimerState"/>
        /// </summary>
        [ADevicesAttributes.DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            this.TimerStateTarget = newState;
        }

        /// <summary>
        /// <see cref="ITimerService.SetTimerConfiguration(TimerConfigurationData)"/>
        /// </summary>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            this.TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>
        /// <see cref="ITimerService.SetTimerConfiguration(TimeSpan, TimerMode)"/>
        /// </summary>
        [ADevicesAttributes.DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            this.SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>
        /// <see cref="ITimerService.GetTimerConfiguration"/>
        /// </summary>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return this.m_TimerConfiguration;
        }

        #endregion

        /// <summary>
        /// <see cref="ABasicDevice.InitializeDeviceProperties" />.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Property keys must match the names used by later ModifyPropertyValue calls
            // ("PowerState", "TimerState") or updates will not map onto these entries.
            Dictionary<string, object> givenProperties = new Dictionary<string, object>()
            {
                {"PowerState", this.m_Powerstate},
                {"TimerState", this.m_TimerState},
            };

            this.m_Properties = new Open.Server.Devices.AbstractDevices.ADataContract.DeviceProperties(this.m_Urn, BasicType.OtherOutput, givenProperties, new Dictionary<string, string>());
        }
    }
}
