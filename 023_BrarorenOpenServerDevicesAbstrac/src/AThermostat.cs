using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Validators.UnitsConverter;
using System.Xml;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract Thermostat class
    /// </summary>
    public abstract class AThermostat : ABasicDevice, IThermostat, IModeSetpointControlService, ITemperatureIndicationService, ISwitchPowerService
    {
        #region Constants
		
        /// <summary>
		/// Represents the incremental value for ups and downs.
		/// </summary>
		public const Double SETPOINT_STEP = 0.5;

        #endregion


        #region Fields
        /// <summary>
        /// Represents the logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Represents the HVACMode.
        /// </summary>
        protected HVACMode m_StatusHVACMode = HVACMode.Off;

        /// <summary>
        /// Represents the StatusSetpoint.
        /// </summary>
        protected double m_StatusSetpoint = Double.NaN;

        /// <summary>
        /// Represents the TargetMode.
        /// </summary>
        protected HVACMode m_TargetHVACMode = HVACMode.Off;

        /// <summary>
        /// Represents the TargetComfortSetpoint.
        /// </summary>
        protected double m_TargetComfortSetpoint = 20;

        /// <summary>
        /// Represents the Temperature.
        /// </summary>
        protected double m_Temperature = Double.NaN;

        /// <summary>
        /// Represents the Enable.
        /// </summary>
        protected bool m_HeatingEnable;

        /// <summary>
        /// Represents the EnableResult.
        /// </summary>
        protected bool m_HeatingEnableIndication;

        /// <summary>
        /// Represents the TemperatureUnits.
        /// </summary>
        protected TemperatureUnits m_Units;

        /// <summary>
        /// Represents the group aggregation exclusion.
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        #endregion


        #region CTors

        /// <summary>
        /// The configuration document is read here, after the base constructor has run, so the
        /// units are known before any setpoint or temperature is published.
        /// </summary>
        protected AThermostat(Int32 deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // ReadTemperatureUnit assigns through the Units setter, which publishes through
            // m_Properties; a failure there is caught inside ReadTemperatureUnit and falls back to
            // Celsius.
            ReadTemperatureUnit(xmlDoc);
        }

        protected AThermostat(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            // Same unit read as the other constructor; the device id and name come from the base
            // constructor.
            ReadTemperatureUnit(xmlDoc);
        }

        #endregion

        #region Public override methods

        public override void TestDevice()
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Scans every "Parameter" element and takes the one whose id is "TemperatureUnit"; if
        /// several match, the last one parsed wins.
        /// </summary>
        protected void ReadTemperatureUnit(XmlDocument xmlDoc)
        {
            try
            {
                // Parameters are matched by tag name anywhere in the document, not only at the top
                // level.
                XmlNodeList cmdNodeList = xmlDoc.GetElementsByTagName("Parameter");

                if (cmdNodeList != null && cmdNodeList.Count > 0)
                {
                    foreach (XmlNode cmdNode in cmdNodeList)
                    {
                        // Parameters without an id attribute are skipped rather than treated as an
                        // error.
                        if (cmdNode.Attributes["id"] != null && cmdNode.Attributes["id"].Value == "TemperatureUnit")
                        {
                            // Enum.Parse is case-sensitive here and throws on unknown text or on a
                            // missing Value child, which drops to the Celsius fallback below.
                            var tUnit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), cmdNode["Value"].InnerText);
                            Units = tUnit;
                        }
                    }
                }
                else
                {
                    // With no parameters at all the unit defaults to Celsius; m_Units otherwise
                    // starts at the enum default.
                    Units = TemperatureUnits.Celsius;
                }
            }
            catch (System.Exception)
            {
                // Any failure, including a null document, leaves the unit as Celsius, even if an
                // earlier matching parameter had already been applied.
                Units = TemperatureUnits.Celsius;
            }
        }

        #endregion



        #region IThermostat Members

        /// <summary>
        /// Gets/sets the mode.
        /// </summary>
        public virtual HVACMode TargetHVACMode
        {
            get
            {
                return m_TargetHVACMode;
            }
            set
            {
                m_TargetHVACMode = value;
            }
        }

        /// <summary>
        /// Gets/sets the Temperature Units for the setpoint values.
        /// </summary>
        public virtual TemperatureUnits UnitsSetpoint
        {
            get 
            {
                return m_Units;
            }
            set
            {
                // Publishes only on a real change, so repeating the same unit sends nothing to
                // clients.
                if (m_Units != value)
                {
                    m_Units = value;
                    // The stored temperature and setpoint stay in Celsius; only the published
                    // copies are converted into the new unit.
                    double temperature = GetTemperature();
                    TargetComfortSetpointData setPoint = GetStatusSetpoint();

                    Dictionary<string, object> propDict = new Dictionary<string,object>();
                    // UnitsSetpoint and Unit read the same field, so both published entries always
                    // carry the same unit.
                    propDict.Add("UnitsSetpoint", UnitsSetpoint);
                    propDict.Add(Constants.DeviceMetadata.Properties.Temperature.Name, temperature);
                    propDict.Add("Unit", Units);
                    propDict.Add("StatusSetpoint", setPoint.SetpointValue);
                    m_Properties.ModifyPropertyValues(propDict);                
                }
            }
        }
        
        /// <summary>
        /// Gets/sets the mode.
        /// </summary>
        public virtual HVACMode StatusHVACMode
        {
            get
            {
                return m_StatusHVACMode;
            }
            set
            {
                m_StatusHVACMode = value;
            }
        }

        /// <summary>
        /// Gets/sets the mode.
        /// </summary>
        public HVACMode StatusHVACModeUpdate
        {
            get
            {
                return m_StatusHVACMode;
            }
            set
            {
                // The comparison stops duplicate device reports from republishing the mode.
                if (m_StatusHVACMode != value)
                {
                    m_StatusHVACMode = value;
                    m_Properties.ModifyPropertyValue(Constants.DeviceMetadata.Properties.StatusHVACMode.Name, m_StatusHVACMode);  
                    // The check avoids building the log string when debug logging is off.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Mode Change " + m_StatusHVACMode + " urn " + Urn);  
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets the ComfortSetpoint.
        /// </summary>
        public virtual double TargetComfortSetpoint
        {
            get
            {
                return m_TargetComfortSetpoint;
            }
            set
            {
                m_TargetComfortSetpoint = value;
            }
        }

        /// <summary>
        /// Gets the getpoint.
        /// </summary>
        public virtual double StatusHeatingSetpoint
        {
            get
            {
                return m_StatusSetpoint;
            }
        }

        /// <summary>
        /// Gets/sets the setpoint.
        /// </summary>
        public Double StatusSetpointUpdate
        {
            get
            {
                return m_StatusSetpoint;
            }
            set
            {
                // Values are stored in Celsius. NaN never equals itself, so a NaN value always
                // passes this check and is republished.
                if (m_StatusSetpoint != value)
                {
                    if (logger.IsDebugEnabled)
                    {
                        // This logs the previous setpoint, because the field is assigned only
                        // after the log call.
                        logger.Debug(DateTime.Now + " ###Event Thermostat SetPoint Change " + m_StatusSetpoint + " urn " + Urn);
                    }
                    m_StatusSetpoint = value; 
                    TargetComfortSetpointData data = new TargetComfortSetpointData();
                    switch (m_Units)
                    {
                        case TemperatureUnits.Fahrenheit:
                            // For example, a stored 20 °C is published as 68 °F.
                            data.SetpointValue = (float)TemperatureConverter.CelsiusToFahrenheit(m_StatusSetpoint);
                            break;
                        default:
                            data.SetpointValue = (float)m_StatusSetpoint;
                            break;
                    }
                    data.UnitValue = m_Units;
                    Dictionary<string, object> propDict = new Dictionary<string,object>();
                    propDict.Add(Constants.DeviceMetadata.Properties.StatusSetpoint.Name, data.SetpointValue);
                    // The unit is sent with the value so clients can read the converted number
                    // correctly.
                    propDict.Add("UnitsSetpoint", UnitsSetpoint);
                    m_Properties.ModifyPropertyValues(propDict);   
                }
            }
        }

        /// <summary>
        /// Gets/sets the Power State.
        /// This is the target state of the switch
        /// </summary>
        public virtual bool HeatingEnable
        {
            get
            {
                return m_HeatingEnable;
            }
            set
            {
                m_HeatingEnable = value;
            }
        }


        /// <summary>
        /// Gets/sets the Power State.
        /// This is the target state of the switch
        /// </summary>
        public bool HeatingEnableIndicationUpdate
        {
            get
            {
                return m_HeatingEnable;
            }
            set
            {
                // The comparison uses the indication field, but the getter returns the target
                // field, so reading this property does not give back the value just set.
                if (m_HeatingEnableIndication != value)
                {
                    m_HeatingEnableIndication = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Heating Enable Change " + m_HeatingEnableIndication + " urn " + Urn);
                    }
                    // The property store is updated before subscribers are notified, so handlers
                    // see the new power state.
                    m_Properties.ModifyPropertyValue(Constants.DeviceMetadata.Properties.PowerState.Name, m_HeatingEnableIndication);                
                    FireSwitchPowerStatusEvent(m_HeatingEnableIndication);
                }
            }
        }


        /// <summary>
        /// Gets/sets the Power State.
        /// This indicates what state the switch is actually in 
        /// </summary>
        public virtual bool HeatingEnableIndication
        {
            get
            {
                return m_HeatingEnableIndication;
            }
            set
            {
                m_HeatingEnableIndication = value;
            }
        }


        /// <summary>
        /// Gets the Temperature.
        /// </summary>
        public virtual double Temperature
        {
            get
            {
                return m_Temperature;
            }
        }

        /// <summary>
        /// Gets/sets the temperature.
        /// </summary>
        public Double TemperatureUpdate
        {
            get
            {
                return m_Temperature;
            }
            set
            {
                // Only a real change publishes; the initial NaN counts as different from any
                // reading.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    // The published temperature is converted to the current unit and rounded to
                    // one decimal, while m_Temperature stays in Celsius.
                    double retTemperature = GetTemperature();
                    m_Properties.ModifyPropertyValue(Constants.DeviceMetadata.Properties.Temperature.Name, retTemperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Event " + m_Temperature + " urn " + Urn);  
                    }
                }
            }
        }


        /// <summary>
        /// Gets/sets the Temperature Units.
        /// </summary>
        public virtual TemperatureUnits Units
        {
            get
            {
                return m_Units;
            }
            set
            {
                // Same publishing as UnitsSetpoint; both properties share m_Units, and changing
                // either one publishes both unit entries.
                if (m_Units != value)
                {
                    m_Units = value;
                    double newTemp = GetTemperature();
                    TargetComfortSetpointData data = GetStatusSetpoint();

                    Dictionary<string, object> propDict = new Dictionary<string, object>();
                    propDict.Add("UnitsSetpoint", UnitsSetpoint);
                    propDict.Add("Unit", m_Units);
                    propDict.Add(Constants.DeviceMetadata.Properties.Temperature.Name, newTemp);
                    propDict.Add("StatusSetpoint", data.SetpointValue);
                    m_Properties.ModifyPropertyValues(propDict);  
                }
            }
        }

        /// <summary>
        /// Gets the mode.
        /// </summary>
        /// <returns>The IMode.</returns>
        public virtual HVACMode GetTargetMode()
        {
            return m_TargetHVACMode;
        }



        /// <summary>
        /// Gets/sets the mode.
        /// </summary>
        /// <param name="ModeValue">The HVACMode.</param>
        [DeviceActionAttribute("SetTargetMode")]
        public virtual void SetTargetMode(HVACMode ModeValue)
        {
            TargetHVACMode = ModeValue;
        }

        /// <summary>
        /// Gets the status mode. This is updated from the thermostat response.
        /// </summary>
        /// <returns>Returns whether the device is turned on or off.</returns>
        public virtual HVACMode GetStatusMode()
        {
            return m_StatusHVACMode;
        }

        /// <summary>
        /// Gets the ComfortSetpoint.
        /// </summary>
        /// <returns>Returns what the target comfort setpoint is.</returns>
        public virtual TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            TargetComfortSetpointData data = new TargetComfortSetpointData();
            switch (m_Units)
            {
                case TemperatureUnits.Fahrenheit:
                    // TargetComfortSetpoint is held in Celsius; for example, the default 20
                    // becomes 68 when the unit is Fahrenheit.
                    data.SetpointValue = (float)TemperatureConverter.CelsiusToFahrenheit(m_TargetComfortSetpoint);
                    break;
                default:
                    data.SetpointValue = (float)m_TargetComfortSetpoint;
                    break;
            }
            data.UnitValue = m_Units;
            return data;
        }


        /// <summary>
        /// Sets the ComfortSetpoint.
        /// </summary>
        /// <param name="body">The ComfortSetpoint.</param> 
        public virtual void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            // Fahrenheit input is turned into Celsius before storing; for example, 68 °F gives (68
            // - 32) * 5 / 9 = 20.
            var temp = body.UnitValue == TemperatureUnits.Fahrenheit ? (body.SetpointValue - 32) * 5 / 9 : body.SetpointValue;
            TargetComfortSetpoint = temp;
        }

        /// <summary>
        /// Gets the StatusSetpoint.
        /// </summary>
        /// <returns>Returns what the status setpoint is.</returns>
        public virtual TargetComfortSetpointData GetStatusSetpoint()
        {
            TargetComfortSetpointData setPt = new TargetComfortSetpointData();          
            // The value is narrowed to float; a NaN setpoint stays NaN in the result.
            setPt.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusSetpoint, (TemperatureUnit)m_Units);
            setPt.UnitValue = m_Units;
            return setPt;
        }

        /// <summary>
        /// Sets the ComfortSetpoint.
        /// </summary>
        /// <param name="unit">The unit</param> 
        /// <param name="setpointValue">The setpoint.</param> 
        [DeviceActionAttribute("SetTargetComfortSetpoint")]
        public void SetTargetComfortSetpoint(TemperatureUnits unit, float setpointValue)
        {
            // Entry point for client actions; it only wraps the arguments in a data object for the
            // virtual overload.
            SetTargetComfortSetpoint(new TargetComfortSetpointData(setpointValue,unit));
        }

        /// <summary>
        /// Gets the Temperature Units.
        /// </summary>
        /// <returns>Returns what the temperature units is.</returns>
        public virtual TemperatureUnits GetSetpointUnits()
        {
            return m_Units;
        }

        /// <summary>
        /// Sets the Temperature Units.
        /// </summary>
        /// <param name="tempUnit">The TemperatureUnits.</param>
        [DeviceActionAttribute("SetSetpointUnits")]
        public virtual void SetSetpointUnits(TemperatureUnits tempUnit)
        {
            UnitsSetpoint = tempUnit;
        }

        /// <summary>
        /// Do a setpoint step up
        /// </summary>
        [DeviceActionAttribute("SetPointStepUp")]
        public virtual void SetPointStepUp()
        {
            // The step is applied in Celsius whatever the display unit is, so one step is 0.5 °C,
            // about 0.9 °F.
            TargetComfortSetpoint += SETPOINT_STEP;
        }

        /// <summary>
        /// Do a setpoint step down
        /// </summary>
        [DeviceActionAttribute("SetPointStepDown")]
        public virtual void SetPointStepDown()
        {
            TargetComfortSetpoint -= SETPOINT_STEP;
        }

        /// <summary>
        /// Set the Heating/Cooling mode
        /// </summary>
        public virtual void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
        }

        /// <summary>
        /// Get the Heating/Cooling mode
        /// </summary>
        public virtual HeatingCoolingMode GetHeatingCoolingMode()
        {
            // The base class always reports Heating; subclasses override this together with
            // SetHeatingCoolingMode.
            return HeatingCoolingMode.Heating;
        }

        #endregion

        #region ISwitchPowerService Members

        /// <summary>
        /// SwitchPowerStatusChange event handler
        /// </summary>
        public event Action<Boolean> SwitchPowerStatusChange;

        /// <summary>
        /// Gets the switch state
        /// </summary>
        /// <returns>The state.</returns>
        public virtual bool GetTarget()
        {
            return m_HeatingEnable;
        }

        /// <summary>
        /// Sets the switch state
        /// </summary>
        /// <param name="target">The state.</param>
        [DeviceActionAttribute("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            HeatingEnable = target;
        }

        /// <summary>
        /// Gets the switch state
        /// </summary>
        /// <returns>The state.</returns>
        public virtual bool GetStatus()
        {
            return m_HeatingEnableIndication;
        }

        /// <summary>
        /// Toggles the status. Used by movile client only.
        /// </summary>
        [DeviceActionAttribute("Toggle")]
        public virtual void Toggle()
        {
        }

        /// <summary>
        /// Fire the SwitchPower status change event.
        /// </summary>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Without subscribers the event field is null, so the check is needed before invoking.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }
        #endregion

        #region ITemperatureIndicationService Members

        /// <summary>
        /// Gets the device temperature units.
        /// </summary>
        /// <returns>String value representing the units 'C or 'F for celcius or fahrenheit.</returns>
        public virtual TemperatureUnits GetUnits()
        {
            return m_Units;
        }

        /// <summary>
        /// Set the temperature units.
        /// </summary>
        /// <param name="temperatureUnit">Temperature units 'C or 'F for celcius or fahrenheit.</param>
        [DeviceActionAttribute("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            Units = temperatureUnit;
        }

        /// <summary>
        /// Gets the device temperature value.
        /// </summary>
        /// <returns>The device temperature value.</returns>
        public virtual double GetTemperature()
        {
            // For example, 21.34 °C is returned as 21.3, and in Fahrenheit 70.412 is returned as
            // 70.4.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(m_Temperature, (TemperatureUnit)m_Units), 1);
        }
        #endregion


        protected override void InitializeDeviceProperties()
        {
            // Initial values are published in the current unit, so the Celsius fields must be
            // converted here just as they are in the setters.
            m_Properties = new DeviceProperties(
             m_Urn,
             Braroren.Open.Common.Enumerations.BasicType.Thermostat,
             new Dictionary<string, object>()
                        {
                            {Constants.DeviceMetadata.Properties.PowerState.Name, HeatingEnableIndication},
                            {Constants.DeviceMetadata.Properties.StatusHVACMode.Name, StatusHVACMode},
                            {Constants.DeviceMetadata.Properties.StatusSetpoint.Name, TemperatureConverter.ConvertCelsiusTemperature(StatusHeatingSetpoint, (TemperatureUnit)m_Units)},
                            {"UnitsSetpoint", UnitsSetpoint},
                            {Constants.DeviceMetadata.Properties.Temperature.Name, GetTemperature()},
                            {Constants.DeviceMetadata.Properties.Unit.Name, Units},                        
                        },
             new Dictionary<string, string>());
        }
    }
}
