using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using System;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Xml;
using System.Collections.Generic;
using Braroren.Framework.Validators.UnitsConverter;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// IHeatingCoolingThermostat Interface.
    /// </summary>
    public abstract class AHeatingCoolingThermostat : ABasicDevice, IHeatingCoolingThermostat, IModeSetpointControlService, ITemperatureIndicationService, ISwitchPowerService
    {
        /// <summary>
        /// A useful logger for debugging.
        /// </summary>
        private static readonly ILog logger = LogManager
            .GetLogger("Server.Core.DeviceEngine");
        /// <summary>
        /// Constant value indicating the thermostat's setpoint step increase (0.5)
        /// </summary>
        public const double SETPOINT_STEP = 0.5;
        /// <summary>
        /// local heating control enable setting
        /// </summary>
        protected bool m_HeatingEnable;
        /// <summary>
        /// local heating control enable indication
        /// </summary>
        protected bool m_HeatingEnableIndication;
        /// <summary>
        /// local heating and cooling control mode
        /// </summary>
        protected HeatingCoolingMode m_HeatingCoolingMode = HeatingCoolingMode.Heating;
        /// <summary>
        /// local cooling control setpoint 
        /// </summary>
        protected double m_StatusCoolingSetpoint = Double.NaN;
        /// <summary>
        /// local heating control setpoint 
        /// </summary>
        protected double m_StatusHeatingSetpoint = Double.NaN;
        /// <summary>
        /// assumed HVAC Mode on status response
        /// </summary>
        protected HVACMode m_StatusHVACMode = HVACMode.Off;
        /// <summary>
        /// local Temperature Unit configuration
        /// </summary>
        protected TemperatureUnits m_Units;
        /// <summary>
        /// local temperature setpoint configuration
        /// </summary>
        protected double m_TargetComfortSetpoint = 20.0;
        /// <summary>
        /// local Target HVAC Mode configuration
        /// </summary>
        protected HVACMode m_TargetHVACMode = HVACMode.Off;
        /// <summary>
        /// local Temperature Indication
        /// </summary>
        protected double m_Temperature = Double.NaN;
        /// <summary>
       /// local Group Control Environment Aggregation Flag
       /// </summary>
        protected bool m_GroupAggregationExclusion = false;
        /// <summary>
        /// Constructor of AHeatingCoolingThermostat Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        /// <param name="xmlDoc"></param>
        protected AHeatingCoolingThermostat(int deviceID, string urn, string friendlyName,XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Reads the unit before any property dictionary is built, so Units may publish through
            // m_Properties here; this relies on the base having set it up.
            ReadTemperatureUnit(xmlDoc);
        }
        /// <summary>
        /// Constructor of AHeatingCoolingThermostat Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="friendlyName"></param>
        /// <param name="xmlDoc"></param>
        protected AHeatingCoolingThermostat(int deviceID, string friendlyName,XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadTemperatureUnit(xmlDoc);
        }
        /// <summary>
        /// Test the device status test routines
        /// </summary>
        public override void TestDevice()
        {
        }
        /// <summary>
        /// Scans every "Parameter" element and keeps the last one whose id is "TemperatureUnit";
        /// with none present the unit stays at its default, and with no Parameter elements, or any
        /// parse failure, it falls back to Celsius.
        /// </summary>
        protected void ReadTemperatureUnit(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList xNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    foreach (XmlNode itemFunction in xNodeList)
                    {
                        if (itemFunction.Attributes["id"] != null && itemFunction.Attributes["id"].Value == "TemperatureUnit")
                        {
                            // Enum.Parse is case-sensitive and throws on an unknown name or a
                            // missing Value child, which lands in the catch below.
                            TemperatureUnits temperatureUnit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), itemFunction["Value"].InnerText);
                            Units = temperatureUnit;
                        }
                    }
                }
                else
                    Units = TemperatureUnits.Celsius;
            }
            catch (Exception)
            {
                // A null document, a bad unit name or a missing Value element all end up here as
                // Celsius.
                Units = TemperatureUnits.Celsius;
            }
        }

        /// <summary>
        /// The HVAC mode that have been set for control.
        /// </summary>
        public virtual HVACMode TargetHVACMode
        {
            get { return m_TargetHVACMode; }
            set { m_TargetHVACMode = value; }
        }
        /// <summary>
        /// The temperature units currently configured
        /// </summary>
        public virtual TemperatureUnits UnitsSetpoint
        {
            get { return m_Units; }
            set
            {
                // Setpoints and temperature are stored in Celsius, so a unit change only
                // re-renders them; the published temperature and setpoint are recomputed in the
                // new unit.
                if (m_Units != value)
                {
                    m_Units = value;
                    // Must run after m_Units is assigned, otherwise the old unit would be
                    // published.
                    double currentTemperature = GetTemperature();
                    TargetComfortSetpointData targetComfortSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "UnitsSetpoint", UnitsSetpoint }, { "Unit", m_Units }, { TEMPERATURE, currentTemperature }, { "StatusSetpoint", targetComfortSetpoint.SetpointValue } });
                }
            }
        }
        /// <summary>
        /// The indicated HVAC mode
        /// </summary>
        public virtual HVACMode StatusHVACMode
        {
            get { return m_StatusHVACMode; }
            set { m_StatusHVACMode = value; }
        }
        /// <summary>
        /// indicated HVAC mode
        /// </summary>
        public HVACMode StatusHVACModeUpdate
        {
            get { return m_StatusHVACMode; }
            set
            {
                // Only a real change publishes and logs, so repeated identical status reports stay
                // silent.
                if (m_StatusHVACMode != value)
                {
                    m_StatusHVACMode = value;
                    m_Properties.ModifyPropertyValue(STATUSHVACMODE, m_StatusHVACMode);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ###Event Thermostat Mode Change " + m_StatusHVACMode + " urn " + Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Get or set the Target Comfort Setpoint. 
        /// </summary>
        public virtual double TargetComfortSetpoint
        {
            get { return m_TargetComfortSetpoint; }
            set { m_TargetComfortSetpoint = value; }
        }
        /// <summary>
        /// The indicated Heating Setpoint
        /// </summary>
        public virtual double StatusHeatingSetpoint
        {
            get { return m_StatusHeatingSetpoint; }
        }
        /// <summary>
        /// latest responded Heating Setpoint. 
        /// </summary>
        public double StatusHeatingSetpointUpdate
        {
            get { return m_StatusHeatingSetpoint; }
            set
            {
                // NaN never equals itself, so assigning NaN always counts as a change and
                // republishes.
                if (m_StatusHeatingSetpoint != value)
                {
                    m_StatusHeatingSetpoint = value;
                    // The shared "StatusSetpoint" property shows only the setpoint for the active
                    // mode; a heating setpoint received while cooling is stored but not published.
                    if (m_HeatingCoolingMode == HeatingCoolingMode.Heating)
                    {
                        TargetComfortSetpointData targetComfortSetpoint = new TargetComfortSetpointData();
                        switch (m_Units)
                        {
                            case TemperatureUnits.Fahrenheit:
                                // Stored value is Celsius; for example 20.0 C is published as 68.0
                                // F.
                                targetComfortSetpoint.SetpointValue = (float)TemperatureConverter.CelsiusToFahrenheit(m_StatusHeatingSetpoint);
                                break;
                            default:
                                targetComfortSetpoint.SetpointValue = (float)m_StatusHeatingSetpoint;
                                break;
                        }
                        targetComfortSetpoint.UnitValue = m_Units;
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "StatusSetpoint", targetComfortSetpoint.SetpointValue }, { "UnitsSetpoint", UnitsSetpoint } });
                    }
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ###Event Thermostat Heating SetPoint Change " + m_StatusHeatingSetpoint + " urn " + Urn);
                    }
                }
            }
        }
        /// <summary>
        /// The indicated Cooling Setpoint
        /// </summary>
        public virtual double StatusCoolingSetpoint
        {
            get { return m_StatusCoolingSetpoint; }
        }
        /// <summary>
        /// latest responded Cooling Setpoint. 
        /// </summary>
        public double StatusCoolingSetpointUpdate
        {
            get { return m_StatusCoolingSetpoint; }
            set
            {
                // The log line runs before the assignment, so it shows the previous cooling
                // setpoint, not the new one.
                if (m_StatusCoolingSetpoint != value)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ###Event Thermostat Cooling SetPoint Change " + m_StatusCoolingSetpoint + " urn " + Urn);
                    }
                    m_StatusCoolingSetpoint = value;
                    // Published only while in cooling mode, mirroring the heating setpoint rule.
                    if (m_HeatingCoolingMode == HeatingCoolingMode.Cooling)
                    {
                        TargetComfortSetpointData targetComfortSetpoint = new TargetComfortSetpointData();
                        switch (m_Units)
                        {
                            case TemperatureUnits.Fahrenheit:
                                targetComfortSetpoint.SetpointValue = (float)TemperatureConverter.CelsiusToFahrenheit(m_StatusCoolingSetpoint);
                                break;
                            default:
                                targetComfortSetpoint.SetpointValue = (float)m_StatusCoolingSetpoint;
                                break;
                        }
                        targetComfortSetpoint.UnitValue = m_Units;
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "StatusSetpoint", targetComfortSetpoint.SetpointValue }, { "UnitsSetpoint", UnitsSetpoint } });
                    }
                }
            }
        }
        /// <summary>
        /// Set or get Heating Enable setting, on and off.
        /// </summary>
        public virtual bool HeatingEnable
        {
            get { return m_HeatingEnable; }
            set { m_HeatingEnable = value; }
        }
        /// <summary>
        /// latest responded HeatingEnable. 
        /// </summary>
        public bool HeatingEnableIndicationUpdate
        {
            get { return m_HeatingEnableIndication; }
            set
            {
                if (m_HeatingEnableIndication != value)
                {
                    m_HeatingEnableIndication = value;
                    // Both the property store and SwitchPowerStatusChange subscribers see the new
                    // power state; only the indication drives them, not HeatingEnable.
                    m_Properties.ModifyPropertyValue("PowerState", m_HeatingEnableIndication);
                    FireSwitchPowerStatusEvent(m_HeatingEnableIndication);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ###Event Thermostat Heating Enable Change " + m_HeatingEnableIndication + " urn " + Urn);
                    }
                }
            }
        }
        /// <summary>
        /// The indicated HeatingEnable
        /// </summary>
        public virtual bool HeatingEnableIndication
        {
            get { return m_HeatingEnableIndication; }
            set { m_HeatingEnableIndication = value; }
        }
        /// <summary>
        /// get the indicated temperature
        /// </summary>
        public virtual double Temperature
        {
            get { return  m_Temperature; }
        }
        /// <summary>
        /// latest responded temperature. 
        /// </summary>
        public double TemperatureUpdate
        {
            get { return m_Temperature; }
            set
            {
                // Stored in Celsius; GetTemperature converts and rounds to one decimal for
                // publishing.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    double currentTemperature = GetTemperature();
                    m_Properties.ModifyPropertyValue(TEMPERATURE, currentTemperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Event " + m_Temperature +" urn "+ Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Set or get temperature unit configuration of this thermostat
        /// </summary>
        public virtual TemperatureUnits Units
        {
            get { return m_Units; }
            set {
                // Same publishing as UnitsSetpoint, without the extra "UnitsSetpoint" key first;
                // both share m_Units, so either property changes the unit of the other.
                if (m_Units != value && m_Units != value)
                {
                    m_Units = value;
                    double currentTemperature = GetTemperature();
                    TargetComfortSetpointData targetComfortSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "Unit", m_Units }, { TEMPERATURE, currentTemperature }, { "StatusSetpoint", targetComfortSetpoint.SetpointValue },  { "UnitsSetpoint", UnitsSetpoint } });
                }
            }
        }
        /// <summary>
        /// Get heating and cooling mode setting; setting it has no effect
        /// </summary>
        public virtual HeatingCoolingMode HeatingCoolingMode
        {
            get { return m_HeatingCoolingMode; }
            // The setter ignores the value, so SetHeatingCoolingMode has no effect here unless a
            // subclass overrides this property; only HeatingCoolingModeUpdate changes the mode.
            set { }
        }
        /// <summary>
        /// latest responded Heating Cooling mode. 
        /// </summary>
        public HeatingCoolingMode HeatingCoolingModeUpdate
        {
            get { return m_HeatingCoolingMode; }
            set
            {
                if (m_HeatingCoolingMode != value)
                {
                    // Switching mode changes which stored setpoint is shown, so the setpoint and
                    // temperature are republished together with the mode.
                    m_HeatingCoolingMode = value;
                    double currentTemperature = GetTemperature();
                    TargetComfortSetpointData targetComfortSetpoint = GetStatusSetpoint();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { HEATINGCOOLINGMODE, m_HeatingCoolingMode }, { "StatusSetpoint", targetComfortSetpoint.SetpointValue }, { "UnitsSetpoint", UnitsSetpoint }, { TEMPERATURE, currentTemperature }, { "Unit", Units } });
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ###Event Thermostat HeatingCoolingMode Change " + m_HeatingCoolingMode + " urn " + Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Get the target accessory mode setting
        /// </summary>
        /// <returns></returns>
        public virtual HVACMode GetTargetMode()
        {
            return m_TargetHVACMode;
        }
        /// <summary>
        /// Set the accessory target mode
        /// </summary>
        /// <param name="ModeValue"></param>
        [DeviceAction("SetTargetMode")]
        public virtual void SetTargetMode(HVACMode ModeValue)
        {
            TargetHVACMode = ModeValue;
        }
        /// <summary>
        /// Get the status mode of the acessory
        /// </summary>
        /// <returns></returns>
        public virtual HVACMode GetStatusMode()
        {
            return m_StatusHVACMode;
        }
        /// <summary>
        /// Get the target setpoint from the accessory
        /// </summary>
        /// <returns></returns>
        public virtual TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            // The target is held in Celsius and converted to the configured unit on each read.
            double targetComfortSetpoint = TemperatureConverter.ConvertCelsiusTemperature(m_TargetComfortSetpoint, (TemperatureUnit)m_Units);
            TargetComfortSetpointData retVal = new TargetComfortSetpointData
            {
                SetpointValue = (float)targetComfortSetpoint,
                UnitValue = m_Units
            };
            return retVal;
        }
        /// <summary>
        /// Set the accessory target setpoints
        /// </summary>
        /// <param name="body"></param>
        public virtual void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            // Any unit other than Fahrenheit is taken as Celsius. Example: 68 F becomes (68 - 32)
            // * 5 / 9 = 20 C.
            TargetComfortSetpoint = body.UnitValue == TemperatureUnits.Fahrenheit ? (body.SetpointValue - 32.0f)*5.0f/9.0f : body.SetpointValue;
        }
        /// <summary>
        /// Set accessory Target Comfort Setpoint.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="setpointValue"></param>
        [DeviceAction("SetTargetComfortSetpoint")]
        public void SetTargetComfortSetpoint(TemperatureUnits unit,float setpointValue)
        {
            SetTargetComfortSetpoint(new TargetComfortSetpointData(setpointValue, unit));
        }
        /// <summary>
        /// Get setpoint units 
        /// </summary>
        /// <returns></returns>
        public virtual TemperatureUnits GetSetpointUnits()
        {
            return m_Units;
        }
        /// <summary>
        /// Get status setpoint
        /// </summary>
        /// <returns></returns>
        public virtual TargetComfortSetpointData GetStatusSetpoint()
        {
            TargetComfortSetpointData retVal = new TargetComfortSetpointData();
            double statusSetpoint = Double.NaN;
            // Any mode other than Heating or Cooling leaves the setpoint as NaN.
            switch (m_HeatingCoolingMode)
            {
                case HeatingCoolingMode.Heating:
                    statusSetpoint = m_StatusHeatingSetpoint;
                    break;
                case HeatingCoolingMode.Cooling:
                    statusSetpoint = m_StatusCoolingSetpoint;
                    break;
            }
            retVal.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(statusSetpoint, (TemperatureUnit)m_Units);
            retVal.UnitValue = m_Units;
            return retVal;
        }

        /// <summary>
        /// Set setpoint units.
        /// </summary>
        /// <param name="tempUnit"></param>
        [DeviceAction("SetSetpointUnits")]        
        public virtual void SetSetpointUnits(TemperatureUnits tempUnit)
        {
            UnitsSetpoint = tempUnit;
        }
        /// <summary>
        /// Step up accessory setpoint
        /// </summary>
        [DeviceAction("SetPointStepUp")]
        public virtual void SetPointStepUp()
        {
            // Steps in Celsius, 0.5 degrees at a time, with no upper or lower bound; in Fahrenheit
            // one step shows as 0.9 F.
            TargetComfortSetpoint += SETPOINT_STEP;
        }
        /// <summary>
        /// Step down accessory setpoint
        /// </summary>
        [DeviceAction("SetPointStepDown")]
        public virtual void SetPointStepDown()
        {
            TargetComfortSetpoint -= SETPOINT_STEP;
        }
        /// <summary>
        /// Set accessory setpoint control mode
        /// </summary>
        /// <param name="heatingCoolingMode"></param>
        [DeviceAction("SetHeatingCoolingMode")]
        public virtual void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
            HeatingCoolingMode = heatingCoolingMode;
        }
        /// <summary>
        /// Get accessory control mode
        /// </summary>
        /// <returns></returns>
        public virtual HeatingCoolingMode GetHeatingCoolingMode()
        {
            return HeatingCoolingMode;
        }

        /// <summary>
        /// Server application internal event callback
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;
        /// <summary>
        /// Get accessory HeatngEnable
        /// </summary>
        /// <returns></returns>
        public virtual bool GetTarget()
        {
            return m_HeatingEnable;
        }
        /// <summary>
        /// Set accessory HeatingEnable
        /// </summary>
        /// <param name="target"></param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            HeatingEnable = target;
        }
        /// <summary>
        /// Get accessory actual HeatingEnable
        /// </summary>
        /// <returns></returns>
        public virtual bool GetStatus()
        {
            return m_HeatingEnableIndication;
        }
        /// <summary>
        /// Toggle not used .
        /// </summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
        }
        /// <summary>
        /// Fire internal events for this thermostat
        /// </summary>
        /// <param name="status"></param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Null check avoids a NullReferenceException when nobody subscribes.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        /// <summary>
        /// Get units configured
        /// </summary>
        /// <returns></returns>
        public virtual TemperatureUnits GetUnits()
        {
            return m_Units;
        }
        /// <summary>
        /// Set thermostat temperature unit configuration
        /// </summary>
        /// <param name="temperatureUnit"></param>
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            Units = temperatureUnit;
        }
        /// <summary>
        /// Get the temperature in the configured units
        /// </summary>
        /// <returns></returns>
        public virtual double GetTemperature()
        {
            // Example: 21.37 C in Fahrenheit is 70.466, published as 70.5; NaN stays NaN until a
            // reading arrives.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(m_Temperature, (TemperatureUnit)m_Units), 1);
        }
        /// <summary>
        /// Internal routine to regenerate device proeprty dictionary
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // "StatusSetpoint" starts at 0 rather than the stored NaN setpoint until a setpoint or
            // mode update republishes it.
            m_Properties = new DeviceProperties(m_Urn, BasicType.HeatingCoolingThermostat,
                 new Dictionary<string, object> { { "PowerState", HeatingEnableIndication }, { "UnitsSetpoint", UnitsSetpoint }, { HEATINGCOOLINGMODE, HeatingCoolingMode }, { "StatusSetpoint", 0 }, { STATUSHVACMODE, m_StatusHVACMode }, { TEMPERATURE, GetTemperature() }, { "Unit", Units } }
                 , new Dictionary<string, string> { });
        }
    }
}
