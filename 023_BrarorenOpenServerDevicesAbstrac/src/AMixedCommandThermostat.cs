using Braroren.Framework.Validators.UnitsConverter;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// 1 bit control - Temperature Indication - 2 bytes
    /// 1 bit control - HeatingEnable
    /// 1 bit control - HeatingEnableIndication
    /// 1 bit control - HeatingIndication
    /// 1 bit control - CoolingIndication
    /// </summary>
    public abstract class AMixedCommandThermostat : ABasicDevice, IMixedCommandThermostat, IModeSetpointControlServiceV2
    {
        /// <summary>
        /// stored value of the heating cooling mode, it's off by default but as soon as we start retrieving the status
        /// from the hardware device we will set the correct values.
        /// </summary>
        protected HeatingCoolingMode m_HeatingCoolingMode = HeatingCoolingMode.Off;

        /// <summary>
        /// stored value of the device or hardware status heating setpoint.
        /// </summary>
        protected double m_StatusHeatingSetpoint = Double.NaN;

        /// <summary>
        /// stored value of the status (or hardware) mode of the device.
        /// </summary>
        protected HVACMode m_StatusHVACMode = HVACMode.ManualHeating;

        /// <summary>
        /// stored value of the target comfort setpoint, the temperature the user want.
        /// </summary>
        protected double m_TargetComfortSetpoint = 20.0;

        /// <summary>
        /// stored value of the target mode of the device, the mode that the user want the device to be.
        /// </summary>
        protected HVACMode m_TargetHVACMode = HVACMode.ManualHeating;

        /// <summary>
        /// stored value of the temperature, is NAN by default but should be changed ASAP to the value of the device.
        /// </summary>
        protected double m_Temperature = Double.NaN;

        /// <summary>
        /// stored value of the target heating enable state.
        /// </summary>
        protected bool m_HeatingEnable;

        /// <summary>
        /// stored value of the device or hardware status indicating if the device is heating.
        /// </summary>
        protected bool m_HeatingEnableIndication;

        /// <summary>
        /// stored value of the temperature units.
        /// </summary>
        protected TemperatureUnits m_Units;

        /// <summary>
        /// Exclusion of the device from group aggregation.
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        /// <summary>
        /// stored value of the HVAC Mode, if true we can use mode Heating(Off)
        /// </summary>
        protected bool m_FourBitsHVACMode;

        /// <summary>
        /// stored value of the device or hardware indicating if air is cooling.
        /// </summary>
        protected bool m_CoolingIndication;

        /// <summary>
        /// stored value of the device or hardware indicating if air is heating.
        /// </summary>
        protected bool m_HeatingIndication;

        /// <summary>
        /// stored heating cooling indication.
        /// </summary>
        protected HeatingCoolingIndication m_HeatingCoolingIndication;

        /// <summary>
        /// steep value that this thermostat adheres to
        /// </summary>
        public const double SETPOINT_STEP = 0.5;

        protected AMixedCommandThermostat(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) :
                    base(deviceID, urn, friendlyName)
        {
            // The metadata is read after the base constructor has run. The Units setter then
            // writes to m_Properties.
            ReadMetadataValues(xmlDoc);
        }

        protected AMixedCommandThermostat(int deviceID, string friendlyName, XmlDocument xmlDoc) :
            base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        public override void TestDevice()
        {
        }

        /// <summary>
        /// Sets some element to the DeviceProperties, that are specific to this type of Device.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The published values are computed here in the current units. Temperature and
            // StatusSetpoint are NaN until the device first reports them.
            m_Properties = new DeviceProperties(
                m_Urn,
                BasicType.Thermostat,
                new Dictionary<string, object>()
                {

                    {HEATINGCOOLINGMODE, HeatingCoolingMode},
                    {"PowerState", HeatingEnableIndication},           
                    {"UnitsSetpoint", UnitsSetpoint},
                    {"StatusSetpoint", GetStatusSetpoint().SetpointValue},
                    {STATUSHVACMODE, StatusHVACMode},
                    {HEATINGCOOLINGSTATUS, HeatingCoolingStatus},
                    {TEMPERATURE, this.GetTemperature()},    
                    {"Unit", Units}
                },
                new Dictionary<string, string>());
        }

        /// <summary>
        /// reads the metadata values for the specified device
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            // On any failure, including a null document or a Parameter without a Value child, the
            // units fall back to None. m_FourBitsHVACMode keeps whatever was read before the
            // failure.
            try
            {
                // Every Parameter element in the document is scanned, at any depth. If the same id
                // appears twice, the last one read wins.
                XmlNodeList xnl = xmlDoc.GetElementsByTagName("Parameter");
                if (xnl != null && xnl.Count > 0)
                {
                    foreach (XmlNode xn in xnl)
                    {
                        if (xn.Attributes["id"] != null && xn.Attributes["id"].Value == "TemperatureUnit")
                        {
                            // Enum.Parse throws on a value that is not a member name or number.
                            // The catch below then resets Units to None, so one bad parameter
                            // discards a unit already read.
                            TemperatureUnits temperatureUnit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), xn["Value"].InnerText);
                            // This goes through the Units setter, which publishes to m_Properties,
                            // so it runs after the base constructor.
                            this.Units = temperatureUnit;
                        }
                        else if (xn.Attributes["id"] != null && xn.Attributes["id"].Value == "FourBitsHVACMode")
                        {
                            // Boolean.Parse accepts only true or false, ignoring case. Any other
                            // text throws and leads to the catch.
                            this.m_FourBitsHVACMode = Boolean.Parse(xn["Value"].InnerText);
                        }
                    }
                }
                else
                    this.Units = TemperatureUnits.None;
            }
            catch (Exception)
            {
                this.Units = TemperatureUnits.None;
            }
        }

        #region properties

        /// <summary>
        /// Property exposing TargetHVACMode as m_TargetHVACMode.
        /// This property reads/writes m_TargetHVACMode.
        /// </summary>
        public virtual HVACMode TargetHVACMode
        {
            get { return m_TargetHVACMode; }
            set { m_TargetHVACMode = value; }
        }

        /// <summary>
        /// Property exposing the setpoint units as m_Units.
        /// This property reads/writes m_Units.
        /// </summary>
        public virtual TemperatureUnits UnitsSetpoint
        {
            get { return m_Units; }
            set
            {
                // Only a real change republishes, because temperature and status setpoint have to
                // be re-expressed in the new unit. Setting the same unit again publishes nothing.
                if (m_Units != value)
                {
                    m_Units = value;
                    // This reads the new unit, so it must come after the assignment. Otherwise the
                    // old unit's numbers would be published.
                    double currentTemperature = GetTemperature();

                    var currentStatusSetpoint = GetStatusSetpoint();

                    // Every value that depends on the unit is published together, so clients never
                    // see a new unit paired with a value in the old one.
                    m_Properties.ModifyPropertyValues(
                    new Dictionary<string, object>()
                {
                    {"UnitsSetpoint", UnitsSetpoint},
                    {"Unit",  m_Units}, 
                    {TEMPERATURE,  currentTemperature}, 
                    {"StatusSetpoint", currentStatusSetpoint.SetpointValue}
                });
                }
            }
        }

        /// <summary>
        /// Property exposing StatusHVACMode as my m_StatusHVACMode.
        /// This property reads/writes my m_StatusHVACMode.
        /// </summary>
        public virtual HVACMode StatusHVACMode
        {
            get { return m_StatusHVACMode; }
            set
            {
                // This stores the value without publishing. Use StatusHVACModeUpdate when the
                // change must reach m_Properties.
                m_StatusHVACMode = value;
            }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value.
        /// </summary>
        public HVACMode StatusHVACModeUpdate
        {
            get { return m_StatusHVACMode; }
            set
            {
                // Publishing happens only on a change. The plain StatusHVACMode setter writes the
                // same field but publishes nothing.
                if (m_StatusHVACMode != value)
                {
                    m_StatusHVACMode = value;
                    m_Properties.ModifyPropertyValue(STATUSHVACMODE, m_StatusHVACMode);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Mode Change " + m_StatusHVACMode + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Property exposing TargetComfortSetpoint as my m_TargetComfortSetpoint.
        /// This property reads/writes my m_TargetComfortSetpoint.
        /// </summary>
        public virtual double TargetComfortSetpoint
        {
            get { return m_TargetComfortSetpoint; }
            set
            {
                // The value is in Celsius. SetTargetComfortSetpoint converts Fahrenheit input
                // before it gets here.
                m_TargetComfortSetpoint = value;
            }
        }

        /// <summary>
        /// Property exposing StatusHeatingSetpoint as my m_StatusHeatingSetpoint.
        /// This property reads my m_StatusHeatingSetpoint.
        /// </summary>
        public virtual double StatusHeatingSetpoint
        {
            get
            {
                return m_StatusHeatingSetpoint;
            }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value.
        /// </summary>
        public double StatusHeatingSetpointUpdate
        {
            get
            {
                return m_StatusHeatingSetpoint;
            }
            set
            {
                // NaN never compares equal to itself, so assigning NaN while the stored value is
                // NaN still publishes again.
                if (m_StatusHeatingSetpoint != value)
                {
                    if (logger.IsDebugEnabled)
                    {
                        // This logs the previous setpoint, because it runs before the assignment
                        // below.
                        logger.Debug(DateTime.Now + " ###Event Thermostat Heating SetPoint Change " + m_StatusHeatingSetpoint + " urn " + Urn);
                    }

                    m_StatusHeatingSetpoint = value;

                    TargetComfortSetpointData setpointData = new TargetComfortSetpointData();
                    // The setpoint is stored in Celsius and published in the configured unit, as a
                    // float.
                    setpointData.SetpointValue = (float)TemperatureConverter
                        .ConvertCelsiusTemperature(this.m_StatusHeatingSetpoint, (TemperatureUnit)m_Units);
                    setpointData.UnitValue = m_Units;

                    m_Properties.ModifyPropertyValues(
                        new Dictionary<string, object>()
                        {
                            {"StatusSetpoint", setpointData.SetpointValue},
                            {"UnitsSetpoint", UnitsSetpoint}
                        });
                }
            }
        }

        /// <summary>
        /// Property exposing HeatingEnable as heatingEnable.
        /// This property reads/writes heatingEnable.
        /// </summary>
        public virtual bool HeatingEnable
        {
            get { return m_HeatingEnable; }
            set { m_HeatingEnable = value; }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value.
        /// </summary>
        public bool HeatingEnableIndicationUpdate
        {
            get { return m_HeatingEnableIndication; }
            set
            {
                if (m_HeatingEnableIndication != value)
                {
                    // The indication is written before the event is fired, so handlers that call
                    // GetStatus see the new state.
                    m_HeatingEnableIndication = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event Thermostat Heating Enable Change " + m_HeatingEnableIndication + " urn " + Urn);
                    }
                    m_Properties.ModifyPropertyValue("PowerState", m_HeatingEnableIndication);
                    // Subscribers get the event only on a real change, after PowerState has been
                    // updated.
                    FireSwitchPowerStatusEvent(m_HeatingEnableIndication);
                }
            }

        }

        /// <summary>
        /// Property exposing HeatingEnableIndication as heatingEnableIndication.
        /// This property reads/writes heatingEnableIndication.
        /// </summary>
        public virtual bool HeatingEnableIndication
        {
            get { return m_HeatingEnableIndication; }
            set { m_HeatingEnableIndication = value; }
        }

        /// <summary>
        /// Property exposing Temperature as m_Temperature.
        /// This property reads m_Temperature.
        /// </summary>
        public virtual double Temperature
        {
            get { return m_Temperature; }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value.
        /// </summary>
        public double TemperatureUpdate
        {
            get { return m_Temperature; }
            set
            {
                // The stored value stays in Celsius. Only the published value is converted and
                // rounded through GetTemperature.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    double currentTemperature = GetTemperature();
                    m_Properties.ModifyPropertyValue(TEMPERATURE, currentTemperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Event " + m_Temperature + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Property exposing Units as m_Units.
        /// This property reads/writes m_Units.
        /// </summary>
        public virtual TemperatureUnits Units
        {
            get { return m_Units; }
            set
            {
                // This is the same republish rule as UnitsSetpoint, since both setters write
                // m_Units. Changing the unit through either one gives the same published result.
                if (m_Units != value)
                {
                    m_Units = value;
                    double currentTemperature = GetTemperature();
                    TargetComfortSetpointData currentStatusSetpoint = GetStatusSetpoint();

                    m_Properties.ModifyPropertyValues(

                     new Dictionary<string, object>()
                {
                    {TEMPERATURE,  currentTemperature}, 
                    {"Unit",  m_Units}, 
                    {"StatusSetpoint",  currentStatusSetpoint.SetpointValue},
                    {"UnitsSetpoint", UnitsSetpoint}
                 });
                }
            }
        }

        /// <summary>
        /// Property exposing HeatingCoolingMode as m_HeatingCoolingMode.
        /// This property reads m_HeatingCoolingMode; setting has no effect here.
        /// </summary>
        public virtual HeatingCoolingMode HeatingCoolingMode
        {
            get { return m_HeatingCoolingMode; }
            // The setter ignores its value on purpose, so SetHeatingCoolingMode has no effect
            // here. Only HeatingCoolingModeUpdate changes the stored mode, unless a derived class
            // overrides this.
            set
            {
            }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value.
        /// This property reads/writes HeatingCoolingMode.
        /// </summary>
        public HeatingCoolingMode HeatingCoolingModeUpdate
        {
            get { return m_HeatingCoolingMode; }
            set
            {
                if (m_HeatingCoolingMode != value)
                {
                    m_HeatingCoolingMode = value;
                    double currentTemperature = GetTemperature();
                    TargetComfortSetpointData currentStatusSetpoint = GetStatusSetpoint();

                    // Temperature, unit and setpoint are republished alongside the mode, even
                    // though only the mode changed.
                    m_Properties.ModifyPropertyValues(
                     new Dictionary<string, object>()
                {
                    {TEMPERATURE,  currentTemperature}, 
                    {"Unit",  m_Units}, 
                    {HEATINGCOOLINGMODE, m_HeatingCoolingMode},       
                    {"StatusSetpoint", currentStatusSetpoint.SetpointValue},
                    {"UnitsSetpoint", UnitsSetpoint}
                });
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event AReversibleAirConditoner HeatingCoolingMode Change " + m_HeatingCoolingMode + " urn " + Urn);
                    }
                }
            }
        }

        public bool FourBitsHVACMode
        {
            get { return m_FourBitsHVACMode; }
            set { m_FourBitsHVACMode = value; }
        }

        /// <summary>
        /// Property exposing HeatingIndication as my heatingIndication.
        /// This property reads/writes heatingIndication.
        /// </summary>
        public virtual bool HeatingIndication
        {
            get { return m_HeatingIndication; }
            set
            {
                m_HeatingIndication = value;
            }
        }

        /// <summary>
        /// Property exposing CoolingIndication as my coolingIndication.
        /// This property reads/writes coolingIndication.
        /// </summary>
        public virtual bool CoolingIndication
        {
            get { return m_CoolingIndication; }
            set
            {
                m_CoolingIndication = value;
            }
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value and the heating cooling status.
        /// </summary>
        public virtual bool HeatingIndicationUpdate
        {
            get { return m_HeatingIndication; }
            set
            {
                // There is no change check here, so every update republishes the status and raises
                // a property event, even when the value is the same.
                m_HeatingIndication = value;
                // This recomputes the status from both indication bits. The order matters: the
                // field has to be written before this call.
                HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Heating Indication Change " + m_HeatingIndication + " urn " + Urn);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Heating cooling status.
        /// </summary>
        /// <value>The Heating cooling status.</value>
        public virtual HeatingCoolingIndication HeatingCoolingStatus
        {
            get
            {
                return m_HeatingCoolingIndication;
            }

            set
            {
                m_HeatingCoolingIndication = value;

                // The new status is both stored in the property set and raised as an event
                // carrying the enum's integer value.
                m_Properties.ModifyPropertyValue(HEATINGCOOLINGSTATUS, value);

                FirePropertyChangedEvent(HEATINGCOOLINGSTATUS, (int)m_HeatingCoolingIndication, FieldBusMessageType.Command);
            }
        }

        private HeatingCoolingIndication GetHeatingCoolingIndicationStatus()
        {
            HeatingCoolingIndication status;
            // Heating takes priority. If both indications are true, the status is Heat.
            if (m_HeatingIndication)
                status = HeatingCoolingIndication.Heating;
            else
                if (m_CoolingIndication)
                status = HeatingCoolingIndication.Cooling;
            else
                status = HeatingCoolingIndication.None;

            return status;
        }

        /// <summary>
        /// Property used by the iWedge sensor comunications, to update the value and the heating cooling status.
        /// </summary>
        public virtual bool CoolingIndicationUpdate
        {
            get { return m_CoolingIndication; }
            set
            {
                // Like HeatingIndicationUpdate, this always republishes, even if the value did not
                // change.
                m_CoolingIndication = value;
                HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ###Event Thermostat Cooling Indication Change " + m_CoolingIndication + " urn " + Urn);
                }
            }
        }
        #endregion

        #region iMixedCommandThermostat members

        /// <summary>
        /// Returns The Target Mode value submitted by standard GET eGPL command.
        /// </summary>
        /// <returns>The target HVAC mode.</returns>
        public virtual HVACMode GetTargetMode()
        {
            return m_TargetHVACMode;
        }

        /// <summary>
        /// Sets the Target Mode value submitted by standard SET eGPL command.
        /// </summary>
        /// <param name="ModeValue">Target Mode</param>
        [DeviceAction("SetTargetMode")]
        public virtual void SetTargetMode(HVACMode ModeValue)
        {
            TargetHVACMode = ModeValue;
        }

        /// <summary>
        /// Returns The Status Mode value submitted by standard GET eGPL command.
        /// </summary>
        /// <returns>The status HVAC mode.</returns>
        public virtual HVACMode GetStatusMode()
        {
            return m_StatusHVACMode;
        }

        /// <summary>
        /// Gets The Target Comfort Setpoint value submitted by standard GET eGPL command.
        /// </summary>
        /// <returns><see cref="TargetComfortSetpointData"/>The target setpoint in
        /// the unit configured in the driver</returns>
        public virtual TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            TargetComfortSetpointData targetSetpoint = new TargetComfortSetpointData();
            // The stored Celsius value is converted to the configured unit and narrowed to float.
            targetSetpoint.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(
                m_TargetComfortSetpoint, (TemperatureUnit)this.m_Units);
            targetSetpoint.UnitValue = m_Units;
            return targetSetpoint;
        }

        /// <summary>
        /// Sets The Target Comfort Setpoint value submitted by standard SET eGPL command.
        /// </summary>
        /// <param name="body">
        /// A data contract specifying the setpoint value and the units that should be used
        /// for the setpoint value.
        /// </param>
        public virtual void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            // Only Fahrenheit input is converted to Celsius, e.g. 68 F gives (68 - 32) * 5 / 9 =
            // 20 C. Any other unit value, including None, is stored as given, so the setpoint is
            // taken to be Celsius already.
            TargetComfortSetpoint = body.UnitValue == TemperatureUnits.Fahrenheit ?
                (body.SetpointValue - 32) * 5 / 9 : body.SetpointValue;
        }


        [DeviceAction("SetTargetComfortSetpoint")]
        public void SetTargetComfortSetpoint(TemperatureUnits unit, float setpointValue)
        {
            // This overload wraps its arguments in a data contract and applies the same Fahrenheit
            // rule.
            SetTargetComfortSetpoint(new TargetComfortSetpointData(setpointValue, unit));
        }

        /// <summary>
        /// Gets the units of the setpoint.
        /// </summary>
        public virtual TemperatureUnits GetSetpointUnits()
        {
            return m_Units;
        }

        /// <summary>
        /// Gets status setpoint
        /// </summary>
        /// <returns><see cref="TargetComfortSetpointData"/>The status setpoint in
        /// the unit configured in the driver</returns>
        public virtual TargetComfortSetpointData GetStatusSetpoint()
        {
            TargetComfortSetpointData statusSetpoint = new TargetComfortSetpointData();
            // While no status has been received, the stored value is NaN, and that is converted
            // as-is.
            statusSetpoint.SetpointValue = (float)TemperatureConverter.ConvertCelsiusTemperature(
                m_StatusHeatingSetpoint, (TemperatureUnit)this.m_Units);
            statusSetpoint.UnitValue = m_Units;
            return statusSetpoint;
        }

        /// <summary>
        /// Sets the units of the setpoint.
        /// </summary>
        [DeviceAction("SetSetpointUnits")]
        public virtual void SetSetpointUnits(TemperatureUnits tempUnit)
        {
            UnitsSetpoint = tempUnit;
        }

        /// <summary>
        /// Increments the current Target Temperature 
        /// </summary>
        [DeviceAction("SetPointStepUp")]
        public virtual void SetPointStepUp()
        {
            // The step is 0.5 in the stored Celsius value, whatever unit is shown; 20.0 becomes
            // 20.5. There is no upper or lower limit.
            TargetComfortSetpoint += SETPOINT_STEP;
        }

        /// <summary>
        /// Decrements the current Target Temperature 
        /// </summary>
        [DeviceAction("SetPointStepDown")]
        public virtual void SetPointStepDown()
        {
            // There is no lower limit here either; 20.0 becomes 19.5.
            TargetComfortSetpoint -= SETPOINT_STEP;
        }

        /// <summary>
        /// Method for setting the HeatingCooling Mode.
        /// </summary>
        /// <param name="heatingCoolingMode">The heating cooling mode</param>
        [DeviceAction("SetHeatingCoolingMode")]
        public virtual void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
            HeatingCoolingMode = heatingCoolingMode;
        }

        /// <summary>
        /// Returns The HeatingCoolingMode value submitted by standard GET eGPL command.
        /// </summary>
        /// <returns>The heating cooling mode.</returns>
        public virtual HeatingCoolingMode GetHeatingCoolingMode()
        {
            return HeatingCoolingMode;
        }

        #endregion

        /// <summary>
        /// A single logger is shared by all thermostat instances under the device-engine name.
        /// </summary>
        private static readonly log4net.ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region "ISwitchPowerService Implementation"

        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>
        /// Gets nominal output target value
        /// </summary>
        /// <returns>The heating enable target value.</returns>
        public virtual bool GetTarget()
        {
            return m_HeatingEnable;
        }

        /// <summary>
        /// Sets the nominal output target value
        /// </summary>
        /// <param name="target">the active value to set</param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            HeatingEnable = target;
        }

        /// <summary>
        /// gets the current status (output level)
        /// </summary>
        /// <returns>The heating enable indication.</returns>
        public virtual bool GetStatus()
        {
            return m_HeatingEnableIndication;
        }

        /// <summary>
        /// Toggle the current output level H/L or L/H
        /// </summary>
        public virtual void Toggle()
        {
            //to be overridden
        }

        /// <summary>
        /// Fires an event that the status of a switch power device has changed.
        /// </summary>
        /// <param name="status">The status of the switch power device.</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Null means no subscribers. The field is read twice, so an unsubscribe between the
            // check and the call is not guarded against.
            if (this.SwitchPowerStatusChange != null)
            {
                this.SwitchPowerStatusChange(status);
            }
        }
        #endregion

        #region ITemperatureIndicationService Members

        /// <summary>
        /// Gets the Heating/Cooling indication value.
        /// </summary>
        /// <returns><see cref="HeatingCoolingIndication"/>The current heating/cooling indication value of the device.</returns>
        public HeatingCoolingIndication GetHeatingCoolingIndication()
        {
            return this.m_HeatingCoolingIndication;
        }

        /// <summary>
        /// Gets the units in which the temperature is indicated.
        /// </summary>
        /// <returns><see cref="TemperatureUnits"/>The unit of the temperature.</returns>
        public virtual TemperatureUnits GetUnits()
        {
            return this.m_Units;
        }

        /// <summary>
        /// Sets the units in which the temperature is indicated.
        /// </summary>
        /// <param name="temperatureUnit"><see cref="TemperatureUnits"/>The temperature unit to set.</param>
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            this.Units = temperatureUnit;
        }

        /// <summary>
        /// Gets the value that is indicated as the ambient temperature in the unit that is provided by the GetUnits method.
        /// NAN, if temperature can not be measured.
        /// </summary>
        /// <returns>The ambient temperature indicated by the device.</returns>
        public virtual double GetTemperature()
        {
            // The temperature is converted from stored Celsius and rounded to one decimal, e.g.
            // 21.0 C in Fahrenheit is 69.8. NaN stays NaN.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(
                this.m_Temperature, (TemperatureUnit)this.m_Units), 1);
        }

        #endregion
    }
}
