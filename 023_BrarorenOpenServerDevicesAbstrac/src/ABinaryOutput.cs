/*
 * Models an on/off output device with an optional timer. Several properties and methods read and
 * write one shared power flag. Commands such as SetTarget and Toggle go through the virtual
 * PowerStateTarget setter, which here only stores the flag. PowerStateUpdate is the path that
 * publishes a change: it fires SwitchPowerStatusChange, may end a running timer, and pushes the
 * new values into the property store that InitializeDeviceProperties builds. Replacing the timer
 * configuration or ending the timer calls StopTimer, which cancels the pending end-of-timer
 * message if one is held.
 */
#region

using System;
using System.Collections.Generic;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

#endregion

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ABinaryOutput : ABasicDevice, IBinaryOutput
    {
        protected bool m_Powerstate;

        protected Braroren.Open.Common.Enumerations.TimerState m_TimerState;

        protected TimerConfigurationData m_TimerConfiguration;

        /// <summary>
        /// Identifier of the pending end-of-timer message. Guid.Empty means none is pending, and
        /// StopTimer always resets it to that value.
        /// </summary>
        protected Guid m_EndOfTimerMessageGuid;

        public virtual bool Powerstate
        {
            get { return m_Powerstate; }
            set { m_Powerstate = value; }
        }

        /// <summary>
        /// Shares m_Powerstate with Powerstate and PowerStateUpdate. This setter stores the flag
        /// without firing SwitchPowerStatusChange or touching the property store, so only
        /// PowerStateUpdate publishes a change.
        /// </summary>
        public virtual bool PowerStateTarget
        {
            get { return m_Powerstate; }
            set { m_Powerstate = value; }
        }

        public bool PowerStateUpdate
        {
            get { return m_Powerstate; }
            set
            {
                // Assigning the value already held does nothing, so the event and the property
                // write are not repeated for an unchanged state.
                if (m_Powerstate != value)
                {
                    var pDict = new Dictionary<string, object>();
                    m_Powerstate = value;
                    pDict.Add("PowerState", m_Powerstate);

                    FireSwitchPowerStatusEvent(m_Powerstate);

                    // A running timer is ended in two cases: it is in TimerON mode and power goes
                    // off, or it is in TimerOFF mode and power goes on. Example: a timer running
                    // in TimerON mode when power changes from true to false sets Timerstate to
                    // TimerNotRunning, cancels the pending message, and adds TimerState beside
                    // PowerState in the same dictionary.
                    if (this.Timerstate == Common.Enumerations.TimerState.TimerIsRunning)
                    {
                        if (TimerConfiguration.TimerMode == Common.Enumerations.TimerMode.TimerON && !m_Powerstate)
                        {
                            //Stop Timer
                            this.Timerstate = Common.Enumerations.TimerState.TimerNotRunning;
                            this.StopTimer();
                            pDict.Add("TimerState", Common.Enumerations.TimerState.TimerNotRunning);
                        }
                        if (TimerConfiguration.TimerMode == Common.Enumerations.TimerMode.TimerOFF && m_Powerstate)
                        {
                            //Stop Timer
                            this.Timerstate = Common.Enumerations.TimerState.TimerNotRunning;
                            this.StopTimer();
                            pDict.Add("TimerState", Common.Enumerations.TimerState.TimerNotRunning);
                        }
                    }
                    // All changed values go to the property store in one call, so a PowerState
                    // change and a TimerState reset are written together.
                    m_Properties.ModifyPropertyValues(pDict);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####BinaryOutput Event " + FriendlyName + " URN : " + Urn + " " + m_Powerstate);
                    }
                }
            }
        }

        public virtual TimerState Timerstate
        {
            get { return m_TimerState; }
            set { m_TimerState = value; }
        }

        public virtual TimerState TimerStateTarget
        {
            get { return m_TimerState; }
            set { m_TimerState = value; }
        }

        public virtual TimerConfigurationData TimerConfiguration
        {
            get { return m_TimerConfiguration; }
            set
            {
                // The comparison is by reference. Passing the same instance again does nothing,
                // while a new object with equal values still replaces the configuration and stops
                // the timer.
                if (!ReferenceEquals(m_TimerConfiguration, value))
                {
                    m_TimerConfiguration = value;
                    this.StopTimer();
                }
            }
        }

        protected ABinaryOutput(int deviceID, string urn, string friendlyName) : base(deviceID, urn, friendlyName)
        {
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        protected ABinaryOutput(int deviceID, string friendlyName) : base(deviceID, friendlyName)
        {
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        protected override void InitializeDeviceProperties()
        {
            var pDict = new Dictionary<string, object>();
            pDict.Add("PowerState", m_Powerstate);
            pDict.Add("TimerState", m_TimerState);

            m_Properties = new DeviceProperties(m_Urn, Common.Enumerations.BasicType.BinaryOutput, pDict, new Dictionary<string, string>());
        }

        public event Action<bool> SwitchPowerStatusChange;

        public override void TestDevice()
        {
            // Runs the test on a thread-pool thread, so the caller is not held for the five-second
            // wait.
            System.Threading.ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        private void TestDeviceThread(object param)
        {
            // Switches on, waits five seconds, then switches off. Both steps go through SetTarget,
            // so a derived override of PowerStateTarget is used.
            this.SetTarget(true);
            System.Threading.Thread.Sleep(5000);
            this.SetTarget(false);
        }

        protected void StopTimer()
        {
            // A cancel is fired only while a message is pending. Resetting the identifier to
            // Guid.Empty afterwards makes a second call fire nothing.
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        public virtual bool GetTarget()
        {
            return m_Powerstate;
        }

        [Attributes.DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            PowerStateTarget = target;
        }

        public virtual bool GetStatus()
        {
            return m_Powerstate;
        }

        [Attributes.DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            // The new target is the inverse of the stored flag, so with the storing setter shown
            // here two calls return to the original state.
            PowerStateTarget = !m_Powerstate;
        }

        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Subscribers are called only when at least one is attached; with none, the call does
            // nothing.
            if (SwitchPowerStatusChange != null)
                SwitchPowerStatusChange(status);
        }

        public virtual TimerState GetTimerState()
        {
            return m_TimerState;
        }

        [Attributes.DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            this.TimerStateTarget = newState;
        }

        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            this.TimerConfiguration = newTimerConfiguration;
        }

        [Attributes.DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, Braroren.Open.Common.Enumerations.TimerMode timerMode)
        {
            // This overload always builds a new configuration object, so the reference check in
            // TimerConfiguration makes every call stop any pending timer.
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return m_TimerConfiguration;
        }

        /// <summary>
        /// One logger, under the device engine's logger name, shared by all instances.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
