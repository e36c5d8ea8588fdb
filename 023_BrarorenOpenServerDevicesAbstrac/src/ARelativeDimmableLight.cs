using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System.Xml;
using System.Threading;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract device RelativeDimmableLight
    /// </summary>
    public abstract class ARelativeDimmableLight : ABasicDevice, IRelativeDimmableLight
	{
        private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #region Member variables

        /// <summary>
        /// Powerstate of the device
        /// </summary>
        protected bool m_Powerstate;

        /// <summary>
        /// Dimming step of the device
        /// </summary>
        protected DimmingStep m_DimmingStep;

        /// <summary>
        /// Level percentage of the device
        /// </summary>
        protected int m_LoadLevel;

        /// <summary>
        /// State of the timer
        /// </summary>
        protected TimerState m_TimerState;

        /// <summary>
        /// Configuration of the timer
        /// </summary>
        protected TimerConfigurationData m_TimerConfiguration;

        /// <summary>
        /// GUID of the end of timer scheduler's message
        /// </summary>
        protected Guid m_EndOfTimerMessageGuid;

        /// <summary>
        /// Flag to exclude the device from group aggregation. When set to true, the device is excluded from 
        /// the "device on" indication generation for the group to which it belongs.
        /// Default is false.
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        #endregion Member variables

        #region protected Constructors
        /// <summary>
        /// Constructor of the RelativeDimmableLight 
        /// </summary>
        /// <param name="deviceID"><see cref="DeviceId"/></param>
        /// <param name="urn"><see cref="Urn"/></param>
        /// <param name="friendlyName"><see cref="FriendlyName"/></param>
        /// <param name="xmlDoc">XmlDoc of the Device</param>
        protected ARelativeDimmableLight(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // The dimming step is read before the timer fields are set; a missing or bad parameter
            // falls back to the 20 step default.
            this.ReadDimmingStepValue(xmlDoc);
            this.m_TimerConfiguration = new TimerConfigurationData();
            // An empty GUID marks that no end of timer message is pending, which StopTimer relies
            // on.
            this.m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// Constructor of the RelativeDimmableLight 
        /// </summary>
        /// <param name="deviceID">ID of the device</param>
        /// <param name="friendlyName">FriendlyName of the device</param>
        /// <param name="xmlDoc">XmlDoc of the Device</param>
        protected ARelativeDimmableLight(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            this.ReadDimmingStepValue(xmlDoc);
            this.m_TimerConfiguration = new TimerConfigurationData();
            this.m_EndOfTimerMessageGuid = Guid.Empty;
        }

        #endregion Constructor

        #region Interface implementation
        /// <summary>
        /// Test the device
        /// <!-- Avoid Thread starvation by using an existing one
        /// IN:	-none-
        /// OUT:	-none-
        /// MODIFIED:	-none-
        /// -->
        /// </summary>
        public override void TestDevice()
        {
            // Runs the on/off sequence on a pool thread so the caller does not wait the five
            // seconds.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);

        }

        /// <summary>
        /// Read the DimmingStep value
        /// </summary>
        /// <param name="xmlDoc">XmlDoc of the device</param>
        protected void ReadDimmingStepValue(XmlDocument xmlDoc)
        {
            try
            {
                // Only "Parameter" elements with id "DimmingStep" and a non empty Value are used;
                // if several match, the last one wins.
                XmlNodeList xmlList = xmlDoc.GetElementsByTagName("Parameter");
                // When no Parameter elements exist the default step is used; if elements exist but
                // none is DimmingStep, the field keeps its prior value.
                if (xmlList != null && xmlList.Count > 0)
                {
                    foreach (XmlNode xmlNode in xmlList)
                    {
                        //Is this parameter DimmingStep ?
                        if ((xmlNode.Attributes["id"] != null) && (xmlNode.Attributes["id"].Value == "DimmingStep") && !string.IsNullOrEmpty(xmlNode["Value"].InnerText))
                        {
                            // Case sensitive parse; an unknown name throws and is handled by the
                            // catch, which applies the default.
                            m_DimmingStep = (DimmingStep)Enum.Parse(typeof(DimmingStep), xmlNode["Value"].InnerText, false);
                        }
                    }
                }
                else
                {
                    m_DimmingStep = DimmingStep.ON_STEP_20_OFF_STEP_20;
                }
            }
            catch (Exception ex)
            {
                // Any read failure, including a null document or a Parameter without a Value
                // child, is logged and replaced by the default step.
                logger.Error("ARelativeDimmableLight ReadDimmingStepValue", ex);
                m_DimmingStep = DimmingStep.ON_STEP_20_OFF_STEP_20;
            }
        }
        // %%%% SERVICE ISWITCHPOWERSTATUS %%%%

        /// <summary>
        /// Event to notify status has changed
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>
        /// <!-- This is the thread method that defines the device test behaviour
        /// IN:	param : not used
        /// OUT:	-none-
        /// MODIFIED:	-none-
        /// -->
        /// </summary>
        private void TestDeviceThread(object param)
        {

            // Switching off first makes sure the following switch on is a change from a known
            // state.
            SetTarget(false);
            SetTarget(true);

            // Light stays on for five seconds before being switched off again.
            Thread.Sleep(TimeSpan.FromSeconds(5));

            SetTarget(false);
        }

        /// <summary>
        /// Get the target status of the dimmable light
        /// </summary>
        /// <returns>Powerstate</returns>
        public virtual bool GetTarget()
        {
            return m_Powerstate;
        }

        /// <summary>
        /// Set the target status of the dimmable light 
        /// </summary>
        /// <param name="target">Powerstate to set</param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            this.PowerStateTarget = target;
        }

        /// <summary>
        /// Get the Powerstate of the device
        /// </summary>
        /// <returns>true means on /false means off"</returns>
        public virtual bool GetStatus()
        {
            return this.m_Powerstate;
        }

        /// <summary>
        /// Invert the Powerstate of the device
        /// </summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            this.PowerStateTarget = !this.m_Powerstate;
        }
        #region Event methods
        /// <summary>
        /// Raise the switch power status event
        /// </summary>
        /// <param name="status">New power status</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Avoids a NullReferenceException when no handler is subscribed.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        #endregion Event methods

        #region IRelativeDimmingService
        /// <summary>
        /// Get the load level of the dimmable light
        /// </summary>
        /// <returns>LoadLevel</returns>
        public virtual int GetLoadLevelStatus()
        {
            return this.m_LoadLevel;
        }

        /// <summary>
        /// Increment the level of the dimmable light
        /// </summary>
        [DeviceAction("StepUp")]
        public virtual void StepUp()
        {
        }

        /// <summary>
        /// Decrement the level of the dimmable light
        /// </summary>
        [DeviceAction("StepDown")]
        public virtual void StepDown()
        {
        }

        /// <summary>
        /// Stop the dimmable light
        /// </summary>
        [DeviceAction("Stop")]
        public virtual void Stop()
        {
        }

        /// <summary>
        /// Set the dimming step of the dimmable light
        /// </summary>
        /// <param name="dimmingStep"> dimming step to set</param>
        [DeviceAction("SetDimmingStep")]
        public virtual void SetDimmingStep(DimmingStep dimmingStep)
        {
            // Stored only; no metadata entry exists for the dimming step, so the change is not
            // published.
            this.DimmingStep = dimmingStep;
        }

        /// <summary>
        /// Get the dimming step of the dimmable light
        /// </summary>
        /// <returns>DimmingStep</returns>
        public virtual DimmingStep GetDimmingStep()
        {
            return this.DimmingStep;
        }
        #endregion IRelativeDimmingService

        #region ITimerService

        /// <summary>
        /// Get the timer state of the dimmable light
        /// </summary>
        /// <returns>m_TimerState</returns>
        public virtual TimerState GetTimerState()
        {
            return this.m_TimerState;
        }

        /// <summary>
        /// Set the timer state of the dimmable light
        /// </summary>
        /// <param name="newState">timer state to set</param>
        [DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            this.TimerStateTarget = newState;
        }

        /// <summary>
        /// Set the timer configuration of the dimmable light
        /// </summary>
        /// <param name="newTimerConfiguration">timer Configuration to set</param>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            this.TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>
        /// Set the timer configuration of the dimmable light
        /// </summary>
        /// <param name="timerDuration">timer duration to set</param>
        /// <param name="timerMode">timer mode to set</param>
        [DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            // Wraps the two values so the virtual overload, and its timer cancel, is always the
            // path taken.
            this.SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>
        /// Get the timer configuration of the dimmable light
        /// </summary>
        /// <returns>m_TimerConfiguration</returns>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return this.m_TimerConfiguration;
        }

        /// <summary>
        /// Stop the end of timer scheduler
        /// </summary>
        protected void StopTimer()
        {
            // A cancel event is sent only when a message is pending; the GUID is cleared either
            // way so a second call does nothing.
            if (this.m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(this.m_EndOfTimerMessageGuid);
            }
            this.m_EndOfTimerMessageGuid = Guid.Empty;
        }
        #endregion ITimerService

        #endregion Interface implementation

        #region Metadata
        /// <summary>
        /// Method to initialize the metadata for the device
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Property keys here must match those used by the Update accessors ("PowerState",
            // LOADLEVEL, "TimerState").
            this.m_Properties = new DeviceProperties(
                this.m_Urn,
                BasicType.RelativeDimmableLight,
                new Dictionary<string, object>()
                {
                    {"PowerState",this.m_Powerstate},
                    {LOADLEVEL,this.m_LoadLevel},
                    {"TimerState",this.m_TimerState},
                },
                new Dictionary<string, string>());
        }
        #endregion Metadata
        #region Default accessors
        /// <summary>
        /// Get/set DimmingStep
        /// </summary>
        public virtual DimmingStep DimmingStep
        {
            get
            {
                return m_DimmingStep;
            }
            set
            {
                if (m_DimmingStep != value)
                {
                    m_DimmingStep = value;
                }
            }
        }
        /// <summary>
        /// Get/set LoadLevel
        /// </summary>
        public virtual int LoadLevel
        {
            get
            {
                return m_LoadLevel;
            }
            set
            {
                // Clamps to the 0 to 100 percent range, for example 130 becomes 100 and -5 becomes
                // 0; no metadata is updated here.
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }
                m_LoadLevel = value;
            }
        }
        /// <summary>
        /// Get/set LoadLevel
        /// </summary>
        public int LoadLevelUpdate
        {
            get
            {
                return m_LoadLevel;
            }
            set
            {
                if (m_LoadLevel != value)
                {

                    // A level of zero or below is treated as switching off, which also sets the
                    // level to 0 through PowerstateUpdate.
                    if (value > 0)
                    {
                        // Values above 100 are ignored rather than clamped, so the stored level
                        // and metadata stay unchanged.
                        if ((value >= 0) && (value <= 100))
                        {
                            m_LoadLevel = value;
                            //modification of the metadata
                            m_Properties.ModifyPropertyValue(LOADLEVEL, m_LoadLevel);

                            if(logger.IsDebugEnabled)
                            logger.Debug(DateTime.Now + " ####RelativeDimmableLight LoadLevel Event " + this.FriendlyName + " URN : " + this.Urn + " " + m_LoadLevel);
                        }
                    }
                    else
                    {
                        PowerstateUpdate = false;
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set Powerstate
        /// </summary>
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

        /// <summary>
        /// Standard get  Powerstate
        /// </summary>
        public virtual bool PowerStateTarget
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
	
        /// <summary>
        /// Get/Set Powerstate
        /// </summary>
        public bool PowerstateUpdate
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                if (m_Powerstate != value)
                {
				    // Collects all changed properties so metadata is updated once with a
				    // consistent set rather than one call per value.
				    Dictionary<string,object> updatedPropertyList = new Dictionary<string, object>();
                    m_Powerstate = value;


                    updatedPropertyList.Add("PowerState",m_Powerstate);
                    if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " ####DimmableLight PowerState Event " + this.FriendlyName + " URN : " + this.Urn + " " + m_Powerstate);
                    // Listeners are notified before the timer and load level are adjusted, so they
                    // see the new power state with old timer and level values.
                    FireSwitchPowerStatusEvent(m_Powerstate);

                    // Only an active timer reacts to power changes; the rules depend on the
                    // configured stair light mode.
                    if (Timerstate == TimerState.TimerIsRunning)
                    {
                        // Stair light mode: switching off cancels the running timer, switching on
                        // leaves it running.
                        if ((TimerConfiguration.TimerMode == TimerMode.TimerON) && (!m_Powerstate))
                        {
                            //State : ON
                            //Switch On: No Action
                            //Switch Off: Change state to OFF; Cancel timer
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
						    updatedPropertyList.Add("TimerState",TimerState.TimerNotRunning);
                        }
                        // Non retrigger mode: switching on again cancels the running timer instead
                        // of restarting it.
                        if ((TimerConfiguration.TimerMode == TimerMode.TimerOFF) && (m_Powerstate))
                        {
                            //State : ON
                            //Switch On: Change state to OFF; Cancel timer
                            //Switch Off: No Action
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
						    updatedPropertyList.Add("TimerState",TimerState.TimerNotRunning);
                        }
                    }

                    // Switching off forces the level to 0 so the published level never shows a lit
                    // value while off.
                    if (!m_Powerstate)
                    {
                        m_LoadLevel = 0;
                        updatedPropertyList.Add(LOADLEVEL,0);
                    }
                    //modification of the metadata
				    m_Properties.ModifyPropertyValues(updatedPropertyList);
                }
            }
        }
	
        /// <summary>
        /// Get/set Timerstate
        /// </summary>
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

        /// <summary>
        /// Standard get  Timerstate
        /// </summary>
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
        /// <summary>
        /// Get/set Timerstate
        /// </summary>
        public TimerState TimerStateUpdate
        {
            get
            {
                return m_TimerState;
            }
            set
            {
                // Only changes are published and logged, so repeated identical reports are
                // ignored.
                if (m_TimerState != value)
                {
                    m_TimerState = value;

                    //modification of the metadata
                    m_Properties.ModifyPropertyValue("TimerState", m_TimerState);

                    if(logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " ####RelativeDimmableLight Timer Event " + this.FriendlyName + " URN : " + this.Urn + " " + m_TimerState);
                }
            }
        }

            /// <summary>
        /// Get/Set TimerConfiguration value
        /// OUT: m_TimerConfiguration
        /// IN: none
        /// </summary>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }
            set
            {
                // Any pending end of timer message from the previous configuration is cancelled so
                // it cannot fire under the new settings.
                m_TimerConfiguration = value;

                // We shall stop the timer with the actual configuration if exist and 
                // predict the event related to this new timer configuration
                this.StopTimer();
            }
        }

        #endregion Default accessors
	}
}
