/*
 * Provides the abstract base for a combined heating and cooling thermostat device: it holds the
 * device state in protected fields, keeps temperatures in Celsius, and publishes changes to the
 * shared property store m_Properties converted into the configured unit. The constructors first
 * call the base constructor and then ReadMetadataValues, which applies configuration from
 * "Parameter" elements of an XML document through the property setters. Plain virtual properties
 * only store a value, while the properties ending in Update compare, store, publish to
 * m_Properties and log. The public Get and Set methods and the DeviceAction-tagged actions read
 * these fields or route writes through the same properties.
 */
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Validators.UnitsConverter;
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Mixed (heating and cooling) thermostat basic device
    /// </summary>
    public abstract class AMixedThermostat : ABasicDevice, IMixedThermostat
    {
        /// <summary>
        /// Starts as Heating, so GetStatusSetpoint reads the heating setpoint until
        /// HeatingCoolingModeUpdate assigns another mode.
        /// </summary>
        protected Braroren.Open.Common.Enumerations.HeatingCoolingMode m_HeatingCoolingMode = HeatingCoolingMode.Heating;
        protected Braroren.Open.Common.Enumerations.StateIndication m_StateIndication = StateIndication.Setpoint;
        protected Braroren.Open.Common.Enumerations.SetPointMode m_SetPointMode = SetPointMode.Comfort;
        protected Braroren.Open.Common.Enumerations.ThermostatType m_ThermostatType;
        protected int m_SetpointShifting;
        /// <summary>
        /// Same value as the fallback that ReadMetadataValues applies when there is no
        /// configuration or it fails.
        /// </summary>
        protected double m_SetpointTemperature = 21.0;
        /// <summary>
        /// The status setpoints and m_Temperature are held in Celsius and are NaN until the first
        /// Update write. Since NaN compares unequal to every value, the first write always passes
        /// the change checks in the Update setters.
        /// </summary>
        protected double m_StatusCoolingSetpoint = Double.NaN;
        protected double m_StatusHeatingSetpoint = Double.NaN;
        protected Braroren.Open.Common.Enumerations.HVACMode m_StatusHVACMode = Braroren.Open.Common.Enumerations.HVACMode.Auto;
        /// <summary>
        /// Held in Celsius. SetTargetComfortSetpoint converts Fahrenheit input before it stores,
        /// and GetTargetComfortSetpoint converts back to m_Units when it reads.
        /// </summary>
        protected double m_TargetComfortSetpoint = 20.0;
        protected Braroren.Open.Common.Enumerations.HVACMode m_TargetHVACMode = Braroren.Open.Common.Enumerations.HVACMode.Auto;
        protected double m_Temperature = Double.NaN;
        protected bool m_Indication;
        protected bool m_HeatingEnable;
        protected bool m_HeatingEnableIndication;
        /// <summary>
        /// Written by both Units and UnitsSetpoint, so the device has one unit for the measured
        /// temperature and for the setpoints. It is cast to TemperatureUnit for each conversion.
        /// </summary>
        protected Braroren.Open.Common.Enumerations.TemperatureUnits m_Units;
        protected Braroren.Open.Common.Enumerations.EncodingHVACMode m_EncodingHVACMode = EncodingHVACMode.HeatingWinter;
        protected bool m_GroupAggregationExclusion;

        protected Braroren.Open.Common.Enumerations.ShiftingRange m_ShiftingRange = ShiftingRange.Range4;
        protected bool m_CoolingIndication;
        protected bool m_HeatingIndication;
        protected Braroren.Open.Common.Enumerations.HeatingCoolingIndication m_HeatingCoolingIndication;
        /// <summary>
        /// Increment applied to TargetComfortSetpoint by SetPointStepUp and SetPointStepDown, only
        /// in Unique set point mode.
        /// </summary>
        public const double SETPOINT_STEP = 0.5;
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">identifier</param>
        /// <param name="urn">device address</param>
        /// <param name="friendlyName">friendly name of device</param>
        protected AMixedThermostat(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Runs after the base constructor, so each setter it calls publishes into whatever
            // m_Properties the base has prepared by then.
            ReadMetadataValues(xmlDoc);
        }
        
        /// <summary>
        /// Constructor with no URN
        /// </summary>
        /// <param name="deviceID">identifier</param>
        /// <param name="friendlyName">name of device</param>
        protected AMixedThermostat(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// The device test workflow should be defined here.
        /// </summary>
        public override void TestDevice()
        {
        }

        /// <summary>
        /// Applies the "Parameter" elements in document order through the public setters, so each
        /// applied value is also published. A parameter repeated in the document ends with its last
        /// value. A document with no Parameter elements gets the fixed defaults. Any exception,
        /// including a null xmlDoc, also resets every setting to those defaults.
        /// </summary>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // GetElementsByTagName matches Parameter elements at any depth of the document,
                // not only direct children of the root.
                XmlNodeList parametersList = xmlDoc.GetElementsByTagName("Parameter");
                if (parametersList != null
                    && parametersList.Count > 0)
                {
                    foreach (XmlNode parameterNode in parametersList)
                    {
                        // Elements without an id attribute are skipped, and ids not listed in the
                        // switch below fall through without effect.
                        if (parameterNode.Attributes["id"] != null)
                        {
                            switch (parameterNode.Attributes["id"].Value)
                            {
                                case "StateIndication":
                                    // Enum.Parse is case-sensitive here and throws on an unknown
                                    // name. parameterNode["Value"] is null when there is no Value
                                    // child element, and the resulting exception also lands in the
                                    // catch below.
                                    StateIndication stateIndication =
                                       (Braroren.Open.Common.Enumerations.StateIndication)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.StateIndication),
                                                  parameterNode["Value"].InnerText);
                                    this.StateIndication = stateIndication;
                                    break;
                                case "SetPointMode":
                                    SetPointMode setPointMode =
                                       (Braroren.Open.Common.Enumerations.SetPointMode)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.SetPointMode),
                                                  parameterNode["Value"].InnerText);
                                    this.SetPointMode = setPointMode;
                                    break;
                                case "ShiftingRange":
                                    ShiftingRange shiftingRange =
                                       (Braroren.Open.Common.Enumerations.ShiftingRange)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.ShiftingRange),
                                                  parameterNode["Value"].InnerText);
                                    this.ShiftingRange = shiftingRange;
                                    break;
                                case "TemperatureUnit":
                                    TemperatureUnits temperatureUnit =
                                       (Braroren.Open.Common.Enumerations.TemperatureUnits)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.TemperatureUnits),
                                                  parameterNode["Value"].InnerText);
                                    this.Units = temperatureUnit;
                                    break;
                                case "EncodingHVACMode":
                                    EncodingHVACMode encodingHVACMode =
                                       (Braroren.Open.Common.Enumerations.EncodingHVACMode)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.EncodingHVACMode),
                                                  parameterNode["Value"].InnerText);
                                    this.EncodingHVACMode = encodingHVACMode;
                                    break;
                                case "ThermostatType":
                                    ThermostatType thermostatType =
                                       (Braroren.Open.Common.Enumerations.ThermostatType)
                                       Enum.Parse(typeof(Braroren.Open.Common.Enumerations.ThermostatType),
                                                  parameterNode["Value"].InnerText);
                                    this.ThermostatType = thermostatType;
                                    break;
                                // Parsed with the invariant culture, so a value such as "21.5"
                                // reads as 21.5 whatever the server locale.
                                case SETPOINTTEMPERATURE:
                                    this.SetpointTemperature = double.Parse(parameterNode["Value"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                                    break;
                                case "Indication":
                                    // bool.Parse accepts "true" or "false" in any letter case and
                                    // throws on anything else, such as "1".
                                    this.Indication = bool.Parse(parameterNode["Value"].InnerText);
                                    break;
                            }
                        }
                    }
                    
                }
                else
                {
                    // No parameters found: these defaults set SetPointMode to Unique, although the
                    // field initializer starts it at Comfort.
                    this.Units = TemperatureUnits.Celsius;
                    this.ThermostatType = ThermostatType.TwoTemperature;
                    this.EncodingHVACMode = EncodingHVACMode.HeatingWinter;
                    this.StateIndication = StateIndication.Setpoint;
                    this.SetPointMode = SetPointMode.Unique;
                    this.ShiftingRange = ShiftingRange.Range4;
                    this.Indication = false;
                    this.SetpointTemperature = 21.0;
                }
            }
            catch (Exception)
            {
                // Resets every setting, including those a failing document had already applied
                // before the bad parameter, so a partly valid document gives the same state as no
                // document.
                this.Units = TemperatureUnits.Celsius;
                this.ThermostatType = ThermostatType.TwoTemperature;
                this.EncodingHVACMode = EncodingHVACMode.HeatingWinter;
                this.StateIndication = StateIndication.Setpoint;
                this.SetPointMode = SetPointMode.Unique;
                this.ShiftingRange = ShiftingRange.Range4;
                this.Indication = false;
                this.SetpointTemperature = 21.0;
            }
        }
        /// <summary>
        /// Target mode of the Thermostat (Auto, Heat, Off)
        /// </summary>
        public virtual HVACMode TargetHVACMode
        {
            // Stores only, with no publishing or logging. SetTargetMode writes through this
            // virtual setter, so an override can act on the new mode.
            get { return m_TargetHVACMode; }
            set
            {
                m_TargetHVACMode = value;
            }
        }
        /// <summary>
        /// Shifting Range of setpoint temperature.
        /// 2 or 4 degrees
        /// </summary>
        public virtual ShiftingRange ShiftingRange
        {
            get { return m_ShiftingRange; }
            set
            {
                // Stored without publishing, unlike ThermostatType or SetPointMode, so a change of
                // range is not sent to m_Properties here.
                m_ShiftingRange = value;
            }
        }

        /// <summary>
        /// Type of the thermostat (2temp..)
        /// </summary>
        public virtual ThermostatType ThermostatType
        {
            get
            {
                return m_ThermostatType;
            }
            set
            {
                // The log line records the value before the change. The setter publishes on every
                // call, even when the value is unchanged.
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Type Change " + m_ThermostatType + " urn " + this.Urn);
                }

                m_ThermostatType = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { "ThermostatType", m_ThermostatType  } });
            }
        }

        /// <summary>
        /// Follows the same pattern as ThermostatType: it logs the old value, then stores the new
        /// one and always publishes it.
        /// </summary>
        public virtual StateIndication StateIndication
        {
            get
            {
                return m_StateIndication;
            }
            set
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Type Change " + m_StateIndication + " urn " + this.Urn);
                }

                m_StateIndication = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                { { "StateIndication", m_StateIndication  } });
            }
        }

        /// <summary>
        /// Selects the behaviour of SetPointStepUp and SetPointStepDown. It always publishes, even
        /// when the mode is unchanged.
        /// </summary>
        public virtual SetPointMode SetPointMode
        {
            get
            {
                return m_SetPointMode;
            }
            set
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Type Change " + m_SetPointMode + " urn " + this.Urn);
                }

                m_SetPointMode = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { "SetPointMode", m_SetPointMode  } });
            }
        }

        /// <summary>
        /// Temperature unit of the setpoint value
        /// </summary>
        public virtual TemperatureUnits UnitsSetpoint
        {
            get
            {
                return m_Units;
            }
            set
            {
                // Acts only on a real change. The unit has to be stored before GetTemperature and
                // GetStatusSetpoint run, because both convert using m_Units; otherwise the
                // published readings would stay in the old unit.
                if (m_Units != value)
                {

                    m_Units = value;
                    double temperature = GetTemperature();
                    TargetComfortSetpointData statusSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { "UnitsSetpoint", UnitsSetpoint  },
                        { "Unit", m_Units  }, 
                        { TEMPERATURE, temperature  },
                        { "StatusSetpoint", statusSetpoint.SetpointValue  } });
                }
            }
        }

        /// <summary>
        /// Status indicatorr of the HVAC state (Cool, Heat, Auto, Off)
        /// </summary>
        public virtual HVACMode StatusHVACMode
        {
            // Stores without publishing. StatusHVACModeUpdate is the path that sends a change to
            // m_Properties.
            get { return m_StatusHVACMode; }
            set
            {
                m_StatusHVACMode = value;
            }
        }
        /// <summary>
        /// Status indicatorr of the HVAC state (Cool, Heat, Auto, Off)
        /// </summary>
        public HVACMode StatusHVACModeUpdate
        {
            get { return m_StatusHVACMode; }
            set
            {
                // Publishes and logs only when the mode actually changes, so repeated identical
                // reports from the device cause no property updates.
                if (m_StatusHVACMode != value)
                {
                    m_StatusHVACMode = value;
                    m_Properties.ModifyPropertyValue(STATUSHVACMODE, m_StatusHVACMode);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Mode Change " + m_StatusHVACMode + " urn " + this.Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Target setpoint temperature
        /// </summary>
        public virtual double TargetComfortSetpoint
        {
            get { return m_TargetComfortSetpoint; }
            set
            {
                m_TargetComfortSetpoint = value;
            }
        }

        /// <summary>
        /// Heating Setpoint temperature
        /// </summary>
        public virtual double StatusHeatingSetpoint
        {
            get { return m_StatusHeatingSetpoint; }
        }
        /// <summary>
        /// Heating Setpoint temperature
        /// </summary>
        public double StatusHeatingSetpointUpdate
        {
            get { return m_StatusHeatingSetpoint; }
            set
            {
                // The log shows the previous setpoint, because it is written before the
                // assignment.
                if (m_StatusHeatingSetpoint != value)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Heating SetPoint Change " + m_StatusHeatingSetpoint + " urn " + this.Urn);
                    }
                    m_StatusHeatingSetpoint = value;
                    // The stored value always updates, but "StatusSetpoint" is republished only
                    // when the mode is not Cooling. This matches GetStatusSetpoint, which shows
                    // the heating setpoint in Heating mode.
                    if (this.HeatingCoolingMode != HeatingCoolingMode.Cooling)
                    {
                        TargetComfortSetpointData statusSetpoint = new TargetComfortSetpointData();
                        // The value is converted from Celsius into the current unit and narrowed
                        // to float, the same form GetStatusSetpoint produces.
                        statusSetpoint.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusHeatingSetpoint, (TemperatureUnit)m_Units);
                        statusSetpoint.UnitValue = m_Units;
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                        { { "StatusSetpoint", statusSetpoint.SetpointValue  },
                        { "UnitsSetpoint", UnitsSetpoint  }});
                    }
                }
            }
        }

        /// <summary>
        /// Cooling Setpoint temperature
        /// </summary>
        public virtual double StatusCoolingSetpoint
        {
            get { return m_StatusCoolingSetpoint; }
        }

        /// <summary>
        /// Cooling Setpoint temperature
        /// </summary>
        public double StatusCoolingSetpointUpdate
        {
            get { return m_StatusCoolingSetpoint; }
            set
            {
                if (m_StatusCoolingSetpoint != value)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Cooling SetPoint Change " + m_StatusCoolingSetpoint + " urn " + this.Urn);
                    }

                    m_StatusCoolingSetpoint = value;
                    // Mirror of the heating case, with the test against Heating: the cooling
                    // setpoint is republished in every mode except Heating.
                    if (m_HeatingCoolingMode != HeatingCoolingMode.Heating)
                    {
                        TargetComfortSetpointData statusSetpoint = new TargetComfortSetpointData();
                        statusSetpoint.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusCoolingSetpoint, (TemperatureUnit)m_Units);
                        statusSetpoint.UnitValue = m_Units;
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                        { { "StatusSetpoint", statusSetpoint.SetpointValue  },
                        { "UnitsSetpoint", UnitsSetpoint  }});
                    }
                }
            }
        }

        /// <summary>
        /// Heating Enable of the thermostat
        /// </summary>
        public virtual bool HeatingEnable
        {
            get { return m_HeatingEnable; }
            set
            {
                // Plain store. SetTarget writes here and GetTarget reads it back; neither
                // publishes the value.
                m_HeatingEnable = value;
            }
        }
        /// <summary>
        /// Indication of the heating/cooling status is enabled or not
        /// </summary>
        public virtual bool Indication
        {
            get { return m_Indication; }
            set
            {
                // Always published. The value also gates HeatingCoolingStatus: while it is false,
                // new heating or cooling indications are dropped.
                m_Indication = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { "Indication", m_Indication  } });
            }
        }
        /// <summary>
        /// Gets status of heating status
        /// Sets Heating Status
        /// </True if ON, false if OFF/returns>
        public bool HeatingEnableIndicationUpdate
        {
            get { return m_HeatingEnableIndication; }
            set
            {
                // Only a change goes on. It is then published as "PowerState" and passed to
                // SwitchPowerStatusChange subscribers, in that order, so handlers see the property
                // store already updated.
                if (m_HeatingEnableIndication != value)
                {
                    m_HeatingEnableIndication = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Heating Enable Change " + m_HeatingEnableIndication + " urn " + this.Urn);
                    }
                    m_Properties.ModifyPropertyValue("PowerState", m_HeatingEnableIndication);
                    FireSwitchPowerStatusEvent(m_HeatingEnableIndication);
                }
            }
        }

        /// <summary>
        /// Gets status of heating status
        /// Sets Heating Status
        /// </True if ON, false if OFF/returns>
        public virtual bool HeatingEnableIndication
        {
            get { return m_HeatingEnableIndication; }
            set
            {
                // Plain store with no event. Only HeatingEnableIndicationUpdate raises
                // SwitchPowerStatusChange.
                m_HeatingEnableIndication = value;
            }
        }
        /// <summary>
        /// Temperature Celius 
        /// </summary>
        public virtual double Temperature
        {
            // Raw Celsius reading. GetTemperature gives the converted and rounded form that is
            // published.
            get { return m_Temperature; }
        }
        /// <summary>
        /// Temperature Celsius 
        /// </summary>
        public double TemperatureUpdate
        {
            get { return m_Temperature; }
            set
            {
                // A changed reading is published as GetTemperature returns it, converted into
                // m_Units and rounded to one decimal.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    double temperature = GetTemperature();
                    m_Properties.ModifyPropertyValue(TEMPERATURE, temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Event " + m_Temperature + " urn " + this.Urn);
                    }
                }
            }
        }

        public double SetpointTemperature
        {
            get { return m_SetpointTemperature; }
            set
            {
                // Stored and published without unit conversion or rounding, unlike the temperature
                // and status setpoints.
                if (m_SetpointTemperature != value)
                {
                    m_SetpointTemperature = value;
                    m_Properties.ModifyPropertyValue(SETPOINTTEMPERATURE, m_SetpointTemperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Event " + m_SetpointTemperature + " urn " + this.Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Temperature unit  Celcius or Farenheit
        /// </summary>
        public virtual TemperatureUnits Units
        {
            get
            {
                return m_Units;
            }
            set
            {
                // Same effect as UnitsSetpoint, but it publishes the values in a different key
                // order. The field must change before the readings are recomputed.
                if (m_Units != value)
                {

                    m_Units = value;
                    double temperature = GetTemperature();
                    TargetComfortSetpointData statusSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { TEMPERATURE, temperature  }, 
                      { "Unit", m_Units  },
                      { "StatusSetpoint", statusSetpoint.SetpointValue  },
                      { "UnitsSetpoint", UnitsSetpoint  }});
                }
            }
        }

        /// <summary>
        /// Operation Mode for Heating or Cooling.  
        /// Valid only for Revers-able heat pumps.
        /// </summary>
        public virtual HeatingCoolingMode HeatingCoolingMode
        {
            // Changes only through HeatingCoolingModeUpdate. The setter below discards its value,
            // so SetHeatingCoolingMode has no effect in this class unless a subclass overrides
            // this property.
            get
            {
                return m_HeatingCoolingMode;
            }
            set
            {}
        }

        /// <summary>
        /// Set Operation Mode for Heating or Cooling. 
        /// Valid only for Revers-able heat pumps
        /// </summary>
        public HeatingCoolingMode HeatingCoolingModeUpdate
        {
            get
            {
                return m_HeatingCoolingMode;
            }
            set
            {
                // A mode change switches which status setpoint GetStatusSetpoint returns. For that
                // reason the temperature, unit and status setpoint are republished together with
                // the new mode.
                if (m_HeatingCoolingMode != value)
                {
                    m_HeatingCoolingMode = value;
                    double temperature = GetTemperature();
                    TargetComfortSetpointData statusSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                    { { TEMPERATURE, temperature  },
                      { "Unit", m_Units  },
                      { HEATINGCOOLINGMODE, m_HeatingCoolingMode  },
                      { "StatusSetpoint", statusSetpoint.SetpointValue  },
                      { "UnitsSetpoint", UnitsSetpoint  }});

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event AReversibleAirConditoner HeatingCoolingMode Change " + m_HeatingCoolingMode + " urn " + this.Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Always logs the old value, stores the new one and publishes it, even when nothing
        /// changed.
        /// </summary>
        public EncodingHVACMode EncodingHVACMode
        {
            get
            {
                return m_EncodingHVACMode;
            }
            set
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Type Change " + m_EncodingHVACMode + " urn " + this.Urn);
                }

                m_EncodingHVACMode = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> 
                { { "EncodingHVACMode", m_EncodingHVACMode  } });
            }
        }


        /// <summary>
        /// Temperature Indicator for the heating
        /// </summary>
        public virtual bool HeatingIndication
        {
            get { return m_HeatingIndication; }
            set
            {
                // Plain store. It does not recompute HeatingCoolingStatus; HeatingIndicationUpdate
                // does that.
                m_HeatingIndication = value;
            }
        }


        /// <summary>
        /// Temperature Indicator for the cooling
        /// </summary>
        public virtual bool CoolingIndication
        {
            get { return m_CoolingIndication; }
            set
            {
                // Plain store without recomputing HeatingCoolingStatus; CoolingIndicationUpdate is
                // the path that does.
                m_CoolingIndication = value;
            }
        }
        /// <summary>
        /// Temperature Indicator for the heating
        /// </summary>
        public virtual bool HeatingIndicationUpdate
        {
            get { return m_HeatingIndication; }
            set
            {
                // There is no change check. Each call recomputes the combined status and pushes it
                // through HeatingCoolingStatus, which may publish and raise the event again with
                // the same value.
                m_HeatingIndication = value;
                this.HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Heating Indication Change " + m_HeatingIndication + " urn " + this.Urn);
                }
            }
        }

        public virtual HeatingCoolingIndication HeatingCoolingStatus
        {
            get { return m_HeatingCoolingIndication; }
            set {
                // While Indication is false the new status is discarded entirely, so the field
                // keeps its last value and nothing is published.
                if (Indication)
                {
                    m_HeatingCoolingIndication = value;
                    m_Properties.ModifyPropertyValue(HEATINGCOOLINGSTATUS, value);
                    // Raised as a Command message carrying the enum's integer value, after the
                    // property store holds the new status.
                    this.FirePropertyChangedEvent(HEATINGCOOLINGSTATUS, (int)m_HeatingCoolingIndication, FieldBusMessageType.Command);
                }
            }
        }

        /// <summary>
        /// Heating takes priority: with both flags set the result is Heating, with neither it is
        /// None.
        /// </summary>
        private HeatingCoolingIndication GetHeatingCoolingIndicationStatus()
        {            
            HeatingCoolingIndication heatingCoolingIndication;
            if (m_HeatingIndication)
            {
                heatingCoolingIndication = HeatingCoolingIndication.Heating;
            }
            else if (m_CoolingIndication)
            {
                heatingCoolingIndication = HeatingCoolingIndication.Cooling;
            }
            else
            {
                heatingCoolingIndication = HeatingCoolingIndication.None;
            }
            return heatingCoolingIndication;
        }

        /// <summary>
        /// Temperature Indicator for the cooling
        /// </summary>
        public virtual bool CoolingIndicationUpdate
        {
            get { return m_CoolingIndication; }
            set
            {
                // Same flow as HeatingIndicationUpdate. A cooling flag shows only while the
                // heating flag is false, because GetHeatingCoolingIndicationStatus checks heating
                // first.
                m_CoolingIndication = value;
                this.HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Cooling Indication Change " + m_CoolingIndication + " urn " + this.Urn);
                }
            }
        }

        // Web Method
        public virtual Braroren.Open.Common.Enumerations.HVACMode GetTargetMode()
        {
            return m_TargetHVACMode;
        }
        [DeviceAction("SetTargetMode")]
        // Web Method
        public virtual void SetTargetMode(Braroren.Open.Common.Enumerations.HVACMode ModeValue)
        {
            // Goes through the virtual property rather than the field, so a subclass override of
            // TargetHVACMode receives the request.
            this.TargetHVACMode = ModeValue;
        }
        // Web Method
        public virtual HVACMode GetStatusMode()
        {
            return m_StatusHVACMode;
        }

        // Web Method
        public virtual TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            TargetComfortSetpointData setpointData =
                new TargetComfortSetpointData();
            // Converts the stored Celsius target into the current unit and narrows it to float.
            setpointData.SetpointValue =
                (float)Braroren.Framework.Validators.UnitsConverter.TemperatureConverter.
                    ConvertCelsiusTemperature(m_TargetComfortSetpoint, (TemperatureUnit)m_Units);
            setpointData.UnitValue = m_Units;
            return setpointData;
        }
        //Web Method
        public virtual void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            // Fahrenheit input is converted to Celsius in float arithmetic: 68 gives (68 - 32) * 5
            // / 9 = 20.0. Any other unit is stored unchanged, as if it were Celsius. The
            // assignment goes through the virtual TargetComfortSetpoint.
            TargetComfortSetpoint =
                (body.UnitValue == TemperatureUnits.Fahrenheit) ?
                    (body.SetpointValue - 32.0f) * 5.0f / 9.0f :
                    body.SetpointValue;
        }

        // Web Method
        [DeviceAction("SetTargetComfortSetpoint")]
        public void SetTargetComfortSetpoint(TemperatureUnits unit, float setpointValue)
        {
            // Wraps the two action arguments in a TargetComfortSetpointData and reuses the
            // conversion of the overload above.
            SetTargetComfortSetpoint(new TargetComfortSetpointData(setpointValue, unit));
        }
        // Web Method
        public virtual TemperatureUnits GetSetpointUnits()
        {
            return m_Units;
        }

        // Web Method
        public virtual TargetComfortSetpointData GetStatusSetpoint()
        {
            TargetComfortSetpointData setpointData = new TargetComfortSetpointData();
            // Heating mode reads the heating setpoint; every other mode reads the cooling
            // setpoint. The result is in m_Units, and NaN before the chosen setpoint has been
            // reported.
            if (HeatingCoolingMode == HeatingCoolingMode.Heating)
            {
                setpointData.SetpointValue =
                    (float)Braroren.Framework.Validators.UnitsConverter.TemperatureConverter.
                        ConvertCelsiusTemperature(m_StatusHeatingSetpoint, (TemperatureUnit)m_Units);
            }
            else
            {
                setpointData.SetpointValue =
                    (float)Braroren.Framework.Validators.UnitsConverter.TemperatureConverter.
                        ConvertCelsiusTemperature(m_StatusCoolingSetpoint, (TemperatureUnit)m_Units);
            }
            setpointData.UnitValue = m_Units;

            return setpointData;
        }
      
        [DeviceAction("SetSetpointUnits")]
        public virtual void SetSetpointUnits(TemperatureUnits tempUnit)
        {
            // Goes through UnitsSetpoint, which republishes the readings only when the unit really
            // changes.
            this.UnitsSetpoint = tempUnit;
        }
        [DeviceAction("SetPointStepUp")]
        public virtual void SetPointStepUp()
        {
            // In Unique mode the target rises by SETPOINT_STEP, for example 20.0 to 20.5. Eco and
            // any other mode leave it unchanged.
            switch (m_SetPointMode)
            {
                case SetPointMode.Unique:
                    TargetComfortSetpoint = TargetComfortSetpoint + SETPOINT_STEP;
                    break;
                case SetPointMode.Comfort:
                    // In Comfort mode the target is not incremented; it is set to the fixed value
                    // 1. SetPointStepDown sets -1 in the same case.
                    TargetComfortSetpoint = 1;
                    break;
                case SetPointMode.Eco:
                default:
                    break;
            }
        }
        [DeviceAction("SetPointStepDown")]
        public virtual void SetPointStepDown()
        {
            switch (m_SetPointMode) 
            {
                case SetPointMode.Unique:
                    // In Unique mode the target falls by SETPOINT_STEP, for example 20.0 to 19.5.
                    TargetComfortSetpoint = TargetComfortSetpoint - SETPOINT_STEP;
                    break;
                case SetPointMode.Comfort:
                    TargetComfortSetpoint = -1;
                    break;
                case SetPointMode.Eco:
                default:
                    break;
            }

        }

        [DeviceAction("SetHeatingCoolingMode")]
        public virtual void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
            // Writes through HeatingCoolingMode, whose setter in this class ignores the value.
            this.HeatingCoolingMode = heatingCoolingMode;
        }
        public virtual HeatingCoolingMode GetHeatingCoolingMode()
        {
            return this.HeatingCoolingMode;
        }

        /// <summary>
        /// Raised by FireSwitchPowerStatusEvent with the new heating-enable indication.
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        // Web Method
        public virtual bool GetTarget()
        {
            // The requested state (HeatingEnable), as opposed to GetStatus, which returns the
            // reported m_HeatingEnableIndication.
            return m_HeatingEnable;
        }
        // Web Method
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            this.HeatingEnable = target;
        }
        // Web Method
        public virtual bool GetStatus()
        {
            return m_HeatingEnableIndication;
        }

        // Web Method
        public virtual void Toggle()
        {

        }
        // Web Method
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // With no subscribers the event is null and the call does nothing.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        // Web Method
        public HeatingCoolingIndication GetHeatingCoolingIndication()
        {
            return m_HeatingCoolingIndication;
        }

        // Web Method
        public virtual TemperatureUnits GetUnits()
        {
            return m_Units;
        }
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            Units = temperatureUnit;
        }

        // Web Method
        public virtual double GetTemperature()
        {
            // Converts the Celsius reading into m_Units and rounds to one decimal. Math.Round with
            // no mode rounds a midpoint to even, so 21.25 gives 21.2.
            return Math.Round(Braroren.Framework.Validators.UnitsConverter.TemperatureConverter.
                ConvertCelsiusTemperature(m_Temperature, (TemperatureUnit)m_Units), 1);
        }
        
        /// <summary>
        /// Seeds the property store from the current state, so it should run after any
        /// configuration that is to appear here. "StatusSetpoint" and the temperature come from the
        /// same conversions the Update setters publish later, so they start as NaN when no reading
        /// exists yet.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.MixedThermostat,
                new Dictionary<string, object>
                            {
                                 {HEATINGCOOLINGMODE, this.HeatingCoolingMode}, 
                                 {"PowerState", this.HeatingEnableIndication}, 
                                 {"UnitsSetpoint", this.UnitsSetpoint}, 
                                 {"StatusSetpoint", this.GetStatusSetpoint().SetpointValue}, 
                                 {STATUSHVACMODE, this.StatusHVACMode},
                                 {HEATINGCOOLINGSTATUS, this.HeatingCoolingStatus},
                                 { "ThermostatType" , this.ThermostatType },
                                 { "SetPointMode" , this.SetPointMode },
                                 { "EncodingHVACMode" , this.EncodingHVACMode },
                                 { "StateIndication" , this.StateIndication },
                                 { SETPOINTTEMPERATURE, this.SetpointTemperature},
                                 { "Indication" , this.Indication },
                                 {TEMPERATURE, this.GetTemperature()}, 
                                 {"Unit", this.Units}
                            },
                new Dictionary<string, string>());
        }
    }
}
