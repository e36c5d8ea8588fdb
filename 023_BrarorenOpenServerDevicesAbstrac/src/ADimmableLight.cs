/*
 * Models a dimmable light with a power flag, a load level from 0 to 100, a step size and an
 * optional timer. Commands go through the virtual target setters, which here only store values
 * (clamping the level). LoadLevelUpdate and PowerstateUpdate are the paths that publish changes to
 * the property store and fire SwitchPowerStatusChange. Turning power off through PowerstateUpdate
 * also zeroes the load level in the same update, and a load-level update of zero or less is routed
 * into that power-off path. The step size comes from a DeltaStep parameter in the device XML,
 * falling back to 20.
 */
#region

using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

#endregion

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ADimmableLight : ABasicDevice, IDimmableLight, ISwitchPowerService
    {
        protected bool m_Powerstate;

        protected int m_LoadLevel;

        /// <summary>
        /// Step size used by StepUp and StepDown when no DeltaStep parameter is read.
        /// </summary>
        protected int m_StepDelta = 20;

        protected TimerState m_TimerState;

        protected TimerConfigurationData m_TimerConfiguration;

        protected Guid m_EndOfTimerMessageGuid;

        protected bool m_GroupAggregationExclusion;

        public virtual int LoadLevel
        {
            get { return m_LoadLevel; }
            set
            {
                // Out-of-range values are clamped rather than rejected: 130 becomes 100 and -5
                // becomes 0. Nothing is published. LoadLevelTarget applies the same clamp to the
                // same field.
                if (value < 0)
                    value = 0;
                else if (value > 100)
                    value = 100;

                m_LoadLevel = value;
            }
        }

        public virtual int LoadLevelTarget
        {
            get { return m_LoadLevel; }
            set
            {
                if (value < 0)
                    value = 0;
                else if (value > 100)
                    value = 100;

                m_LoadLevel = value;
            }
        }

        public int LoadLevelUpdate
        {
            get { return m_LoadLevel; }
            set
            {
                // Only a change is handled. A value of 1 to 100 is stored and published without
                // touching the power state. A value above 100 is dropped with no clamping, so 150
                // leaves the old level. A value of 0 or less is passed on as PowerstateUpdate =
                // false, which zeroes the level there.
                if (m_LoadLevel != value)
                {
                    if (value > 0)
                    {
                        if (value >= 0 && value <= 100)
                        {
                            m_LoadLevel = value;

                            m_Properties.ModifyPropertyValue(LOADLEVEL, m_LoadLevel);

                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " ####DimmableLight LoadLevel Event " + FriendlyName + " URN : " + Urn + " " + m_LoadLevel);
                            }
                        }
                    }
                    else
                        PowerstateUpdate = false;
                }
            }
        }

        public virtual int StepDelta
        {
            get { return m_StepDelta; }
            set
            {
                // Values outside 0 to 100 are ignored and the previous step is kept; for example,
                // 150 leaves 20 in place.
                if (value >= 0 && value <= 100)
                    m_StepDelta = value;
            }
        }

        public virtual bool Powerstate
        {
            get { return m_Powerstate; }
            set { m_Powerstate = value; }
        }

        /// <summary>
        /// Shares m_Powerstate with Powerstate and PowerstateUpdate. This setter stores the flag
        /// without firing the event or writing the property store.
        /// </summary>
        public virtual bool PowerStateTarget
        {
            get { return m_Powerstate; }
            set { m_Powerstate = value; }
        }

        public bool PowerstateUpdate
        {
            get { return m_Powerstate; }
            set
            {
                // Assigning the value already held does nothing, so no event or property write is
                // repeated.
                if (m_Powerstate != value)
                {
                    var pDict = new Dictionary<string, object>();
                    m_Powerstate = value;

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####DimmableLight PowerState Event " + FriendlyName + " URN : " + Urn + " " + m_Powerstate);
                    }

                    pDict.Add("PowerState", m_Powerstate);

                    FireSwitchPowerStatusEvent(m_Powerstate);

                    // A running timer is ended in two cases: TimerON mode with power going off, or
                    // TimerOFF mode with power going on. Example: a timer running in TimerON mode
                    // when power switches off sets Timerstate to TimerNotRunning, cancels the
                    // pending message, and adds TimerState to the dictionary.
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

                    // Switching off also forces the load level to 0 in the same dictionary, so one
                    // ModifyPropertyValues call carries PowerState, LoadLevel and possibly
                    // TimerState. Switching on leaves the load level as it is.
                    if (!m_Powerstate)
                    {
                        m_LoadLevel = 0;
                        pDict.Add(LOADLEVEL, 0);
                    }

                    m_Properties.ModifyPropertyValues(pDict);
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
                // The comparison is by reference. The same instance does nothing, while a new
                // object with equal values still replaces the configuration and stops the timer.
                if (!ReferenceEquals(m_TimerConfiguration, value))
                {
                    m_TimerConfiguration = value;
                    this.StopTimer();
                }
            }
        }

        protected ADimmableLight(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) : base(deviceID, urn, friendlyName)
        {
            ReadStepDeltaValue(xmlDoc);
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        protected ADimmableLight(int deviceID, string friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
            ReadStepDeltaValue(xmlDoc);
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        public override void TestDevice()
        {
            // Runs the test on a thread-pool thread, so the caller is not held for the five-second
            // wait.
            System.Threading.ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// The last DeltaStep parameter with non-empty Value text wins and is parsed as an Int32.
        /// It is written straight to the field, so the 0 to 100 check of StepDelta does not apply;
        /// "150" is stored as 150. With no Parameter elements the step is 20; with Parameters but
        /// no match, the initializer's 20 stays. Any exception, such as a matching parameter
        /// without a Value child or non-numeric text, is logged and resets the step to 20,
        /// discarding an earlier read.
        /// </summary>
        protected void ReadStepDeltaValue(XmlDocument xmlDoc)
        {
            try
            {
                var parameters = xmlDoc.GetElementsByTagName("Parameter");

                if (parameters != null && parameters.Count > 0)
                {
                    foreach (XmlNode parameter in parameters)
                        if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == "DeltaStep" && !string.IsNullOrEmpty(parameter["Value"].InnerText))
                        {
                            m_StepDelta = Int32.Parse(parameter["Value"].InnerText);
                        }
                }
                else
                    m_StepDelta = 20;
            }
            catch (Exception ex)
            {
                logger.Error("ADimmableLight ReadStepDeltaValue", ex);
                m_StepDelta = 20;
            }
        }

        private void TestDeviceThread(object param)
        {
            // Sets full brightness through SetLoadLevelTarget, waits five seconds, then switches
            // off through SetTarget, so derived overrides are used.
            this.SetLoadLevelTarget(100);
            System.Threading.Thread.Sleep(5000);
            this.SetTarget(false);
        }

        protected void StopTimer()
        {
            // A cancel is fired only while a message is pending. Resetting to Guid.Empty
            // afterwards makes a second call fire nothing.
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        public event Action<bool> SwitchPowerStatusChange;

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
            // The new target is the inverse of the stored flag. The load level is not changed
            // here.
            PowerStateTarget = !m_Powerstate;
        }

        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Subscribers are called only when at least one is attached; with none, the call does
            // nothing.
            if (SwitchPowerStatusChange != null)
                SwitchPowerStatusChange(status);
        }

        public virtual int GetLoadLevelTarget()
        {
            return m_LoadLevel;
        }

        [Attributes.DeviceAction("SetLoadLevelTarget")]
        public virtual void SetLoadLevelTarget(int loadLevelTarget)
        {
            // Goes through LoadLevelTarget, so the 0 to 100 clamp applies to commanded levels.
            LoadLevelTarget = loadLevelTarget;
        }

        public virtual int GetLoadLevelStatus()
        {
            return m_LoadLevel;
        }

        [Attributes.DeviceAction("StepUp")]
        public virtual void StepUp()
        {
            // Reads and then writes LoadLevelTarget, so the clamp bounds the result: level 90 with
            // step 20 gives 110, stored as 100. The power flag is not touched.
            this.LoadLevelTarget += this.StepDelta;
        }

        [Attributes.DeviceAction("StepDown")]
        public virtual void StepDown()
        {
            // Level 10 with step 20 gives -10, which the LoadLevelTarget clamp stores as 0. The
            // power flag stays as it was.
            this.LoadLevelTarget -= this.StepDelta;
        }

        [Attributes.DeviceAction("SetStepDelta")]
        public virtual void SetStepDelta(int stepDelta)
        {
            // Goes through StepDelta, so a value outside 0 to 100 is ignored.
            this.StepDelta = stepDelta;
        }

        public virtual int GetStepDelta()
        {
            return this.StepDelta;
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
            // This overload always builds a new configuration object, so each call stops any
            // pending timer through the reference check in TimerConfiguration.
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return m_TimerConfiguration;
        }

        /// <summary>
        /// Seeds the store with the current fields under the same keys that the update setters
        /// later modify.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            var pDict = new Dictionary<string, object>();
            pDict.Add("PowerState", m_Powerstate);
            pDict.Add(LOADLEVEL, m_LoadLevel);
            pDict.Add("TimerState", m_TimerState);

            m_Properties = new DeviceProperties(m_Urn, Braroren.Open.Common.Enumerations.BasicType.DimmableLight, pDict, new Dictionary<string, string>());
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
