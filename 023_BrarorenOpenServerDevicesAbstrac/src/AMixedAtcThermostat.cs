/*
 * Keeps the state of a thermostat that can heat or cool, stores every temperature in Celsius, and
 * republishes changes through m_Properties converted into the selected unit. Device or integration
 * code pushes status through the ...Update setters, most of which compare with the stored value,
 * write it and publish only on a real change. Client actions such as SetTargetMode,
 * SetTargetDefaultSetpoint and the step methods reach Target... setters that at most store a
 * value, or the virtual SendSetpointTemperature, which is empty here. The current setpoint is
 * derived as the default for the status HVAC mode and heating/cooling side plus a user shift, and
 * UpdateSetpointShiftingATC recomputes it whenever one of those inputs changes. Configuration
 * comes from Parameter elements of an XML document read in the constructors.
 */
using System; 
using System.Globalization;
using System.Xml;
using System.Collections.Generic;

using log4net;

using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using DevicePropertyNames = Braroren.Open.Server.Devices.AbstractDevices.ADevices.ABasicDevice;

using Braroren.Framework.Validators.UnitsConverter;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Base class for classes that implement the Mixed Atc Thermostat logical device
    /// </summary>
    public abstract class AMixedAtcThermostat : ABasicDevice, IMixedAtcThermostat
    {
        /// <summary>
        /// Shared by all instances. Every debug line below is guarded by IsDebugEnabled except the
        /// one in the catch block of ReadMetadataValues, and each line appends the device Urn.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region  constant setpoints
        /// <summary>
        /// Amount added to or subtracted from a stored setpoint by the step actions; for example a
        /// comfort default of 21.0 stepped up once becomes 21.5. A NaN setpoint stays NaN after a
        /// step, since NaN plus 0.5 is NaN.
        /// </summary>
        public const double  SETPOINT_STEP = 0.5;
        #endregion

        #region members
        /// <summary>
        /// Target on/off flag, written by SetTarget through HeatingEnable and read back by
        /// GetTarget; it is only stored, never sent anywhere by this class.
        /// </summary>
        protected bool m_HeatingEnable;
        /// <summary>
        /// Reported on/off status returned by GetStatus. This class never assigns it, so it stays
        /// false unless a subclass writes it.
        /// </summary>
        protected bool m_HeatingEnableIndication;
        /// <summary>
        /// One field serves both Units and UnitsSetpoint, so a single unit governs the measured
        /// temperature and every published setpoint. It is cast to TemperatureUnit for the
        /// converter, which relies on the two enums matching by underlying value.
        /// </summary>
        protected TemperatureUnits m_Units;
        protected ThermostatType m_ThermostatType;
        /// <summary>
        /// Comfort target in Celsius, 21.0 until metadata or the setter replaces it;
        /// GetTargetComfortSetpoint converts it into the current unit on the way out.
        /// </summary>
        protected double m_SetpointTemperature = 21.0;
        /// <summary>
        /// Base of the Standard-feature step actions. This class only reads it, in SetPointStepUp
        /// and SetPointStepDown.
        /// </summary>
        protected double m_ComfortSetpointTemperature = 21.0;
        /// <summary>
        /// Heating and cooling status setpoints in Celsius as reported through the ...Update
        /// setters; NaN until the first report arrives.
        /// </summary>
        protected double m_StatusCoolingSetpoint = double.NaN;
        protected double m_StatusHeatingSetpoint = double.NaN;
        /// <summary>
        /// Derived value: the default for the status HVAC mode and side plus m_SetpointShiftingATC,
        /// written only by UpdateSetpointShiftingATC. While it is NaN, GetStatusSetpoint for
        /// StandardHvac falls back to the heating or cooling status value.
        /// </summary>
        protected double m_StatusCurrentSetpoint = double.NaN;
        protected double m_Temperature = double.NaN;    // degrees Celsius
        /// <summary>
        /// Status mode changes only through HVACModeUpdate and target mode only through
        /// SetTargetMode; neither setter touches the other field.
        /// </summary>
        protected HVACMode m_StatusHVACMode = HVACMode.Standby;
        protected HVACMode m_TargetHVACMode = HVACMode.Standby;
        /// <summary>
        /// Chooses how GetStatusSetpoint and HeatingCoolingModeUpdate derive the published
        /// setpoint: HeatingCooling2Stages always uses the derived current setpoint, StandardHvac
        /// uses it once it is no longer NaN.
        /// </summary>
        protected ThermostatFeature m_ThermostatFeature = ThermostatFeature.StandardHvac;
        /// <summary>
        /// Selects between each heat and cool pair of defaults and status values; the ?:
        /// expressions below test only for Heating, so any other value is treated as cooling.
        /// </summary>
        protected HeatingCoolingMode m_HeatingCoolingMode = HeatingCoolingMode.Heating;
        protected EncodingHVACMode m_EncodingHVACMode = EncodingHVACMode.Cool0HvacHeat1Hvac;
        protected StateIndication m_StateIndication = StateIndication.Disabled;
        protected ShiftingRange m_ShiftingRange = ShiftingRange.Range5;
        /// <summary>
        /// Decides what the step actions send and what IsAtc returns; the two Alternative values
        /// also make both status setpoint getters return the derived current setpoint.
        /// </summary>
        protected SetPointTemperatureType m_SetPointTemperatureType = SetPointTemperatureType.ThreeTemperatureSetpointShift;
        protected int m_SetpointShifting;
        /// <summary>
        /// Added to the active default to form m_StatusCurrentSetpoint; reset to 0 on a status mode
        /// change when the feature is HeatingCooling2Stages.
        /// </summary>
        protected double m_SetpointShiftingATC = 0.0; // handled in device as int but always treated as double
        // default setpoints are managed by ETS application. This device have default slots for most features, they are not modifiable by ETS
        protected double m_DefaultComfortSetpointHeat = double.NaN;
        /// <summary>
        /// Defaults per HVAC mode and side, in Celsius and NaN until set.
        /// GetCurrentDefaultSetpointATC picks one of these eight, and a NaN pick makes the derived
        /// current setpoint NaN as well.
        /// </summary>
        protected double m_DefaultStandbySetpointHeat = double.NaN;
        protected double m_DefaultEcoSetpointHeat = double.NaN;
        protected double m_DefaultProtectionSetpointHeat = double.NaN;
        protected double m_DefaultComfortSetpointCool = double.NaN;
        protected double m_DefaultStandbySetpointCool = double.NaN;
        protected double m_DefaultEcoSetpointCool = double.NaN;
        protected double m_DefaultProtectionSetpointCool = double.NaN;
        /// <summary>
        /// Raw heating and cooling activity flags; GetHeatingCoolingIndicationStatus combines them
        /// with the current side into m_HeatingCoolingIndication.
        /// </summary>
        protected bool m_CoolingIndication;
        protected bool m_HeatingIndication;
        protected HeatingCoolingIndication m_HeatingCoolingIndication;
        /// <summary>
        /// Gate for HeatingCoolingStatus: while it is false that setter ignores every write, so the
        /// indication is frozen at its last value.
        /// </summary>
        protected bool m_Indication;
        protected bool m_GroupAggregationExclusion;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        protected AMixedAtcThermostat(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) : base(deviceID, urn, friendlyName)
        {
            // Runs after the base constructor returns. The setters it calls write through
            // m_Properties, so that object must exist by then; any exception is caught and logged
            // inside ReadMetadataValues and does not escape the constructor.
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Same as the constructor above without a urn; metadata is applied the same way.
        /// </summary>
        protected AMixedAtcThermostat(int deviceID, string friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }
        #region Specific IAtcThermostat Interface Methods

        /// <summary>
        /// Plain store with no publish; SetTarget writes through it and GetTarget reads the backing
        /// field.
        /// </summary>
        public virtual bool HeatingEnable
        {
            get { return m_HeatingEnable; }
            set { m_HeatingEnable = value; }
        }

        ///<summary>
        /// Gets HeatingCoolingMode
        /// </summary>
        public virtual HeatingCoolingMode HeatingCoolingMode
        {
            // Writing here changes the side silently: unlike HeatingCoolingModeUpdate it publishes
            // nothing, leaves the derived current setpoint as it was and does not re-derive the
            // indication.
            get { return m_HeatingCoolingMode; }
            set { m_HeatingCoolingMode = value; }
        }
        ///<summary>
        /// Gets HVACMode
        /// </summary>
        public virtual HVACMode HVACMode
        {
            // Returns the status mode, not the target. GetCurrentDefaultSetpointATC and the
            // default ...Update setters key off this value.
            get { return m_StatusHVACMode; }
        }
         /// <summary>
         /// Gets StatusHeatingSetpoint
         /// </summary>
        public virtual double StatusHeatingSetpoint
        {
            get
            {
                // In the two Alternative types one derived setpoint serves both sides, so this
                // getter and StatusCoolingSetpoint return the same value; in every other type each
                // returns its own status field.
                if (m_SetPointTemperatureType == SetPointTemperatureType.ThreeTemperatureSetpointShiftAlternative ||
                    m_SetPointTemperatureType == SetPointTemperatureType.SixTemperatureSetpointShiftAlternative)
                {
                   return m_StatusCurrentSetpoint;
                }
                
                return m_StatusHeatingSetpoint;
            }
        }
        /// <summary>
        /// Gets StatusCoolingSetpoint
        /// </summary>
        public virtual double StatusCoolingSetpoint
        {
            get 
            {
                if (m_SetPointTemperatureType == SetPointTemperatureType.ThreeTemperatureSetpointShiftAlternative ||
                    m_SetPointTemperatureType == SetPointTemperatureType.SixTemperatureSetpointShiftAlternative)
                {
                   return m_StatusCurrentSetpoint;
                }

                return m_StatusCoolingSetpoint;            
            }
        }

        ///<summary>
        /// Gets StatusCurrentSetpoint
        /// </summary>
        public virtual double StatusCurrentSetpoint
        {
            get { return m_StatusCurrentSetpoint; }
        }

        /// <summary>
        /// Gets Units
        /// </summary>
        public virtual TemperatureUnits Units
        {
            get { return m_Units; }
            set
            {
                // Only a real change publishes. m_Units is written first so that GetTemperature
                // and GetStatusSetpoint, which convert from Celsius with it, return values already
                // in the new unit; the temperature, both unit keys and the status setpoint then go
                // out in one batch.
                if (m_Units != value)
                {
                    m_Units = value;
                    double temperature = GetTemperature();
                    TargetComfortSetpointData sp = GetStatusSetpoint();
                    Dictionary<string, object> changedProperties = new Dictionary<string, object>();
                    changedProperties.Add(DevicePropertyNames.TEMPERATURE, temperature);
                    changedProperties.Add("Unit", m_Units);
                    changedProperties.Add("StatusSetpoint", sp.SetpointValue);
                    changedProperties.Add("UnitsSetpoint", UnitsSetpoint);
                    m_Properties.ModifyPropertyValues(changedProperties);
                }
            }
        }

        /// <summary>
        /// Gets UnitsSetpoint
        /// </summary>
        public virtual TemperatureUnits UnitsSetpoint
        {
            get { return m_Units; }
            set
            {
                // Same field and the same four keys as the Units setter, so setting either
                // property changes both unit properties; only the key order in the dictionary
                // differs.
                if (m_Units != value)
                {
                    m_Units = value;
                    double temperature = GetTemperature();
                    TargetComfortSetpointData sp = GetStatusSetpoint();
                    Dictionary<string, object> changedProperties = new Dictionary<string, object>();
                    changedProperties.Add("UnitsSetpoint", UnitsSetpoint);
                    changedProperties.Add("Unit", m_Units);
                    changedProperties.Add(DevicePropertyNames.TEMPERATURE, temperature);
                    changedProperties.Add("StatusSetpoint", sp.SetpointValue);
                    m_Properties.ModifyPropertyValues(changedProperties);
                }
            }
        }
        ///<summary>
        /// Gets ThermostatType
        /// </summary>
        public virtual ThermostatType ThermostatType
        {
            get { return m_ThermostatType; }
            set
            {
                // The log line runs before the assignment and so shows the old type. There is no
                // equality check, so every write republishes ThermostatType.
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event Thermostat Type Change " + m_ThermostatType + " urn " + Urn);
                m_ThermostatType = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          { "ThermostatType", m_ThermostatType}
                                                      });
                // Cooling and Heating types pin the side by writing the field directly: no
                // HEATINGCOOLINGMODE update is published and the derived setpoint is not
                // recomputed. Any other type leaves the side as it was.
                if (m_ThermostatType == ThermostatType.Cooling)
                {
                    m_HeatingCoolingMode = HeatingCoolingMode.Cooling;
                }
                else if (m_ThermostatType == ThermostatType.Heating)
                {
                   m_HeatingCoolingMode = HeatingCoolingMode.Heating;
                }

            }
        }

        /// <summary>
        /// Gets EncodingHVACMode
        /// </summary>
        public EncodingHVACMode EncodingHVACMode
        {
            get { return m_EncodingHVACMode; }
            set
            {
                // Logs the old value, then stores and republishes on every write, changed or not.
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event Encoding HVAC Mode Change " + m_EncodingHVACMode + " urn " + Urn);
                m_EncodingHVACMode = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                        {
                            { "EncodingHVACMode", m_EncodingHVACMode}
                        });
            }
        }

        /// <summary>
        /// Gets StateIndication
        /// </summary>
        public virtual StateIndication StateIndication
        {
            get { return m_StateIndication; }
            set
            {
                // Logs the old value and republishes on every write, even when the value is
                // unchanged.
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event State Indication Change " + m_StateIndication + " urn " + Urn);
                m_StateIndication = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          {"StateIndication", m_StateIndication}
                                                      });
            }
        }

        /// <summary>
        /// Gets Shifting_Range
        /// </summary>
        public virtual ShiftingRange ShiftingRange
        {
            get { return m_ShiftingRange; }
            set
            {
                // Stored without publishing; apart from its getter nothing in this class reads it.
                m_ShiftingRange = value;
            }
        }

        /// <summary>
        /// Gets IndicationMode
        /// </summary>
        public virtual bool Indication
        {
            get { return m_Indication; }
            set
            {
                // Turning this off does not clear the last HeatingCoolingStatus; it only makes
                // later writes to that setter no-ops. Published on every write.
                m_Indication = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          { "Indication", m_Indication}
                                                      });
            }
        }

        /// <summary>
        /// Gets SetpointTemperature
        /// </summary>
        public double SetpointTemperature
        {
            get { return (m_SetpointTemperature); }
            set
            {
                // The equality guard keeps repeated values from republishing. The value is
                // published in Celsius as stored, unlike StatusSetpoint and Temperature, which are
                // converted into m_Units.
                if (m_SetpointTemperature != value)
                {
                    m_SetpointTemperature = value;
                    m_Properties.ModifyPropertyValue(DevicePropertyNames.SETPOINTTEMPERATURE, m_SetpointTemperature);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " Event " + m_SetpointTemperature + " urn " + Urn);
                }
            }
        }

        /// <summary>
        /// Gets Heating Indication
        /// </summary>
        public virtual bool HeatingIndication
        {
            get { return m_HeatingIndication; }
            set { m_HeatingIndication = value; }
        }

        /// <summary>
        /// Gets Cooling Indication
        /// </summary>
        public virtual bool CoolingIndication
        {
            get { return m_CoolingIndication; }
            set { m_CoolingIndication = value; }
        }

        /// <summary>
        /// Gets Heating / Cooling Status
        /// </summary>
        public virtual HeatingCoolingIndication HeatingCoolingStatus
        {
            get { return m_HeatingCoolingIndication; }
            set
            {
                // Early return leaves both the field and the published property unchanged while
                // Indication is off, so callers such as HeatingCoolingModeUpdate and the
                // indication setters have no effect on the status then.
                if (!Indication) return;

                if (m_HeatingCoolingIndication != value)
                {
                    // A change goes both to the property store and to a change event that carries
                    // the enum as int with FieldBusMessageType.Period; an unchanged value triggers
                    // neither.
                    m_HeatingCoolingIndication = value;
                    m_Properties.ModifyPropertyValue(DevicePropertyNames.HEATINGCOOLINGSTATUS, value);
                    FirePropertyChangedEvent(DevicePropertyNames.HEATINGCOOLINGSTATUS,
                                             (int) m_HeatingCoolingIndication,
                                             FieldBusMessageType.Period);
                }
            }
        }

        /// <summary>
        /// Gets ThermostatFeature (standard,1or2 stages)
        /// </summary>
        public virtual ThermostatFeature ThermostatFeature
        {
            get { return m_ThermostatFeature; }
            set
            {
                // The feature itself is not published as a property; instead IS_ATC is recomputed
                // from the virtual IsAtc and republished on every write, so a subclass whose IsAtc
                // depends on the feature stays current.
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event Thermostat Feature Change " + m_ThermostatFeature + " urn " + Urn);
                m_ThermostatFeature = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          { DevicePropertyNames.IS_ATC, IsAtc()}
                                                      });
            }
        }

        /// <summary>
        /// Gets SetPointTemperatureType
        /// </summary>
        public SetPointTemperatureType SetPointTemperatureType
        {
            get { return m_SetPointTemperatureType; }
            set
            {
                // SetPointModeAtc becomes true for every type except None, while the base IsAtc is
                // true only for the two Alternative types; for example
                // ThreeTemperatureSetpointShift publishes SetPointModeAtc true and IS_ATC false.
                if (m_SetPointTemperatureType != value)
                {
                    m_SetPointTemperatureType = value;
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " Event " + m_SetPointTemperatureType + " urn " + Urn);
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          { "SetPointModeAtc", m_SetPointTemperatureType != SetPointTemperatureType.None},
                                                          { DevicePropertyNames.IS_ATC, IsAtc()}
                                                      });
                }
            }
        }
        ///<summary>
        /// Gets Target HVACMode
        /// </summary>
        public virtual HVACMode TargetHVACMode
        {
            get { return m_TargetHVACMode; }
            // Stores only; nothing here sends it on or changes the status mode.
            set { m_TargetHVACMode = value; }
        }
        /// <summary>
        /// Gets or sets the target Heating / Cooling mode
        /// </summary>
        /// <value>The target heating cooling mode.</value>
        public virtual HeatingCoolingMode TargetHeatingCoolingMode
        {
            set
            {
                // Write-only and silent like the HeatingCoolingMode setter: the side changes, but
                // no property is published, no setpoint is recomputed and the indication is not
                // re-derived.
                m_HeatingCoolingMode = value;
            }
        }
        ///<summary>
        /// Gets Target ComfortSetpoint
        /// </summary>
        public virtual double TargetComfortSetpoint
        {
            set 
            {        
            }
        }
        /// <summary>
        /// Gets or sets the default comfort setpoint heat for HeatingCooling features
        /// </summary>
        /// <value>The target default comfort setpoint heat.</value>
        public virtual double TargetDefaultComfortSetpointHeat
        {
            set

            {
                // These Target default setters store the raw value without the publish and
                // recompute that the matching ...Update setters perform; a later ...Update with
                // the same value then sees no change and publishes nothing.
                m_DefaultComfortSetpointHeat = value;
            }
        }
        /// <summary>
        /// Gets or sets the target default standby setpoint heat.
        /// </summary>
        /// <value>The target default standby setpoint heat.</value>
        public virtual double TargetDefaultStandbySetpointHeat
        {
            set
            {
            }
        }
        /// <summary>
        /// Gets or sets the target default eco setpoint heat.
        /// </summary>
        /// <value>The target default eco setpoint heat.</value>
        public virtual double TargetDefaultEcoSetpointHeat
        {
            set
            {
                m_DefaultEcoSetpointHeat = value;
            }
        }
        /// <summary>
        /// Gets or sets the target default protection setpoint heat.
        /// </summary>
        /// <value>The target default protection setpoint heat.</value>
        public virtual double TargetDefaultProtectionSetpointHeat
        {
            set
            {
                m_DefaultProtectionSetpointHeat = value;
            }
        }
        /// <summary>
        /// Gets or sets the default comfort setpoint cool for HeatingCooling features
        /// </summary>
        /// <value>The target default comfort setpoint cool.</value>
        public virtual double TargetDefaultComfortSetpointCool
        {
            set
            {
                m_DefaultComfortSetpointCool = value;
            }
        }
        /// <summary>
        /// Gets or sets the target default standby setpoint cool.
        /// </summary>
        /// <value>The target default standby setpoint cool.</value>
        public virtual double TargetDefaultStandbySetpointCool
        {
            set
            {
                m_DefaultStandbySetpointCool = value;
            }
        }
        /// <summary>
        /// Gets or sets the target default eco setpoint cool.
        /// </summary>
        /// <value>The target default eco setpoint cool.</value>
        public virtual double TargetDefaultEcoSetpointCool
        {
            set
            {
                m_DefaultEcoSetpointCool = value;
            }
        }
        /// <summary>
        /// Gets or sets the target default protection setpoint cool.
        /// </summary>
        /// <value>The target default protection setpoint cool.</value>
        public virtual double TargetDefaultProtectionSetpointCool
        {
            set
            {
                m_DefaultProtectionSetpointCool = value;
            }
        }

        /// <summary>
        /// Gets the default comfort setpoint heat update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default comfort setpoint heat update.
        /// </value>
        public double DefaultComfortSetpointHeatUpdate
        {
            get { return m_DefaultComfortSetpointHeat; }
            set
            {
                // DEFAULT_COMFORT_SETPOINT always shows the active side, so it is published only
                // while heating; the recompute runs only in Comfort because only then does this
                // default feed the derived setpoint. Example: heating, Comfort, shift 0.5, new
                // value 22.0 publishes 22.0 and a status setpoint of 22.5 °C. NaN never equals
                // NaN, so writing NaN over NaN passes the guard.
                if (m_DefaultComfortSetpointHeat != value)
                {
                    // Logged before the assignment, so the line shows the previous value; the
                    // other default setters below follow the same order.
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat comfort Heating SetPoint Change " + m_DefaultComfortSetpointHeat + " urn " + Urn);
                    m_DefaultComfortSetpointHeat = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Heating)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_COMFORT_SETPOINT, m_DefaultComfortSetpointHeat);
                    }
                    if (HVACMode == HVACMode.Comfort)
                    {
                        // The recompute publishes StatusSetpoint in its own call, separate from
                        // the DEFAULT_COMFORT_SETPOINT publish above.
                        UpdateSetpointShiftingATC(); 
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default comfort setpoint cool update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default comfort setpoint cool update.
        /// </value>
        public double DefaultComfortSetpointCoolUpdate
        {
            get { return m_DefaultComfortSetpointCool; }
            set
            {
                // Mirror of the heating comfort setter: publishes only while the side is Cooling
                // and recomputes only in Comfort mode.
                if (m_DefaultComfortSetpointCool != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat comfort cooling SetPoint Change " + m_DefaultComfortSetpointCool + " urn " + Urn);
                    m_DefaultComfortSetpointCool = value;
                    if (HeatingCoolingMode ==
                        HeatingCoolingMode.Cooling)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_COMFORT_SETPOINT, m_DefaultComfortSetpointCool);
                    }
                    if (HVACMode == HVACMode.Comfort)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default standby setpoint heat update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default standby setpoint heat update.
        /// </value>
        public double DefaultStandbySetpointHeatUpdate
        {
            get { return m_DefaultStandbySetpointHeat; }
            set
            {
                // Same pattern keyed to Standby: a new heating standby default reaches the derived
                // setpoint only while the status mode is Standby and is published only while
                // heating.
                if (m_DefaultStandbySetpointHeat != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Standby Heating SetPoint Change " + m_DefaultStandbySetpointHeat + " urn " + Urn);
                    m_DefaultStandbySetpointHeat = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Heating)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_STANDBY_SETPOINT, m_DefaultStandbySetpointHeat);
                    }
                    if (HVACMode == HVACMode.Standby)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default standby setpoint cool update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default standby setpoint cool update.
        /// </value>
        public double DefaultStandbySetpointCoolUpdate
        {
            get { return m_DefaultStandbySetpointCool; }
            set
            {
                // Cooling standby counterpart: published only while cooling, recomputed only in
                // Standby.
                if (m_DefaultStandbySetpointCool != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Standby cooling SetPoint Change " + m_DefaultStandbySetpointCool + " urn " + Urn);
                    m_DefaultStandbySetpointCool = value;
                    if (HeatingCoolingMode ==
                        HeatingCoolingMode.Cooling)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_STANDBY_SETPOINT, m_DefaultStandbySetpointCool);
                    }
                    if (HVACMode == HVACMode.Standby)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default eco setpoint heat update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default eco setpoint heat update.
        /// </value>
        public double DefaultEcoSetpointHeatUpdate
        {
            get { return m_DefaultEcoSetpointHeat; }
            set
            {
                // Economy heating default: published only while heating, and the derived setpoint
                // is refreshed only while the status mode is Economy.
                if (m_DefaultEcoSetpointHeat != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Eco Heating SetPoint Change " + m_DefaultEcoSetpointHeat + " urn " + Urn);
                    m_DefaultEcoSetpointHeat = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Heating)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_ECO_SETPOINT, m_DefaultEcoSetpointHeat);
                    }
                    if (HVACMode == HVACMode.Economy)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default eco setpoint cool update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default eco setpoint cool update.
        /// </value>
        public double DefaultEcoSetpointCoolUpdate
        {
            get { return m_DefaultEcoSetpointCool; }
            set
            {
                // Economy cooling default: published only while cooling, refreshed only in
                // Economy.
                if (m_DefaultEcoSetpointCool != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Eco cooling SetPoint Change " + m_DefaultEcoSetpointCool + " urn " + Urn);
                    m_DefaultEcoSetpointCool = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Cooling)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_ECO_SETPOINT, m_DefaultEcoSetpointCool);
                    }
                    if (HVACMode == HVACMode.Economy)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default protection setpoint heat update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default protection setpoint heat update.
        /// </value>
        public double DefaultProtectionSetpointHeatUpdate
        {
            get { return m_DefaultProtectionSetpointHeat; }
            set
            {
                // Protection heating default: published only while heating, refreshed only while
                // the status mode is BuildingProtection.
                if (m_DefaultProtectionSetpointHeat != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Protection Heating SetPoint Change " + m_DefaultProtectionSetpointHeat + " urn " + Urn);
                    m_DefaultProtectionSetpointHeat = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Heating)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_PROTECTION_SETPOINT, m_DefaultProtectionSetpointHeat);
                    }
                    if (HVACMode == HVACMode.BuildingProtection)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default protection setpoint cool update.
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        /// <value>
        /// The default protection setpoint cool update.
        /// </value>
        public double DefaultProtectionSetpointCoolUpdate
        {
            get { return m_DefaultProtectionSetpointCool; }
            set
            {
                // Protection cooling default: published only while cooling, refreshed only in
                // BuildingProtection.
                if (m_DefaultProtectionSetpointCool != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat Protection cooling SetPoint Change " + m_DefaultProtectionSetpointCool + " urn " + Urn);
                    m_DefaultProtectionSetpointCool = value;
                    if (HeatingCoolingMode == 
                        HeatingCoolingMode.Cooling)
                    {
                        m_Properties.ModifyPropertyValue(DevicePropertyNames.DEFAULT_PROTECTION_SETPOINT, m_DefaultProtectionSetpointCool);
                    }
                    if (HVACMode == HVACMode.BuildingProtection)
                    {
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the combined set point .
        /// </summary>
        /// <value>
        /// The combined set point.
        /// </value>
        public TargetSetpointsData CombinedSetPointHeating
        {
            get
            {
                // Snapshot of the four heating defaults narrowed to float; a NaN default stays NaN
                // and the unit fields of the result are not set here. GetTargetDefaultSetpoints
                // returns this while heating.
                TargetSetpointsData csp = new TargetSetpointsData
                {
                    ComfortSetpointValue = (float)
                        m_DefaultComfortSetpointHeat,
                    StandbySetpointValue = (float)
                        m_DefaultStandbySetpointHeat,
                    EcoSetpointValue = (float)m_DefaultEcoSetpointHeat,
                    BuildingProtectionSetpointValue = (float)
                        m_DefaultProtectionSetpointHeat
                };
                return csp;
            }
        }
        /// <summary>
        /// Gets the combined set point .
        /// </summary>
        /// <value>
        /// The combined set point.
        /// </value>
        public TargetSetpointsData CombinedSetPointCooling
        {
            get
            {
                // Cooling counterpart built the same way from the four cooling defaults.
                TargetSetpointsData csp = new TargetSetpointsData
                {
                    ComfortSetpointValue = (float)
                        m_DefaultComfortSetpointCool,
                    StandbySetpointValue = (float)
                        m_DefaultStandbySetpointCool,
                    EcoSetpointValue = (float)m_DefaultEcoSetpointCool,
                    BuildingProtectionSetpointValue = (float)
                        m_DefaultProtectionSetpointCool
                };
                return csp;
            }
        }

        /// <summary>
        /// Gets StatusHeatingSetpoint Update
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public double StatusHeatingSetpointUpdate
        {
            get { return m_StatusHeatingSetpoint; }
            set
            {
                // The value is always stored, but StatusSetpoint is republished only while
                // heating, converted into m_Units and narrowed to float. The derived current
                // setpoint is not touched here.
                if (m_StatusHeatingSetpoint != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Heating SetPoint Change " + m_StatusHeatingSetpoint + " urn " + Urn);
                    m_StatusHeatingSetpoint = value;
                    if (HeatingCoolingMode == HeatingCoolingMode.Heating)
                    {
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                      {
                                                          { "StatusSetpoint", (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusHeatingSetpoint,  (TemperatureUnit)m_Units)}
                                                      });
                    }
                }
            }
        }

        /// <summary>
        /// Gets StatusCoolingSetpoint Update
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public double StatusCoolingSetpointUpdate
        {
            get { return m_StatusCoolingSetpoint; }
			set
			{
				// Same as the heating variant, but the side test reads the field
				// m_HeatingCoolingMode rather than the virtual HeatingCoolingMode property, so a
				// subclass override of that property does not affect this check.
				if (m_StatusCoolingSetpoint != value)
				{
					if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Cooling SetPoint Change " + m_StatusCoolingSetpoint + " urn " + Urn);
					m_StatusCoolingSetpoint = value;
					if(m_HeatingCoolingMode == 
						HeatingCoolingMode.Cooling)
					{
						m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                                     {
                                                         { "StatusSetpoint", (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusCoolingSetpoint,  (TemperatureUnit)m_Units)}
                                                     });
					}
				}                            
				
			}
        }

        /// <summary>
        /// Gets SetpointShiftingATCUpdate. changed only by user or integration
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public double SetpointShiftingATCUpdate
        {
            get { return m_SetpointShiftingATC; }
            set
            {
                // A new shift is applied at once through UpdateSetpointShiftingATC. Example:
                // Comfort, heating, comfort default 21.0, shift set to 1.5, so the current
                // setpoint becomes 22.5 °C and is published in m_Units.
                if (m_SetpointShiftingATC != value)
                {
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Current SetPoint shifting (ATC) Change " + m_SetpointShiftingATC + " urn " + Urn);
                    m_SetpointShiftingATC = value;
                    UpdateSetpointShiftingATC();
                }
            }
        }

        /// <summary>
        /// Gets Temperature
        /// </summary>
        public virtual double Temperature
        {
            get { return m_Temperature; }
        }

        /// <summary>
        /// Gets Temperature update
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public double TemperatureUpdate
        {
            get { return m_Temperature; }
            set
            {
                // Compared and stored in Celsius but published through GetTemperature, converted
                // and rounded to one decimal; a change from 21.01 to 21.02 °C is stored and
                // republished although the published value stays 21.0.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    m_Properties.ModifyPropertyValue(DevicePropertyNames.TEMPERATURE, GetTemperature());
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " Event " + (m_Temperature) + " urn " + Urn);                  
                }
            }
        }
        ///<summary>
        /// Gets Status HVACMode
        /// </summary>
        public virtual HVACMode StatusHVACMode
        {
            get { return m_StatusHVACMode; }
        }

        /// <summary>
        /// Gets StatusHVACMode Update
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public HVACMode HVACModeUpdate
        {
            get { return m_StatusHVACMode; }
            set
            {
                if (m_StatusHVACMode != value)
                {
                    m_StatusHVACMode = value;
                    m_Properties.ModifyPropertyValue(DevicePropertyNames.STATUSHVACMODE, m_StatusHVACMode);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Mode Change " + m_StatusHVACMode + " urn " + Urn);
                    // With the two-stage feature the shift is zeroed and the setpoint rebuilt from
                    // the new mode's default. Example: Comfort heat 21.0 with shift 1.5 gives
                    // 22.5; switching to Economy with eco heat 18.0 gives 18.0. Other features
                    // keep the shift and skip the recompute.
                    if (ThermostatFeature == ThermostatFeature.HeatingCooling2Stages)
                    {
                        m_SetpointShiftingATC = 0; // reset set point shifting for KNX ATC
                        UpdateSetpointShiftingATC();
                    }
                }
            }
        }

        /// <summary>
        /// Gets HeatingCoolingModeUpdate
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public HeatingCoolingMode HeatingCoolingModeUpdate
        {
            get { return m_HeatingCoolingMode; }
            set
            {
                if (m_HeatingCoolingMode != value)
                {
                    Dictionary<string, object> changedProperties = new Dictionary<string, object>();
                    // The field is written before any lookups, so the defaults, status setpoint
                    // and indication computed below all follow the new side.
                    m_HeatingCoolingMode = value;
                    if (ThermostatFeature ==
                        ThermostatFeature.HeatingCooling2Stages)
                    {
                        // For two-stage thermostats the four DEFAULT_* keys switch to the new
                        // side's values, and UpdateSetpointShiftingATC publishes StatusSetpoint in
                        // its own call before this batch is sent.
                        if (m_HeatingCoolingMode == HeatingCoolingMode.Heating)
                        {
                            changedProperties.Add(DevicePropertyNames.DEFAULT_COMFORT_SETPOINT, m_DefaultComfortSetpointHeat);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_STANDBY_SETPOINT, m_DefaultStandbySetpointHeat);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_ECO_SETPOINT, m_DefaultEcoSetpointHeat);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_PROTECTION_SETPOINT, m_DefaultProtectionSetpointHeat);
                        }
                        else
                        {
                            changedProperties.Add(DevicePropertyNames.DEFAULT_COMFORT_SETPOINT, m_DefaultComfortSetpointCool);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_STANDBY_SETPOINT, m_DefaultStandbySetpointCool);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_ECO_SETPOINT, m_DefaultEcoSetpointCool);
                            changedProperties.Add(DevicePropertyNames.DEFAULT_PROTECTION_SETPOINT, m_DefaultProtectionSetpointCool);
                        }
                        UpdateSetpointShiftingATC(); 
                    }
                    else
                    {
                        // Other features publish the status setpoint that GetStatusSetpoint picks
                        // for the new side, already converted into m_Units.
                        TargetComfortSetpointData setpointData = GetStatusSetpoint();
                        changedProperties.Add("StatusSetpoint", setpointData.SetpointValue);
                    }
                    // Re-derives the indication for the new side; for example an active heating
                    // flag with the side now Cooling turns it to None, provided Indication is on.
                    HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();
                    changedProperties.Add(DevicePropertyNames.HEATINGCOOLINGMODE, m_HeatingCoolingMode);
                    // All keys gathered above go out in one call, after HeatingCoolingStatus has
                    // already published its own change.
                    m_Properties.ModifyPropertyValues(changedProperties);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event AMixedAtcThermostat HeatingCoolingMode Change " + m_HeatingCoolingMode + " urn " + Urn);
                }
            }
        }

        /// <summary>
        /// Gets Heating Indication
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public virtual bool HeatingIndicationUpdate
        {
            get { return m_HeatingIndication; }
            set
            {
                // No equality check here; repeated writes are filtered one step later by
                // HeatingCoolingStatus, which publishes only on a real change and only while
                // Indication is on.
                m_HeatingIndication = value;
                HeatingCoolingStatus  = GetHeatingCoolingIndicationStatus(); 
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Heating Indication Change " + m_HeatingIndication + " urn " + Urn);
            }
        }

        /// <summary>
        /// Gets CoolingIndicationUpdate
        /// Update property means fire a property changed and must be called only on status change
        /// </summary>
        public virtual bool CoolingIndicationUpdate
        {
            get { return m_CoolingIndication; }
            set
            {
                m_CoolingIndication = value;
                // Same flow as HeatingIndicationUpdate for the cooling flag.
                HeatingCoolingStatus = GetHeatingCoolingIndicationStatus();
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ###Event MixedAtcThermostat Cooling Indication Change " + m_CoolingIndication + " urn " + Urn);
            }
        }

        /// <summary>
        /// A flag counts only when it matches the current side, so an active heating flag while
        /// Cooling yields None; with both flags set, the side decides which one is reported.
        /// </summary>
        private HeatingCoolingIndication GetHeatingCoolingIndicationStatus()
        {
            HeatingCoolingIndication hci = HeatingCoolingIndication.None;
            if (m_HeatingIndication && HeatingCoolingMode == HeatingCoolingMode.Heating)
            {
                hci = HeatingCoolingIndication.Heating;
            }
            else if (m_CoolingIndication && HeatingCoolingMode == HeatingCoolingMode.Cooling)
            {
                hci = HeatingCoolingIndication.Cooling;
            }
            return hci;
        }
        /// <summary>
        /// Tests a device.
        /// </summary>
        public override void TestDevice()
        {
        }
        /// <summary>
        /// Read all XML parameters operational data values 
        /// </summary>
        /// <param name="xmlDoc">xmlDocument</param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Searches the whole document for Parameter elements and applies them in document
                // order through the public setters, so each one publishes exactly as it would at
                // run time.
                XmlNodeList parametersXmlNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (parametersXmlNodeList != null && parametersXmlNodeList.Count > 0)
                {
                    foreach (XmlNode node in parametersXmlNodeList)
                    {
                        // Parameters without an id attribute are skipped; ids not listed below
                        // fall to default and are ignored. Matching is exact and case-sensitive.
                        if (node.Attributes["id"] != null)
                        {
                            switch (node.Attributes["id"].Value)
                            {                                    
                                case "ThermostatFeature":
                                    // Enum.Parse is case-sensitive, throws on an unknown name and
                                    // also accepts a numeric string. A Parameter without a Value
                                    // child makes node["Value"] null and throws as well.
                                    ThermostatFeature thermostatFeature =
                                         (ThermostatFeature)
                                         Enum.Parse(typeof(ThermostatFeature), node["Value"].InnerText);
                                    // Assigning the property rather than the field republishes
                                    // IS_ATC as the parameter is read.
                                    ThermostatFeature = thermostatFeature;
                                    break;
                                case "ThermostatType":
                                    ThermostatType thermostatType =
                                                (ThermostatType)
                                                Enum.Parse(typeof(ThermostatType), node["Value"].InnerText);
                                    // Besides publishing, ThermostatType can pin the side to
                                    // Heating or Cooling as a side effect.
                                    ThermostatType = thermostatType;
                                    break;
                                case "StateIndication":
                                    StateIndication stateIndication =
                                                    (StateIndication)
                                                    Enum.Parse(typeof(StateIndication), node["Value"].InnerText);
                                    StateIndication = stateIndication;
                                    break;
                                case "SetPointTemperatureType":
                                    SetPointTemperatureType setPointTemperatureType =
                                                    (SetPointTemperatureType)
                                                    Enum.Parse(typeof(SetPointTemperatureType), node["Value"].InnerText);
                                    // Publishes only when the parsed type differs from the current
                                    // one, which starts as ThreeTemperatureSetpointShift.
                                    SetPointTemperatureType = setPointTemperatureType;
                                    break;
                                case "ShiftingRange":
                                    ShiftingRange shiftingRange =
                                               (ShiftingRange)
                                               Enum.Parse(typeof(ShiftingRange), node["Value"].InnerText);
                                    ShiftingRange = shiftingRange;
                                    break;
                                case "TemperatureUnit":
                                    TemperatureUnits temperatureUnit =
                                                (TemperatureUnits)
                                                Enum.Parse(typeof(TemperatureUnits), node["Value"].InnerText);
                                    // Goes through Units, which publishes only when the parsed
                                    // unit differs from the current one.
                                    Units = temperatureUnit;
                                    break;
                                 case "EncodingHVACMode":
                                    EncodingHVACMode encodingHVACMode =
                                                (EncodingHVACMode)
                                                Enum.Parse(typeof(EncodingHVACMode), node["Value"].InnerText);
                                    EncodingHVACMode = encodingHVACMode;
                                    break;
                                case DevicePropertyNames.SETPOINTTEMPERATURE:
                                    // An empty value keeps the 21.0 default; otherwise the text is
                                    // parsed with the invariant culture, so a dot is the decimal
                                    // separator, as in "21.5".
                                    if (string.IsNullOrEmpty(node["Value"].InnerText))
                                        break;
                                    else
                                    {
                                        SetpointTemperature = 
                                               double.Parse(node["Value"].InnerText, 
                                               NumberFormatInfo.InvariantInfo);
                                    }
                                    break;
                                case "Indication":
                                    // bool.Parse accepts "True" or "False" in any case and throws
                                    // on anything else, which ends the loop.
                                    Indication = bool.Parse(node["Value"].InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception ends the whole loop: parameters before the failing one stay
                // applied, the rest are skipped, and only this unguarded debug line records it.
                logger.Debug(DateTime.Now + " ###Event ATCTHermotat ReadMetadataValues " + exception.Message + " urn " + Urn);
            }
        }

        /// <summary>
        /// This method is used by the calling client application to set default setpoints of a thermostat.
        /// the device class (just above in derivation) need to implement interface to do something 
        /// </summary>
        /// <param name="comfortUnit">The comfort unit.</param>
        /// <param name="comfortSetpointValue">The comfort setpoint value.</param>
        /// <param name="standbyUnit">The standby unit.</param>
        /// <param name="standbySetpointValue">The standby setpoint value.</param>
        /// <param name="ecoUnit">The eco unit.</param>
        /// <param name="ecoSetpointValue">The eco setpoint value.</param>
        /// <param name="buildingProtectionUnit">The building protection unit.</param>
        /// <param name="buildingProtectionSetpointValue">The building protection point value.</param>
        [DeviceAction("SetTargetDefaultSetpoints")]
        public virtual void SetTargetDefaultSetpoints(TemperatureUnits comfortUnit, float comfortSetpointValue, TemperatureUnits standbyUnit, float standbySetpointValue, TemperatureUnits ecoUnit, float ecoSetpointValue, TemperatureUnits buildingProtectionUnit, float buildingProtectionSetpointValue)
        {
            // Bundles the eight arguments and applies them through the overload below, which uses
            // only the four values and writes them to the side currently active; the unit
            // arguments are carried along but not used for conversion there.
            TargetSetpointsData setpoints = new TargetSetpointsData
                 {
                     ComfortUnitValue = comfortUnit,
                     ComfortSetpointValue = comfortSetpointValue,
                     StandbyUnitValue = standbyUnit,
                     StandbySetpointValue = standbySetpointValue,
                     EcoUnitValue = ecoUnit,
                     EcoSetpointValue = ecoSetpointValue,
                     BuildingProtectionUnitValue = buildingProtectionUnit,
                     BuildingProtectionSetpointValue = buildingProtectionSetpointValue
                 };
            SetTargetDefaultSetpoints(setpoints);
        }

        /// <summary>
        /// Method to override on each device that is able to set a comfort set point.
        /// </summary>
        public virtual void SendSetpointTemperature(double val)
        {
        }

        /// <summary>
        /// Updates the setpoint shifting ATC.
        /// </summary>
        public void UpdateSetpointShiftingATC()
        {
            // Current setpoint = default for status mode and side + shift, kept in Celsius and
            // published converted and narrowed to float. Example: Economy, cooling, eco cool 26.0,
            // shift -1.0 gives 25.0. A mode outside the four named ones, or a default still NaN,
            // makes it NaN.
            m_StatusCurrentSetpoint = GetCurrentDefaultSetpointATC() + m_SetpointShiftingATC;
            m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                                              {
                                                  {
                                                      "StatusSetpoint",
                                                      (float)
                                                      TemperatureConverter.ConvertCelsiusTemperature(
                                                          m_StatusCurrentSetpoint, (TemperatureUnit)m_Units)
                                                      }
                                              }
                                             );
        }

        /// <summary>
        /// Gets the current default set point ATC.
        /// </summary>
        /// <returns></returns>
        protected double GetCurrentDefaultSetpointATC()
        {
            // Picks one of the eight defaults by status mode and side; any other mode returns NaN,
            // which UpdateSetpointShiftingATC passes through.
            switch (HVACMode)
            {
                case HVACMode.BuildingProtection:
                    return HeatingCoolingMode == HeatingCoolingMode.Heating ? m_DefaultProtectionSetpointHeat : m_DefaultProtectionSetpointCool;

                case HVACMode.Comfort:
                    return HeatingCoolingMode == HeatingCoolingMode.Heating ? m_DefaultComfortSetpointHeat : m_DefaultComfortSetpointCool;

                case HVACMode.Economy:
                    return HeatingCoolingMode == HeatingCoolingMode.Heating ? m_DefaultEcoSetpointHeat : m_DefaultEcoSetpointCool;

                case HVACMode.Standby:
                    return HeatingCoolingMode == HeatingCoolingMode.Heating ? m_DefaultStandbySetpointHeat : m_DefaultStandbySetpointCool;

                default:
                    return double.NaN;
            }
        }

        protected override void InitializeDeviceProperties()
        {
            // Seeds the property store with the initial state: the four DEFAULT_* keys start from
            // the heating values whatever the side, STATUSHVACMODE starts at Standby, and
            // StatusSetpoint and Temperature come from the converters applied to the fields as
            // they stand at that moment.
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.Thermostat,
                                new Dictionary<string, object>
                                    {
                                        { DevicePropertyNames.HEATINGCOOLINGMODE , this.m_HeatingCoolingMode},
                                        { "UnitsSetpoint" , this.m_Units},
                                        { "StatusSetpoint" ,  GetStatusSetpoint().SetpointValue},
                                        {DevicePropertyNames.STATUSHVACMODE , HVACMode.Standby},
                                        { "SetPointModeAtc" ,this.m_SetPointTemperatureType },                                                                                
                                        { DevicePropertyNames.HEATINGCOOLINGSTATUS , HeatingCoolingIndication.None },
                                        { "ThermostatType" , this.m_ThermostatType},
                                        { "EncodingHVACMode" , this.m_EncodingHVACMode},
                                        { "StateIndication" , this.m_StateIndication},
                                        { DevicePropertyNames.SETPOINTTEMPERATURE , this.m_SetpointTemperature},
                                        { "Indication" , this.m_Indication},
                                        { DevicePropertyNames.TEMPERATURE , GetTemperature()},
                                        { "Unit" , Units},
                                        {DevicePropertyNames.IS_ATC, IsAtc()},
                                        { DevicePropertyNames.DEFAULT_COMFORT_SETPOINT , m_DefaultComfortSetpointHeat},
                                        { DevicePropertyNames.DEFAULT_STANDBY_SETPOINT , m_DefaultStandbySetpointHeat},
                                        { DevicePropertyNames.DEFAULT_ECO_SETPOINT , m_DefaultEcoSetpointHeat},
                                        { DevicePropertyNames.DEFAULT_PROTECTION_SETPOINT , m_DefaultProtectionSetpointHeat}
                                    },
                                    new Dictionary<string, string>());
        }
        #endregion
        #region IModeSetpointControlService Implementation

        public virtual bool GetTarget()
        {
            return m_HeatingEnable;
        }
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            // Only stores the flag; GetStatus reports m_HeatingEnableIndication, a different
            // field, so the reported status does not follow SetTarget here.
            HeatingEnable = target;
        }
        #endregion

        #region ISwitchPowerService Implementation

        public event Action<bool> SwitchPowerStatusChange;

        public virtual bool GetStatus()
        {
            return m_HeatingEnableIndication;
        }
                
        public virtual void Toggle()
        {
        }

        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Raises the event only when at least one handler is attached; with none the call does
            // nothing.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }   
        }

        #endregion

        #region ITemperatureIndicationService Implementation

        public virtual TemperatureUnits GetUnits()
        {
            return m_Units;
        }
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            // Same as assigning Units, including the batched publish when the unit really changes.
            Units = temperatureUnit;
        }


        public virtual double GetTemperature()
        {
            // Converts the Celsius reading into m_Units and rounds to one decimal, so a converted
            // 69.84 is returned as 69.8; the stored reading keeps full precision.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(m_Temperature, (TemperatureUnit)m_Units), 1);
        }
        #endregion

        #region IModeSetpointControlServiceV2 Implementation
        public HVACMode GetTargetMode()
        {
            return m_TargetHVACMode;
        }
        [DeviceAction("SetTargetMode")]
        public void SetTargetMode(HVACMode modeValue)
        {
            // Only records the target; the status mode returned by GetStatusMode changes solely
            // through HVACModeUpdate.
            TargetHVACMode = modeValue;
        }
        public HVACMode GetStatusMode()
        {
            return HVACMode;
        }

        public TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            if (logger.IsDebugEnabled) logger.Warn(DateTime.Now + " ###Event AMixedAtcThermostat GetTargetComfortSetpoint " + SetpointTemperature + " urn " + Urn);
            // Converts the stored Celsius comfort target into the current unit and narrows it to
            // float, pairing it with that unit.
            return new TargetComfortSetpointData
            {
                SetpointValue = (float)
                        TemperatureConverter.ConvertCelsiusTemperature(SetpointTemperature,(TemperatureUnit)m_Units),
                UnitValue = m_Units
            };
        }
        public void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            // Only Fahrenheit input is converted; any other unit is taken as Celsius. Example: 68
            // °F gives (68 − 32) × 5 / 9 = 20.0 °C, which goes to the virtual
            // TargetComfortSetpoint setter.
            TargetComfortSetpoint = body.UnitValue == TemperatureUnits.Fahrenheit
                                        ? (body.SetpointValue - 32f)*5/9
                                        : body.SetpointValue;
        }
        [DeviceAction("SetTargetComfortSetpoint")]
        public void SetTargetComfortSetpoint(TemperatureUnits unit, float setpointValue)
        {
            SetTargetComfortSetpoint(new TargetComfortSetpointData(setpointValue,unit));
        }
        public TemperatureUnits GetSetpointUnits()
        {
            return Units;
        }
        /// <summary>
        /// Gets the status set point. Turn it in Deg C
        /// </summary>
        /// <returns></returns>
        public TargetComfortSetpointData GetStatusSetpoint()
        {
            TargetComfortSetpointData statusSetpoint = new TargetComfortSetpointData();
            // StandardHvac prefers the derived current setpoint and falls back to the side's
            // status value while it is NaN; two-stage always uses the derived value, NaN or not;
            // any other feature uses the side's status value. Example: StandardHvac, current NaN,
            // cooling, cooling status 24.0 gives 24.0 when the unit is Celsius.
            if (ThermostatFeature == ThermostatFeature.StandardHvac)
            {
                if (double.IsNaN(m_StatusCurrentSetpoint))
                {
                    statusSetpoint.SetpointValue = 
                        (float)TemperatureConverter.ConvertCelsiusTemperature(
                        HeatingCoolingMode == HeatingCoolingMode.Heating ?
                        m_StatusHeatingSetpoint : m_StatusCoolingSetpoint, (TemperatureUnit)m_Units);
                }
                else
                {
                    statusSetpoint.SetpointValue =
                        (float)TemperatureConverter.ConvertCelsiusTemperature(
                        m_StatusCurrentSetpoint, 
                        (TemperatureUnit)m_Units);
                }
            }
            else if (ThermostatFeature == ThermostatFeature.HeatingCooling2Stages)
            {
                statusSetpoint.SetpointValue =
                (float)TemperatureConverter.ConvertCelsiusTemperature(m_StatusCurrentSetpoint, (TemperatureUnit)m_Units);
            }
            else
            {
                statusSetpoint.SetpointValue =
                (float)TemperatureConverter.ConvertCelsiusTemperature(HeatingCoolingMode == HeatingCoolingMode.Heating ?
                m_StatusHeatingSetpoint : m_StatusCoolingSetpoint, (TemperatureUnit)m_Units);
            }
            statusSetpoint.UnitValue = m_Units;
            return statusSetpoint;
        }
        [DeviceAction("SetPointStepUp")]
        public virtual void SetPointStepUp()
        {
            // What is sent depends on the type: ThreeTemperatureSetpointShift sends a stored
            // setpoint plus 0.5, the Alternative types send just 0.5, SixTemperatureSetpointShift
            // sends a fixed 1.0, and None or any other type sends nothing. The base
            // SendSetpointTemperature is empty, so nothing leaves the device unless a subclass
            // overrides it.
            switch (m_SetPointTemperatureType)
            {
                case SetPointTemperatureType.ThreeTemperatureSetpointShift:
                    switch (ThermostatFeature)
                    {
                        // The Standard feature steps from m_ComfortSetpointTemperature; every
                        // other feature steps from m_StatusHeatingSetpoint. Example: heating
                        // status 20.0 sends 20.5.
                        case ThermostatFeature.Standard:
                            SendSetpointTemperature(m_ComfortSetpointTemperature + SETPOINT_STEP);
                            break;
                        default:
                            SendSetpointTemperature(m_StatusHeatingSetpoint + SETPOINT_STEP);
                            break;
                    }
                    break;
                case SetPointTemperatureType.SixTemperatureSetpointShift:
                    SendSetpointTemperature(1.0);
                    break;
                case SetPointTemperatureType.ThreeTemperatureSetpointShiftAlternative:
                case SetPointTemperatureType.SixTemperatureSetpointShiftAlternative:
                    SendSetpointTemperature(SETPOINT_STEP);
                    break;
                default:
                    //nothing to do here
                    break;
            }
        }
        [DeviceAction("SetPointStepDown")]
        public virtual void SetPointStepDown()
        {
            // Mirror of SetPointStepUp with the signs reversed: a base of 21.0 sends 20.5, the Six
            // type sends -1.0 and the Alternative types send -0.5.
            switch (m_SetPointTemperatureType)
            {
                case SetPointTemperatureType.ThreeTemperatureSetpointShift:
                    switch (ThermostatFeature)
                    {
                        case ThermostatFeature.Standard:
                            SendSetpointTemperature(m_ComfortSetpointTemperature - SETPOINT_STEP);
                            break;
                        default:
                            SendSetpointTemperature(m_StatusHeatingSetpoint - SETPOINT_STEP);
                            break;
                    }
                    break;
                case SetPointTemperatureType.SixTemperatureSetpointShift:
                    SendSetpointTemperature(-1.0);
                    break;
                case SetPointTemperatureType.ThreeTemperatureSetpointShiftAlternative:
                case SetPointTemperatureType.SixTemperatureSetpointShiftAlternative:
                    SendSetpointTemperature(-SETPOINT_STEP);
                    break;
                default:
                    //nothing to do here
                    break;
            }
        }
        /// <summary>
        /// Sets the target heating cooling mode.
        /// implement DeviceAction here because all services used are "Device.ModeSetpointControlV2" 
        /// </summary>
        /// <param name="heatingCoolingMode">The status heating cooling mode.</param>
        [DeviceAction("SetHeatingCoolingMode")]
        public void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
            // Routes through the silent TargetHeatingCoolingMode setter, so nothing is published
            // for this change; HeatingCoolingModeUpdate is the path that publishes and recomputes.
            TargetHeatingCoolingMode = heatingCoolingMode;
            
        }
        public HeatingCoolingMode GetHeatingCoolingMode()
        {
            return HeatingCoolingMode;
        }
        public HeatingCoolingIndication GetHeatingCoolingIndication()
        {
            return m_HeatingCoolingIndication;
        }

        /// <summary>
        /// Determines whether this instance is atc.
        /// derivation may add some test to the method
        /// </summary>
        /// <returns></returns>
        public virtual bool IsAtc()
        {
            // Base test uses only the setpoint type; subclasses may override it, and the
            // ThermostatFeature and SetPointTemperatureType setters republish IS_ATC from this
            // method.
            return m_SetPointTemperatureType == SetPointTemperatureType.ThreeTemperatureSetpointShiftAlternative ||
                m_SetPointTemperatureType == SetPointTemperatureType.SixTemperatureSetpointShiftAlternative;
        }

        /// <summary>
        /// Gets the target default setpoints.
        /// </summary>
        /// <returns></returns>
        public virtual TargetSetpointsData GetTargetDefaultSetpoints()
        {
            // Any side other than Heating returns the cooling set.
            if (HeatingCoolingMode != HeatingCoolingMode.Heating)
                return CombinedSetPointCooling;
            
            return CombinedSetPointHeating;
        }
        /// <summary>
        /// Sets the target default setpoints.
        /// </summary>
        /// <param name="setpoints">The setpoints.</param>
        public void SetTargetDefaultSetpoints(TargetSetpointsData setpoints)
        {
            // Writes all four values to the active side through the ...Update setters in comfort,
            // standby, eco, protection order; each publishes its DEFAULT_* key on a real change,
            // and only the one matching the status HVAC mode recomputes the derived setpoint, so
            // at most one recompute runs.
            if (HeatingCoolingMode == HeatingCoolingMode.Heating)
            {
                DefaultComfortSetpointHeatUpdate = setpoints.ComfortSetpointValue;
                DefaultStandbySetpointHeatUpdate = setpoints.StandbySetpointValue;
                DefaultEcoSetpointHeatUpdate = setpoints.EcoSetpointValue;
                DefaultProtectionSetpointHeatUpdate = setpoints.BuildingProtectionSetpointValue;
            }
            else
            {
                DefaultComfortSetpointCoolUpdate = setpoints.ComfortSetpointValue;
                DefaultStandbySetpointCoolUpdate = setpoints.StandbySetpointValue;
                DefaultEcoSetpointCoolUpdate = setpoints.EcoSetpointValue;
                DefaultProtectionSetpointCoolUpdate = setpoints.BuildingProtectionSetpointValue;
            }       
        }
        /// <summary>
        /// This method is used by the calling client application to set the default setpoint of a specified mode.
        /// the device class (just above in derivation) need to implement interface to do something 
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="setpointValue">The setpoint value.</param>
        [DeviceAction("SetTargetDefaultSetpoint")]
        public virtual void SetTargetDefaultSetpoint(HVACMode mode, TemperatureUnits unit, float setpointValue)
        {
            // Hands the value to the Target default setter for the active side, which neither
            // publishes nor recomputes; the unit argument is not used here. Modes outside the four
            // named ones are ignored.
            switch (mode)
            {
                case HVACMode.BuildingProtection:
                    // Each case picks the heat or cool slot from the side at the time of the call,
                    // so a value set while heating never lands in a cooling slot.
                    if (HeatingCoolingMode == HeatingCoolingMode.Heating)
                        TargetDefaultProtectionSetpointHeat = setpointValue;
                    else TargetDefaultProtectionSetpointCool = setpointValue;
                    break;
                case HVACMode.Comfort:
                    if (HeatingCoolingMode == HeatingCoolingMode.Heating)
                        TargetDefaultComfortSetpointHeat = setpointValue;
                    else TargetDefaultComfortSetpointCool = setpointValue;
                    break;
                case HVACMode.Economy:
                    if (HeatingCoolingMode == HeatingCoolingMode.Heating)
                        TargetDefaultEcoSetpointHeat= setpointValue;
                    else TargetDefaultEcoSetpointCool = setpointValue;
                    break;
                case HVACMode.Standby:
                    if (HeatingCoolingMode == HeatingCoolingMode.Heating)
                        TargetDefaultStandbySetpointHeat = setpointValue;
                    else TargetDefaultStandbySetpointCool = setpointValue;
                    break;
            }
        }

        /// <summary>
        /// Steps up default setpoint.
        /// </summary>
        /// <param name="mode">The mode.</param>
        [DeviceAction("DefaultSetPointStepUp")]
        public virtual void DefaultSetPointStepUp(HVACMode mode)
        {
            // Adds 0.5 to the active side's stored default for the given mode and hands it to
            // SetTargetDefaultSetpoint with the current Units. Example: comfort heat 21.0 becomes
            // 21.5; a NaN default stays NaN. Any other mode does nothing.
            switch (mode)
            {
                case HVACMode.BuildingProtection:
                    SetTargetDefaultSetpoint(HVACMode.BuildingProtection, Units,
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultProtectionSetpointHeat : m_DefaultProtectionSetpointCool) + SETPOINT_STEP));
                    break;
                case HVACMode.Comfort:
                    SetTargetDefaultSetpoint(HVACMode.Comfort, Units,
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultComfortSetpointHeat : m_DefaultComfortSetpointCool) + SETPOINT_STEP));
                    break;
                case HVACMode.Economy:
                    SetTargetDefaultSetpoint(HVACMode.Economy, Units, 
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultEcoSetpointHeat : m_DefaultEcoSetpointCool) + SETPOINT_STEP));
                    break;
                case HVACMode.Standby:
                    SetTargetDefaultSetpoint(HVACMode.Standby, Units, 
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?  
                                             m_DefaultStandbySetpointHeat: m_DefaultStandbySetpointCool) + SETPOINT_STEP));
                    break;
            }            
        }

        /// <summary>
        /// Steps down default setpoint.
        /// </summary>
        /// <param name="mode">The mode.</param>
        [DeviceAction("DefaultSetPointStepDown")]
        public virtual void DefaultSetPointStepDown(HVACMode mode)
        {
            // Same as DefaultSetPointStepUp with 0.5 subtracted: an eco cool default of 26.0
            // becomes 25.5.
            switch (mode)
            {
                case HVACMode.BuildingProtection:
                    SetTargetDefaultSetpoint(HVACMode.BuildingProtection, Units, 
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?  
                                             m_DefaultProtectionSetpointHeat : m_DefaultProtectionSetpointCool) - SETPOINT_STEP));
                    break;
                case HVACMode.Comfort:
                    SetTargetDefaultSetpoint(HVACMode.Comfort, Units, 
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultComfortSetpointHeat : m_DefaultComfortSetpointCool) - SETPOINT_STEP));
                    break;
                case HVACMode.Economy:
                    SetTargetDefaultSetpoint(HVACMode.Economy, Units,
                                             (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultEcoSetpointHeat : m_DefaultEcoSetpointCool) - SETPOINT_STEP));
                    break;
                case HVACMode.Standby:
                    SetTargetDefaultSetpoint(HVACMode.Standby, Units, (float)((HeatingCoolingMode == HeatingCoolingMode.Heating ?
                                             m_DefaultStandbySetpointHeat : m_DefaultStandbySetpointCool) - SETPOINT_STEP));
                    break;
            }
        }
        #endregion
    }
    //endof class AMixedAtcThermostat

}
