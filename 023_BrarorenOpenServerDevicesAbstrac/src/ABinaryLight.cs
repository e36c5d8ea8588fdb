/*
 * An abstract on/off light that also keeps a timer state and a timer configuration, with the
 * device actions that drive them. The plain and Target setters only store fields, and subclasses
 * may override them. PowerStateUpdate is the path for reported state changes. It fires
 * SwitchPowerStatusChange, ends a running timer whose mode conflicts with the new state, and sends
 * the changed values to m_Properties in one batch. Any scheduled end-of-timer message is tracked
 * in m_EndOfTimerMessageGuid and cancelled through StopTimer, both when the power state conflicts
 * with the timer and when the configuration is replaced.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>Class for Binary light</summary>
    public abstract class ABinaryLight : ABasicDevice, IBinaryLight, ISwitchPowerService, ITimerService
    {
        #region Constants

        /// <summary>ABinaryLight Logger</summary>
        #pragma warning disable 414
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        #pragma warning restore 414

        #endregion Constants

        #region Attributs

        /// <summary>Binary light power state</summary>
        protected bool m_Powerstate;
        /// <summary>Timer state</summary>
        protected TimerState m_TimerState;
        /// <summary>Timer configuration</summary>
        protected TimerConfigurationData m_TimerConfiguration;

        /// <summary>Timer guid</summary>
        protected Guid m_EndOfTimerMessageGuid;

        /// <summary>Timer exclusion for group</summary>
        protected bool m_GroupAggregationExclusion;

        #endregion Attributs

        /// <summary> ABinaryLight Constructor</summary>
        protected ABinaryLight(int deviceID, string urn, string friendlyName)
            : base(deviceID, urn, friendlyName)
        {
            // Starts with a default configuration, so PowerStateUpdate can read
            // TimerConfiguration.TimerMode before SetTimerConfiguration is ever called.
            m_TimerConfiguration = new TimerConfigurationData();
            // Guid.Empty means no end-of-timer message is scheduled; StopTimer relies on this to
            // decide whether a cancel event is needed.
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary> ABinaryLight Constructor</summary>
        protected ABinaryLight(int deviceID, string friendlyName)
            : base(deviceID, friendlyName)
        {
            // Same initial timer state as the other constructor, so both construction paths leave
            // the device in the same state.
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        #region Properties

        /// <summary>Gets or sets power state</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool Powerstate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                m_Powerstate = value;
            }
        }

        /// <summary>Gets or sets power state target</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                // Writes the field directly, with no property update and no event; those come only
                // from PowerStateUpdate.
                m_Powerstate = value;
            }
        }
        /// <summary>Update binary power state</summary>
        /// <remarks>For Gateway</remarks>
        public bool PowerStateUpdate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                // Only a real change does anything, so a repeated report of the same state fires
                // no event and updates no property.
                if (m_Powerstate != value)
                {
                    // Collects every changed value so that a single ModifyPropertyValues call can
                    // publish them together.
                    Dictionary<string, object> values = new Dictionary<string, object>();

                    m_Powerstate = value;

                    // The event fires before the timer check and before the property update, so
                    // handlers see the new m_Powerstate while m_Properties still holds the old
                    // value.
                    FireSwitchPowerStatusEvent(m_Powerstate);

                    values.Add("PowerState", m_Powerstate);

                    // Manage timer
                    if (Timerstate == TimerState.TimerIsRunning)
                    {
                        // A TimerON timer ends when the light goes off. For example, with TimerON
                        // running, a report of false sets Timerstate to TimerNotRunning, cancels
                        // the scheduled message and adds TimerState to the batch.
                        if (TimerConfiguration.TimerMode == TimerMode.TimerON && !m_Powerstate)
                        {
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
                            // The mode is either TimerON or TimerOFF, so at most one branch adds
                            // TimerState, and Dictionary.Add never meets a duplicate key.
                            values.Add("TimerState", Timerstate);
                        }

                        // A TimerOFF timer ends when the light is reported on.
                        if (TimerConfiguration.TimerMode == TimerMode.TimerOFF && m_Powerstate)
                        {
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
                            values.Add("TimerState", Timerstate);
                        }
                    }

                    // Publishes PowerState, plus TimerState when a branch above stopped the timer.
                    m_Properties.ModifyPropertyValues(values);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####BinaryLight Event " + FriendlyName + " URN : " + Urn + " " + m_Powerstate);
                    }
                }
            }
        }

        /// <summary>Gets or sets timer state</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual TimerState Timerstate
        {
            get
            {
                return m_TimerState;
            }

            set
            {
                m_TimerState = value;
            }
        }

        /// <summary>Gets or sets timer state target</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }

            set
            {
                m_TimerState = value;
            }
        }

        /// <summary>Gets or sets timer configuration</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }

            set
            {
                // Assigning the same configuration does nothing. A different one cancels any
                // scheduled end-of-timer message but leaves m_TimerState as it was.
                if (m_TimerConfiguration != value)
                {
                    m_TimerConfiguration = value;
                    StopTimer();
                }
            }
        }

        #endregion Properties

        /// <summary>Initialize device properties</summary>
        protected override void InitializeDeviceProperties()
        {
            // Load default properties
            m_Properties = new DeviceProperties(m_Urn,
                                                BasicType.BinaryLight,
                                                new System.Collections.Generic.Dictionary<string, object>() 
                                                                { 
                                                                     { "PowerState", m_Powerstate },
                                                                     { "TimerState", m_TimerState }
                                                                },
                                                new System.Collections.Generic.Dictionary<string, string>());
        }

        #region Methods

        /// <summary>Power switch event</summary>
        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>Test device</summary>
        public override void TestDevice()
        {
            // Runs on a thread-pool thread, so TestDevice returns at once and the five-second
            // pause does not block the caller.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>Test Lighting</summary>
        private void TestDeviceThread(object param)
        {
            // Goes through the virtual SetTarget, so any override that drives the hardware takes
            // part in the test: on, wait 5000 ms, then off.
            SetTarget(true);
            Thread.Sleep(5000);
            SetTarget(false);
        }

        /// <summary>Stop scheduled timer event</summary>
        protected void StopTimer()
        {
            // A cancel event is raised only when a message is actually scheduled.
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }

            // Cleared in every case, so calling StopTimer a second time raises no further cancel
            // event.
            m_EndOfTimerMessageGuid = Guid.Empty;
        }
        #endregion Methods
        
        #region ISwitchPower

        /// <summary>Get Target power state</summary>
        /// <returns>True if power state is on and false otherwise</returns>
        public virtual bool GetTarget()
        {
            return m_Powerstate;
        }

        /// <summary>Set Target power state</summary>
        /// <param name="target">Target power state</param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            PowerStateTarget = target;
        }

        /// <summary>Get power state</summary>
        /// <returns>True if power state is on and false otherwise</returns>
        public virtual bool GetStatus()
        {
            return m_Powerstate;
        }

        /// <summary>Toggle power state</summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            // Reads the current state. For example, with m_Powerstate true, the target becomes
            // false.
            PowerStateTarget = !m_Powerstate;
        }

        /// <summary>Fire SwitchPowerStatus Event</summary>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            if (SwitchPowerStatusChange != null)
            {
                // Runs only when at least one handler is subscribed; with no subscribers the
                // change passes silently.
                SwitchPowerStatusChange(status);
            }
        }

        #endregion ISwitchPower

        #region ITimer

        /// <summary>Get timer state</summary>
        public virtual TimerState GetTimerState()
        {
            return m_TimerState;
        }

        /// <summary>Set timer state</summary>
        [DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            // In this class the setter only stores the new state and schedules nothing itself.
            TimerStateTarget = newState;
        }

        /// <summary>Set timer configuration</summary>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            // Goes through the TimerConfiguration setter, so a configuration that differs from the
            // stored one cancels any scheduled end-of-timer message.
            TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>Set timer configuration</summary>
        [DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            // Builds the configuration from the duration and mode, then passes it to the virtual
            // overload so that any override also handles device-action calls.
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>Get timer configuration</summary>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return m_TimerConfiguration;
        }
       
        #endregion ITimer
    }
}
