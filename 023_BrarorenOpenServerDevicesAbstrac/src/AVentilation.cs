using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;
using log4net;
using System.Threading;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract ventilation device.
    /// </summary>
    public abstract class AVentilation : ABasicDevice, IVentilation, ISwitchPowerService, IBoostService, ITimerService, IVentilationService
    {
        #region Constants

        /// <summary>
        /// Represents the default ventilation speed.
        /// </summary>
        protected const Int32 DEFAULT_VENTILATION_SPEED = 1;

        #endregion

        #region Fields

        /// <summary>
        /// Represents the class logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Represents the power state.
        /// </summary>
        protected Boolean m_PowerState;

        /// <summary>
        /// Represents the timer youtput state.
        /// </summary>
        protected TimerState m_TimerState;

        /// <summary>
        /// Represents the timer configuration.
        /// </summary>
        protected TimerConfigurationData m_TimerConfiguration;

        /// <summary>
        /// Represents timer guid.
        /// </summary>
        protected Guid m_EndOfTimerMessageGuid;

        /// <summary>
        /// Represents the boost timer start label.
        /// </summary>
        protected String m_BoostTimerLabelStart;

        /// <summary>
        /// Represents the current ventilation speed.
        /// </summary>
        protected Int32 m_CurrentVentilationSpeed;

        /// <summary>
        /// Represents the ventilation speed before boosting.
        /// </summary>
        protected Int32 m_OldCurrentVentilationSpeed = DEFAULT_VENTILATION_SPEED;

        /// <summary>
        /// Represents the maximun ventilation speed.
        /// </summary>
        protected Int32 m_MaximumSpeed = 6;

        /// <summary>
        /// Represents the ventilation speed when booste state is set.
        /// </summary>
        protected Int32 m_BoostSpeed = 5;

        /// <summary>
        /// Represents the berving boost duration.
        /// </summary>
        protected Int32 m_TimerBoost;

        /// <summary>
        /// Represent in the device has only on and off mode.
        /// </summary>
        protected Boolean m_isOnOffMode;

        /// <summary>
        /// Represents the ventilation command.
        /// </summary>
        protected VentilationCommandType m_CommandType;

        /// <summary>
        /// Represents the ventilation state mode.
        /// </summary>
        protected VentilationStateMode m_StateMode;

        /// <summary>
        /// Represents the group agregation exlusion.
        /// </summary>
        protected Boolean m_GroupAggregationExclusion;

        #endregion

        #region CTors

        /// <summary>
        /// Represents the class constructor.
        /// </summary>
        protected AVentilation(Int32 deviceID, String urn, String friendlyName, XmlDocument xmlDoc) : base(deviceID, urn, friendlyName)
        {
            // The timer configuration exists before the metadata is read, so it is never null
            // afterwards unless a later assignment sets it to null.
            m_TimerConfiguration = new TimerConfigurationData();
            // Guid.Empty means no end-of-timer message is pending; StopTimer relies on this.
            m_EndOfTimerMessageGuid = Guid.Empty;
            // ReadMetadataValues assigns through setters that publish through m_Properties.
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Represents the class constructor.
        /// </summary>
        /// <param name="deviceID">Represents the device identifier.</param>
        /// <param name="friendlyName">Represents the device friendly name.</param>
        protected AVentilation(int deviceID, String friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
            ReadMetadataValues(xmlDoc);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Represents the method used to initialized device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            m_Properties = new DeviceProperties(
                m_Urn, 
                Braroren.Open.Common.Enumerations.BasicType.Ventilation,
                new Dictionary<String, Object>()
                            {
                                {Constants.DeviceMetadata.Properties.TimerState.Name, m_TimerState},
                                {Constants.DeviceMetadata.Properties.VentilationSpeed.Name, m_CurrentVentilationSpeed},
                            },
                new Dictionary<String, String>());
        }

        #endregion

        #region Public override methods

        /// <summary>
        /// Represents the method used to test the used device
        /// </summary>
        public override void TestDevice()
        {
            // The test runs on a pool thread so the caller is not blocked while the device is
            // switched on and then off.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// Represents the method to execute in a thread.
        /// </summary>
        /// <param name="param">Represents thread params.</param>
        private void TestDeviceThread(Object param)
        {
            SetTarget(true);
            SetTarget(false);
        } 

        #endregion

        #region Protected methods

        /// <summary>
        /// Reads the ventilation parameters by their id. Ids that are not recognised are ignored,
        /// and a repeated id is overwritten by the later one.
        /// </summary>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList cmdNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (cmdNodeList != null && cmdNodeList.Count > 0)
                {
                    foreach (XmlNode cmdNode in cmdNodeList)
                    {
                        if (cmdNode.Attributes["id"] != null)
                        {
                            switch (cmdNode.Attributes["id"].Value)
                            {
                                case "CommandType":
                                    // Enum.Parse is case-sensitive. Unknown text or a missing
                                    // Value child throws and goes to the catch block.
                                    var commandType = (VentilationCommandType)Enum.Parse(typeof(VentilationCommandType), cmdNode["Value"].InnerText);
                                    CommandType = commandType;
                                    break;
                                case "StateMode":
                                    var stateMode = (VentilationStateMode)Enum.Parse(typeof(VentilationStateMode), cmdNode["Value"].InnerText);
                                    StateMode = stateMode;
                                    break;
                                case "MaximumSpeed":
                                    // int.Parse throws on non-numeric text. A zero value would
                                    // later cause a division by zero in the percentage
                                    // conversions.
                                    int maxSpeed = int.Parse(cmdNode["Value"].InnerText);
                                    MaximumSpeed = maxSpeed;
                                    break;
                                case "BoostSpeed":
                                    int boostSpeed = int.Parse(cmdNode["Value"].InnerText);
                                    BoostSpeed = boostSpeed;
                                    break;
                                case "BoostTimerLabelStart":
                                    var timerLabelStart = cmdNode["Value"].InnerText;
                                    BoostTimerLabelStart = timerLabelStart;
                                    break;
                                case "OnOffMode":
                                    // Convert.ToBoolean accepts only "True" or "False" (in any
                                    // case); other text throws.
                                    m_isOnOffMode= Convert.ToBoolean(cmdNode["Value"].InnerText);
                                    break;
                                default:
                                    break;
                            }
                        } 
                    }
                }
                else
                {
                    // Without any parameters the defaults are used; boost speed and the on/off
                    // mode keep their field values.
                    CommandType = VentilationCommandType.OutputComplete;
                    StateMode = VentilationStateMode.Kot;
                    MaximumSpeed = 6;
                }
            }
            catch (System.Exception)
            {
                // After a failure the defaults replace only these three values; settings already
                // parsed, such as BoostSpeed, are kept.
                CommandType = VentilationCommandType.OutputComplete;
                StateMode = VentilationStateMode.Kot;
                MaximumSpeed = 6;
            }
        }

        /// <summary>
        /// Represents the method that stop that timer.
        /// </summary>
        protected void StopTimer()
        {
            // A cancel is sent only when a timer message is pending, so calling this repeatedly is
            // harmless.
            if (m_EndOfTimerMessageGuid != Guid.Empty)
            {
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            }
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// Represents the method used to convert the percentage value to level value.
        /// </summary>
        /// <param name="percent">Represents the percentage volume speed.</param>
        /// <returns>Returns the fan level value.</returns>
        protected virtual Int32 ConvertPercentageToFanLevel(Int32 percent)
        {
            // this could return from zero to maximum speed
            Int32 fl = (Int32)(percent / (100d / MaximumSpeed));
            // With MaximumSpeed 6, 50 gives level 3 and 0 gives level 0; a remainder of up to
            // 1 percent does not bump the level.
            if (fl == MaximumSpeed || percent % (100d / MaximumSpeed) <= 1)
            {
                // return the level
                return fl;
            }
            else // return the next level (we want to round up not down)
            {
                // For example, 32 gives level 2.
                return fl + 1;
            }
        }

        /// <summary>
        /// Represents the method used to convert the percentage value to level value.
        /// </summary>
        /// <param name="percent">Represents the percentage volume speed.</param>
        /// <returns>Returns the fan level value.</returns>
        protected virtual Int32 ConvertPercentageToFanLevel(Double percent)
        {
            // this could return from zero to maximum speed
            if (percent < 1)
            {
                // Anything under 1 percent means off.
                return 0;
            }

            Int32 fl = (Int32)(percent / (100d / MaximumSpeed));
            // A remainder of up to 1 percent is ignored, so small floating-point drift does not
            // bump the level. For example, with a maximum of 6, 50 percent gives 3 with a
            // remainder of about 0, so the level is 3.
            if (percent % (100d / MaximumSpeed) > 1)
            {
                fl++;
            }

            // Values above 100 percent are clamped to the maximum level.
            if (fl > MaximumSpeed)
            {
                fl = MaximumSpeed;
            }

            // return the level
            return fl;
        }

        /// <summary>
        /// Represents the method used to convert the fan level value to the percentage value.
        /// </summary>
        /// <param name="fanLevel">Represents the fan level value.</param>
        /// <returns>Returns the percentage volume speed.</returns>
        protected virtual Double ConvertFanLevelToPercentage(Int32 fanLevel)
        {
            // With a maximum of 6, level 3 gives 50 percent.
            return fanLevel * (100 / (Double)MaximumSpeed);
        }

        /// <summary>
        /// Represents the method used to turn on/off the boost speed.
        /// </summary>
        /// <param name="target">Represents the target.</param>
        protected virtual void TurnOnOffBoost(Boolean target)
        {
            if (target)
            {
                // The speed is saved before boosting so turning boost off can restore it; boosting
                // twice in a row would save the boost speed itself.
                m_OldCurrentVentilationSpeed = CurrentVentilationSpeed;
                SetVentilationSpeed(m_BoostSpeed);
            }
            else
            {
                SetVentilationSpeed(m_OldCurrentVentilationSpeed);
            }
        }       

        #endregion
         
        #region IVentilation Members

        /// <summary>
        /// Represents the getter/setter method of the CommandType property.
        /// </summary>
        public virtual VentilationCommandType CommandType
        {
            get
            {
                return m_CommandType;
            }
            set
            {
                // No equality check is made, so every assignment republishes the value.
                m_CommandType = value;
                Dictionary<String, Object> propDict = new Dictionary<String, Object>();
                propDict.Add(Constants.DeviceMetadata.Properties.VentilationCommandType.Name, m_CommandType);
                m_Properties.ModifyPropertyValues(propDict);
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the StateMode property.
        /// </summary>
        public virtual VentilationStateMode StateMode
        {
            get
            {
                return m_StateMode;
            }
            set
            {
                m_StateMode = value;
                Dictionary<String, Object> propDict = new Dictionary<String, Object>();
                propDict.Add(Constants.DeviceMetadata.Properties.VentilationStateMode.Name, m_StateMode);
                m_Properties.ModifyPropertyValues(propDict);
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the CurrentVentilationSpeed property.
        /// </summary>
        public virtual Int32 CurrentVentilationSpeed
        {
            get
            {
                return m_CurrentVentilationSpeed;
            }
            set
            {
                // Only real changes publish or affect the boost timer.
                if (value != m_CurrentVentilationSpeed)
                {
                    // gto stop boost  
                    if (Timerstate == TimerState.TimerIsRunning && value != m_BoostSpeed)
                    {
                        TimerStateTarget = TimerState.TimerNotRunning;
                    }
                    m_CurrentVentilationSpeed = value;
                    Dictionary<String, Object> propDict = new Dictionary<String, Object>();
                    propDict.Add(Constants.DeviceMetadata.Properties.VentilationSpeed.Name, m_CurrentVentilationSpeed);
                    m_Properties.ModifyPropertyValues(propDict);
                }
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the CurrentVentilationSpeedPercent property.
        /// </summary>
        public virtual Double CurrentVentilationSpeedPercent
        {
            get
            {
                return ConvertFanLevelToPercentage(m_CurrentVentilationSpeed);
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the MaximumSpeed property.
        /// </summary>
        public virtual Int32 MaximumSpeed
        {
            get
            {
                return m_MaximumSpeed;
            }
            set
            {
                // Zero or a negative value makes the percentage conversions divide by zero or give
                // wrong levels.
                m_MaximumSpeed = value;
                Dictionary<String, Object> propDict = new Dictionary<String, Object>();
                propDict.Add("MaximumSpeed", m_MaximumSpeed);
                m_Properties.ModifyPropertyValues(propDict);
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the BoostSpeed property.
        /// </summary>
        public virtual Int32 BoostSpeed
        {
            get
            {
                return m_BoostSpeed;
            }
            set
            {
                // BoostSpeed is not published as a device property; SetBoostSpeed stores it as
                // metadata instead.
                if (m_BoostSpeed != value)
                {
                    m_BoostSpeed = value;
                }
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the BoostTimerLabelStart property.
        /// </summary>
        public virtual String BoostTimerLabelStart
        {
            get
            {
                return m_BoostTimerLabelStart;
            }
            set
            {
                m_BoostTimerLabelStart = value;
                Dictionary<String, Object> propDict = new Dictionary<String, Object>();
                propDict.Add("BoostTimerLabelStart", m_BoostTimerLabelStart);
                m_Properties.ModifyPropertyValues(propDict);
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the Powerstate property.
        /// </summary>
        public virtual Boolean Powerstate
        {
            get
            {
                return m_PowerState;
            }
            set
            {
                m_PowerState = value;
            }
        }

        /// <summary>
        /// Represents the getter/setter method of the PowerStateTarget property.
        /// </summary>
        public virtual Boolean PowerStateTarget
        {
            get
            {
                return Powerstate;
            }
            set
            {
                SetTarget(value);
            }
        }

        /// <summary>
        /// Represents the getter method of the VentilationSpeed property.
        /// </summary>
        public virtual Int32 VentilationSpeed
        {
            get
            {
                return CurrentVentilationSpeed;
            }
        }

        /// <summary>
        /// Represents the setter method of the VentilationSpeedTarget property.
        /// </summary>
        public virtual Int32 VentilationSpeedTarget
        {
            set
            {
                CurrentVentilationSpeed = value;
            }
        }

        /// <summary>
        /// Represents the method to get the switch state
        /// </summary>
        /// <returns></returns>
        public virtual Boolean GetTarget()
        {
            return m_PowerState;
        }

        /// <summary>
        /// Represents the method to set the switch state.
        /// </summary>
        /// <param name="target">Represents the state.</param>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.SetTarget)]
        public virtual void SetTarget(Boolean target)
        {
            //Empty body. To be implemented by low-layer class.
        }

        /// <summary>
        /// Represents the method to get the switch state
        /// </summary>
        /// <returns>Represents the state.</returns>
        public virtual Boolean GetStatus()
        {
            return m_PowerState;
        }

        /// <summary>
        /// Toggles the status. Used by mobile client only.
        /// </summary>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.Toggle)]
        public virtual void Toggle()
        {
        }

        /// <summary>
        /// SwitchPowerStatusChange event handler
        /// </summary>
        public event Action<Boolean> SwitchPowerStatusChange;

        /// <summary>
        /// Represents the method used to fire the SwitchPowerStatusChange() event.
        /// </summary>
        /// <param name="status">Represents the switch state.</param>
        public virtual void FireSwitchPowerStatusEvent(Boolean status)
        {
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        /// <summary>
        /// Represents the getter method of the TimerState property.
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
        /// Represents the getter/setter method of the TimerStateTarget property.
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
        /// Represents the method to get the timer state.
        /// </summary>
        /// <returns>The TimerState.</returns>
        public virtual TimerState GetTimerState()
        {
            return m_TimerState;
        }

        /// <summary>
        /// Represents the method to set the timer state.
        /// </summary>
        /// <param name="newState">Represents the TimerState.</param>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.SetTimerState)]
        public virtual void SetTimerState(TimerState newState)
        {
            TimerStateTarget = newState;
        }

        /// <summary>
        ///  Represents the method to set the timer configuration
        /// </summary>
        /// <param name="newTimerConfiguration">Represents the TimerConfigurationData.</param>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>
        /// Represents the method to set the timer configuration
        /// </summary>
        /// <param name="timerDuration">Represents the timer duration.</param>
        /// <param name="timerMode">Represents the timer mode.</param>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.SetTimerConfiguration)]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>
        /// Represents the method to get the timer configuration.
        /// </summary>
        /// <returns>The TimerConfigurationData.</returns>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return m_TimerConfiguration;
        }

        /// <summary>
        /// Represents the getter/setter method of the TimerConfiguration property.
        /// </summary>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;

            }
            set
            {
                // This is a reference comparison, so a new object with the same values still
                // replaces the configuration and cancels the timer.
                if (m_TimerConfiguration != value)
                {
                    m_TimerConfiguration = value;
                    // Any pending end-of-timer message is cancelled so it cannot act on the new
                    // configuration.
                    StopTimer();
                }
            }
        }  

        /// <summary>
        /// Represents the method to start the boost.
        /// </summary>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.StartBoost)]
        public virtual void StartBoost()
        {
            TimerStateTarget = TimerState.TimerIsRunning;                   
        }        

        /// <summary>
        /// Represents the method to set the boost speed.
        /// </summary>
        /// <param name="boostSpeed">Respresents the new speed.</param>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.SetBoostSpeed)]
        public virtual void SetBoostSpeed(Int32 boostSpeed)
        {
            //set boost speed
            //only put into boost if statement is true.  Otherwise remember boost speed for later use.
            if (BoostSpeed != boostSpeed)
            {
                BoostSpeed = boostSpeed;

                // The new speed is applied right away only while a boost is running; otherwise it
                // is kept for the next boost.
                if (Timerstate == TimerState.TimerIsRunning)
                    SetVentilationSpeed(boostSpeed);
                // The value is stored as metadata, which is the only place BoostSpeed persists.
                SetMetadata("BoostSpeed", boostSpeed.ToString());
            }
        }  

        /// <summary>
        /// Represents the method to get the ventilation speed.
        /// </summary>
        /// <returns></returns>
        public virtual Int32 GetVentilationSpeed()
        {
            return m_CurrentVentilationSpeed;
        }

        /// <summary>
        /// Represents the method to set the ventilation speed.
        /// </summary>
        /// <param name="desiredSpeed">Represents the new speed.</param>
        [DeviceActionAttribute(Constants.DeviceMetadata.ActionNames.SetVentilationSpeed)]
        public virtual void SetVentilationSpeed(Int32 desiredSpeed)
        {
        }  

        /// <summary>
        /// Represents the method used to increase the ventilation speed.
        /// </summary>
        public virtual void StepUp()
        {
            if (CurrentVentilationSpeed < MaximumSpeed)
            {
                // The property setter publishes the new speed before the device is asked to apply
                // it.
                SetVentilationSpeed(++CurrentVentilationSpeed);
            }
        }

        /// <summary>
        /// Represents the method used to decrease the ventilation speed.
        /// </summary>
        public virtual void StepDown()
        {
            // The lower limit is DEFAULT_VENTILATION_SPEED (1), so stepping down never switches
            // the fan off.
            if (CurrentVentilationSpeed > DEFAULT_VENTILATION_SPEED)
            {
                SetVentilationSpeed(--CurrentVentilationSpeed);
            }
        }

        #endregion
    }
}
