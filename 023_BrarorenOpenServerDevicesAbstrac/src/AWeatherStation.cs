/*
 * Combines luminosity, rain, wind speed, temperature, wind and frost alarms and a day flag in one
 * device. Each value is held in a protected field and is mostly published to m_Properties by a
 * setter that acts on a changed value. Both constructors run ReadMetadataValues on the
 * configuration document, which drives the mode and unit setters, so m_Properties must already be
 * set at that point. Speed and temperature are stored raw and converted on the way out by GetSpeed
 * and GetTemperature, so a unit change republishes the converted value. GetWeatherStationState
 * derives a coarse state from luminosity, day/night mode, IsDay and rain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Validators.UnitsConverter;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Specifies a weather station devices.
    /// </summary>
    public abstract class AWeatherStation :  ABasicDevice, IWeatherStation
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AWeatherStation class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="urn">Device URN.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AWeatherStation(int deviceID, String urn, String friendlyName ,System.Xml.XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Applies the configuration parameters once the base constructor has finished; the
            // setters it calls write to m_Properties, so that field has to be set by then.
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Initializes a new instance of the AWeatherStation class.  
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AWeatherStation(int deviceID, String friendlyName,System.Xml.XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            // Performs the same configuration step as the other constructor.
            ReadMetadataValues(xmlDoc);
        }

        #endregion
        
        #region Protected members
        
        #region Sensor service members

        #region  Alarm and Day/Night mode

        /// <summary>
        /// The alarm mode 
        /// </summary>
        protected Boolean m_WindAlarmMode;

        /// <summary>
        /// The alarm mode
        /// </summary>
        protected Boolean m_FrostAlarmMode;

        /// <summary>
        /// The day/night mode
        /// </summary>
        protected Boolean m_DayNightMode;

        #endregion

        #region Luminosity

        /// <summary>
        /// Stays NaN until the first accepted LuminosityUpdate. With day/night mode off, NaN fails
        /// every comparison in GetWeatherStationState and ends as NeonLighting through
        /// GetLuminosityStateAbove500Lux.
        /// </summary>
        protected Double m_Luminosity = Double.NaN;

        /// <summary>
        /// Luminosity threshold indication
        /// </summary>
        protected LuminosityThresholdState m_LuminosityThreshold;

        #endregion

        #region Rain detection

        /// <summary>
        /// Set only through the IsRaining setter; when true, it switches GetWeatherStationState to
        /// the rain variants.
        /// </summary>
        protected Boolean m_IsRaining;

        #endregion
               
        #region Weather Station State

        /// <summary>
        /// Changed only through WeatherStationStateUpdate; GetWeatherStationState computes its
        /// result independently and never writes here.
        /// </summary>
        protected WeatherStationState m_WeatherStationState;

        #endregion

        #region Wind speed
        /// <summary>
        /// The current wind speed of this device.
        /// </summary>
        protected Double  m_Speed = Double.NaN;

        /// <summary>
        /// The wind speed measure unit 
        /// </summary>
        protected SpeedUnits m_Units;

        #endregion

        #region Temperature Time


        /// <summary>
        ///  The thermostat Temperature
        /// </summary>
        protected Double m_Temperature = Double.NaN;

        /// <summary>
        /// The temperature measure unit
        /// </summary>
        protected TemperatureUnits m_TemperatureUnits;

        #endregion

        #region Wind/Frost alarm

        /// <summary>
        /// Changed through IsWindAlarm, normally via SetWindAlarmStatus, which only acts while
        /// WindAlarmMode is on.
        /// </summary>
        protected Boolean m_IsWindAlarm;

        protected Boolean m_IsFrostAlarm;

        #endregion
        
        #region Day/Night

        /// <summary>
        /// Not published to m_Properties; it affects GetWeatherStationState only when DayNightMode
        /// is on.
        /// </summary>
        protected Boolean m_IsDay;

        #endregion

        #endregion

	
        #endregion

        #region Alarm and Day/Night mode

        /// <summary>
        /// Gets or sets the wind alarm mode for this device.
        /// </summary>
        public virtual Boolean WindAlarmMode
        {
            get
            {
                return m_WindAlarmMode;
            }
            set
            {
                // The alarm is cleared before the mode is stored, because SetWindAlarmStatus only
                // acts while WindAlarmMode is still true. With the order swapped, turning the mode
                // off would leave a raised alarm in place.
                if (!value)
                {
                    SetWindAlarmStatus(false);
                }

                this.m_WindAlarmMode = value;
                // Unlike most setters here there is no change check, so every assignment,
                // including repeats coming from configuration, is written to m_Properties.
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "WindAlarmMode", this.m_WindAlarmMode} });
            }
        }

        /// <summary>
        /// Gets or sets the frost alarm mode for this device.
        /// </summary>
        public virtual Boolean FrostAlarmMode
        {
            get
            {
                return m_FrostAlarmMode;
            }
            set
            {
                // Uses the same order as WindAlarmMode: the frost alarm is cleared while the mode
                // is still on, otherwise SetFrostAlarmStatus would ignore the call.
                if (!value)
                {
                    SetFrostAlarmStatus(false);
                }

                this.m_FrostAlarmMode = value;
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "FrostAlarmMode", this.m_FrostAlarmMode} });
            }
        }

        /// <summary>
        /// Gets the day/night mode of this sensor.
        /// </summary>
        public virtual Boolean DayNightMode
        {
            get
            {
                return m_DayNightMode;
            }
            set {
                this.m_DayNightMode = value;
                // Written on every assignment; the mode only takes effect the next time
                // GetWeatherStationState runs.
                m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "DayNightMode", this.m_DayNightMode} });
            }
        }


        /// <summary>
        /// Read meta value on xml file 
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected void ReadMetadataValues(System.Xml.XmlDocument xmlDoc)
        {
            try
            {

                // Collects every element named Parameter anywhere in the document and applies them
                // in document order, so a repeated id leaves its last value in force. Ids not
                // listed in the switch are skipped.
                System.Xml.XmlNodeList xParapList = xmlDoc.GetElementsByTagName("Parameter");
                if (xParapList != null && xParapList.Count > 0)
                {
                    foreach (System.Xml.XmlNode xParanode in xParapList)
                    {
                        if (xParanode.Attributes["id"] != null)
                        {
                            switch (xParanode.Attributes["id"].Value)
                            {
                                case "WindAlarmMode":
                                    // Boolean.Parse accepts True or False in any letter case, with
                                    // surrounding whitespace. Any other text throws, and a
                                    // Parameter without a Value child throws on the null
                                    // reference; both cases land in the catch block.
                                    WindAlarmMode = Boolean.Parse(xParanode["Value"].InnerText);
                                    break;
                                case "FrostAlarmMode":
                                    FrostAlarmMode = Boolean.Parse(xParanode["Value"].InnerText);
                                    break;
                                case "DayNightMode":
                                    DayNightMode = Boolean.Parse(xParanode["Value"].InnerText);
                                    break;
                                case "TemperatureUnit":
                                    // Enum.Parse is case-sensitive here and accepts a member name
                                    // or a numeric string; an unknown name throws into the catch
                                    // block.
                                    TemperatureUnits tempunit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), xParanode["Value"].InnerText);
                                    TemperatureUnit = tempunit;
                                    break;
                                case "SpeedUnit":
                                    SpeedUnits speedUnit = (SpeedUnits)Enum.Parse(typeof(SpeedUnits), xParanode["Value"].InnerText);
                                    SpeedUnit = speedUnit;
                                    break;
                                default: break;
                            }

                           
                        }
                    }
                }
                else
                {

                    // With no Parameter elements the three modes are forced off, but the two units
                    // keep whatever value their fields already hold.
                    FrostAlarmMode = false;
                    WindAlarmMode = false;
                    DayNightMode = false;

                }
            
            }
            catch (Exception e)
            {
                // Any failure, including a null document, resets all five settings, even those
                // already applied from earlier parameters in the loop. The unit setters publish
                // only when the unit actually changes, so resetting to the active unit sends
                // nothing.
                logger.Error("AWeatherStation ReadMetadataValues", e);
                TemperatureUnit = TemperatureUnits.Celsius;
                SpeedUnit = SpeedUnits.MS;
                FrostAlarmMode = false;
                WindAlarmMode = false;
                DayNightMode = false;
            }

        }

        #endregion

        #region IBasicDevice member

        /// <summary>
        /// Test the devices on the bus  
        /// </summary>
        public override void TestDevice()
        {
        }

        #endregion
        
        #region LuminositySensor

        #region Luminosity

        /// <summary>
        /// Gets the luminosity in LUX for this sensor.
        /// </summary>
        public virtual Double Luminosity
        {
            get
            {
                // Raw lux value from the last accepted LuminosityUpdate, or NaN before that.
                return m_Luminosity;
            }
        }

        #endregion

        #region Luminosity  threshold

        /// <summary>
        /// Gets the LuminosityThresholdState for this sensor.
        /// </summary>
        public virtual LuminosityThresholdState LuminosityThreshold
        {
            get
            {
                return m_LuminosityThreshold;
            }
        }

        #endregion

        #region Model
        /// <summary>
        /// Model update LuminosityLevel State value
        /// </summary>
        public LuminosityThresholdState LuminosityThresholdUpdate
        {
            get
            {
                return this.m_LuminosityThreshold;
            }
            set
            {
                // This setter only stores and logs and does not write to m_Properties, so
                // LuminosityUpdate publishes the threshold itself alongside the luminosity.
                if (this.m_LuminosityThreshold != value)
                {
                    this.m_LuminosityThreshold = value;
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event ALuminositySensor LuminosityThreshold Change " + this.m_LuminosityThreshold + " urn " + Urn);
                    
                }
            }
        }

        /// <summary>
        /// Model update Luminosity value
        /// </summary>
        public Double LuminosityUpdate
        {
            get
            {
                return this.m_Luminosity;
            }
            set
            {
                // Rejects negative readings, NaN and unchanged values; the NaN starting value lets
                // the first valid reading through. Equality is exact, so any tiny difference
                // republishes.
                if ((this.m_Luminosity != (Double)value) && (value >= 0))
                {
                    this.m_Luminosity = value;
                    // The threshold is derived before publishing so that both values in the
                    // dictionary below describe the same reading; for example, 1000 lux stores
                    // SunlightRoom.
                    LuminosityThresholdUpdate = GetThresholdFromLuminosity(this.m_Luminosity);

                    Dictionary<String, Object> propertyValues = new Dictionary<string, object>();
                    propertyValues.Add(LUMINOSITY, m_Luminosity);
                    propertyValues.Add(LUMINOSITYTHRESHOLD, this.m_LuminosityThreshold);

                    this.m_Properties.ModifyPropertyValues(propertyValues);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event ALuminositySensor Luminosity Change " + this.m_Luminosity + " urn " + Urn);

                }
            }
        }
        /// <summary>
        /// Get LuminosityThresholdState from Luminosity value
        /// </summary>
        /// <param name="luminosity"></param>
        private LuminosityThresholdState GetThresholdFromLuminosity(Double luminosity)
        {
            // Bands use inclusive lower bounds and are checked from the top down: 90000 FullSun,
            // 70000 PartiallyCloudy, 25000 Cloudy, 3750 Rain, 800 SunlightRoom, 500 NeonLighting,
            // 200 ChandelierLighting and 30 LightBulb. Anything below 30 is Dark.
            if (luminosity >= 90000)
            {
                return LuminosityThresholdState.FullSun;
            }
            else if (luminosity >= 70000 && luminosity < 90000)
            {
                return LuminosityThresholdState.PartiallyCloudy;
            }
            else if (luminosity >= 25000 && luminosity < 70000)
            {
                return LuminosityThresholdState.Cloudy;
            }
            else if (luminosity >= 3750 && luminosity < 25000)
            {
                return LuminosityThresholdState.Rain;
            }
            else if (luminosity >= 800 && luminosity < 3750)
            {
                return LuminosityThresholdState.SunlightRoom;
            }
            else if (luminosity >= 500 && luminosity < 800)
            {
                return LuminosityThresholdState.NeonLighting;
            }
            else if (luminosity >= 200 && luminosity < 500)
            {
                return LuminosityThresholdState.ChandelierLighting;
            }
            else if (luminosity >= 30 && luminosity < 200)
            {
                return LuminosityThresholdState.LightBulb;
            }
            else
            {
                return LuminosityThresholdState.Dark;
            }
        }
        #endregion

        #region Services

        /// <summary>
        /// Returns the stored threshold, which is recalculated only when LuminosityUpdate accepts a
        /// reading.
        /// </summary>
        public LuminosityThresholdState GetLuminosityThreshold()
        {
            return m_LuminosityThreshold;
        }

        public Double GetLuminosity()
        {
            return m_Luminosity;
        }


        #endregion

        #endregion

        #region RainSensor

        #region IsRaining

        public virtual bool IsRaining
        {
            get
            {
                return m_IsRaining;
            }
            set
            {
                if (this.m_IsRaining != value)
                {
                    this.m_IsRaining = value;
                    // Published only when the rain flag flips.
                    m_Properties.ModifyPropertyValue(ISRAINING, this.m_IsRaining);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event ARainSensor  : " + this.m_IsRaining + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Returns the raw rain flag, the same value that IsRaining reads.
        /// </summary>
        public Boolean GetStatus()
        {
            return m_IsRaining;
        }
        #endregion

        #endregion

        #region WeatherStationState

        /// <summary>
        /// Weather station state enumeration  
        /// </summary>
        public WeatherStationState WeatherStationState
        {
            get
            {
                return m_WeatherStationState;
            }
        }

        /// <summary>
        /// Write-only; publishes under WEATHERSTATIONSTATE only when the new value differs from the
        /// stored one.
        /// </summary>
        public WeatherStationState WeatherStationStateUpdate
        {
            set
            {
                if (this.m_WeatherStationState != value)
                {
                    this.m_WeatherStationState = value;
                    this.m_Properties.ModifyPropertyValue(WEATHERSTATIONSTATE, this.m_WeatherStationState);
                }
            }
        }

        #region Services

        /// <summary>
        /// Return the weather station state 
        /// </summary>
        public WeatherStationState GetWeatherStationState()
        {
            // The computed state is only returned; m_WeatherStationState and the published value
            // are left untouched.
            LuminosityThresholdState luminosityState = LuminosityThresholdState.Dark;
            #region WS luminosity filter
            // With day/night mode on, IsDay false forces Dark whatever the luminosity. By day,
            // every reading below 800 lux, dim ones included, becomes NeonLighting.
            if (DayNightMode)
            {
                if (!m_IsDay)
                {
                    luminosityState = LuminosityThresholdState.Dark;
                }
                else
                {
                    luminosityState = GetLuminosityStateAbove500Lux(Luminosity);
                }
            }
            else
            {
                // With day/night mode off, the low bands are worked out here: 200 to 499 is
                // ChandelierLighting, 30 to 199 is LightBulb, and 0 to 29 is Dark. Everything
                // else, meaning 500 and above but also negatives and NaN, goes to
                // GetLuminosityStateAbove500Lux.
                if (Luminosity >= 200 && Luminosity < 500)
                {
                    luminosityState = LuminosityThresholdState.ChandelierLighting;
                }
                else if (Luminosity >= 30 && Luminosity < 200)
                {
                    luminosityState = LuminosityThresholdState.LightBulb;
                }
                else if (Luminosity >= 0 && Luminosity < 30)
                {
                    luminosityState = LuminosityThresholdState.Dark;
                }
                else
                {
                    luminosityState = GetLuminosityStateAbove500Lux(Luminosity);
                }
            } 
            #endregion

            #region WS rain filter

            WeatherStationState weatherStationState;
            if (!m_IsRaining)
            {
                // The cast between the two enumerations keeps the integer value, so each
                // LuminosityThresholdState must have the same number as its WeatherStationState
                // counterpart for the filter cases to match.
                weatherStationState = (WeatherStationState)FilterWeatherStationState((WeatherStationState)luminosityState);
            }
            else
            {
                // Rain variants are found by adding IS_RAINING_OFFSET_ENUM to the dry value. This
                // requires each rain member of WeatherStationState to sit exactly that far after
                // its dry counterpart.
                Int32 state = ((Int32)luminosityState) + IS_RAINING_OFFSET_ENUM;

                state = FilterWeatherStationState((WeatherStationState)state);
                weatherStationState = (WeatherStationState)state;
            }

            #endregion

            return weatherStationState;
        }
        private const Int32 IS_RAINING_OFFSET_ENUM = 9;

        /// <summary>
        /// Collapses the detailed states into a few outputs. Dry: Dark, LightBulb and
        /// ChandelierLighting become Dark; NeonLighting, SunlightRoom, Rain and Cloudy become
        /// Cloudy; PartiallyCloudy and FullSun are kept. Rain: the three dim states become
        /// DarkRain; NeonLightingRain, SunlightRoomRain and RainRain become RainRain; CloudyRain is
        /// kept; PartiallyCloudyRain and FullSunRain become FullSunRain.
        /// </summary>
        private Int32 FilterWeatherStationState(WeatherStationState weatherStationState)
        {
            // Any value that matches no case falls through and is returned as FullSun.
            Int32 enumId = (Int32)WeatherStationState.FullSun;
            switch (weatherStationState)
            {
                case WeatherStationState.Dark:
                case WeatherStationState.LightBulb:
                case WeatherStationState.ChandelierLighting:
                    enumId = (Int32)WeatherStationState.Dark;
                    break;

                case WeatherStationState.NeonLighting:
                case WeatherStationState.SunlightRoom:
                case WeatherStationState.Rain:
                case WeatherStationState.Cloudy:
                    enumId = (Int32)WeatherStationState.Cloudy;
                    break;

                case WeatherStationState.PartiallyCloudy:
                    enumId = (Int32)WeatherStationState.PartiallyCloudy;
                    break;

                case WeatherStationState.FullSun:
                    enumId = (Int32)WeatherStationState.FullSun;
                    break;

                case WeatherStationState.DarkRain:
                case WeatherStationState.LightBulbRain:
                case WeatherStationState.ChandelierLightingRain:
                    enumId = (Int32)WeatherStationState.DarkRain;
                    break;

                case WeatherStationState.NeonLightingRain:
                case WeatherStationState.SunlightRoomRain:
                case WeatherStationState.RainRain:
                    enumId = (Int32)WeatherStationState.RainRain;
                    break;

                case WeatherStationState.CloudyRain:
                    enumId = (Int32)WeatherStationState.CloudyRain;
                    break;

                case WeatherStationState.PartiallyCloudyRain:
                case WeatherStationState.FullSunRain:
                    enumId = (Int32)WeatherStationState.FullSunRain;
                    break;
            }

            return (enumId);
        }

        /// <summary>
        /// Whatever the name says, anything under 800 lux, including values under 500, negatives
        /// and NaN, ends in the final NeonLighting branch; the upper bands match
        /// GetThresholdFromLuminosity.
        /// </summary>
        private static LuminosityThresholdState GetLuminosityStateAbove500Lux(Double luminosity)
        {
            if (luminosity >= 90000)
            {
                return LuminosityThresholdState.FullSun;
            }
            else if (luminosity >= 70000 && luminosity < 90000)
            {
                return LuminosityThresholdState.PartiallyCloudy;
            }
            else if (luminosity >= 25000 && luminosity < 70000)
            {
                return LuminosityThresholdState.Cloudy;
            }
            else if (luminosity >= 3750 && luminosity < 25000)
            {
                return LuminosityThresholdState.Rain;
            }
            else if (luminosity >= 800 && luminosity < 3750)
            {
                return LuminosityThresholdState.SunlightRoom;
            }
            else
            {
                return LuminosityThresholdState.NeonLighting;
            }

        }
        #endregion

        #endregion

        #region  WindSpeedVelocity

        #region Speed

        /// <summary>
        /// Gets the current velocity.
        /// </summary>
        public virtual Double Speed
        {
            get
            {
                return m_Speed;
            }
        }
        
        /// <summary>
        /// Model update WindSpeed value
        /// </summary>
        public Double SpeedUpdate
        {
            get
            {
                return this.m_Speed;
            }
            set
            {
                // Uses the same guard as LuminosityUpdate: negatives, NaN and unchanged values are
                // ignored. m_Speed keeps the value as received, and GetSpeed treats that value as
                // being in the MS unit.
                if ((this.m_Speed != (Double)value) && (value >= 0))
                {
                    this.m_Speed = value;
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event AWindSpeedSensor Speed Change " + this.m_Speed + " urn " + Urn);

                    // The converted figure is what gets published; for example, 10 with SpeedUnit
                    // set to Kmh becomes 36.
                    Double speed = GetSpeed();

                    this.m_Properties.ModifyPropertyValue(SPEED, speed);
                }
            }
        }

        #endregion

        #region SpeedUnit

        /// <summary>
        /// Wind speed measure unit property value 
        /// </summary>
        public virtual SpeedUnits SpeedUnit
        {
            get
            {
                return m_Units;
            }
            set
            {
                // A unit change republishes the speed, because the stored value is raw and only
                // its converted form reaches m_Properties.
                if (m_Units != value)
                {
                    m_Units = value;

                    Double speed = GetSpeed();

                    Dictionary<String, Object> propertyValues = new Dictionary<string, object>();

                    // The unit and the recomputed speed are passed in a single
                    // ModifyPropertyValues call.
                    propertyValues.Add("SpeedUnit", value);
                    propertyValues.Add(SPEED, speed);

                    this.m_Properties.ModifyPropertyValues(propertyValues);
                }
            }
        }

        /// <summary>
        /// Return the speed units 
        /// </summary>
        public SpeedUnits GetSpeedUnits()
        {
            return m_Units;
        }

        /// <summary>
        /// Set the speed units
        /// </summary>
        [DeviceAction("SetSpeedUnits")]
        public void SetSpeedUnits(SpeedUnits speedUnit)
        {
            // Routed through the property so that the unit and the converted speed are published
            // together.
            SpeedUnit = speedUnit;
        }


        /// <summary>
        /// Return the speed 
        /// </summary>
        public Double GetSpeed()
        {
            Double res = double.NaN;

            // MS returns the stored value, while Kmh and any other unit value multiply it by 3.6.
            // A NaN speed stays NaN.
            switch (this.m_Units)
            {
                case SpeedUnits.MS:
                    res = this.m_Speed;
                    break;
                case SpeedUnits.Kmh:
                default:
                    res = (Double)(this.m_Speed * 3.6);
                    break;
            }
            return res;
        }

        #endregion

        #endregion

        #region TemperatureTimer

        #region Temperature

        /// <summary>
        /// Gets the Temperature
        /// </summary>
        public virtual Double Temperature
        {
            get
            {
                return m_Temperature;
            }
        }


        /// <summary>
        /// Model update the thermostat temperature value
        /// </summary>
        public Double TemperatureUpdate
        {
            get
            {
                return this.m_Temperature;
            }
            set
            {
                // No range check here, so negative readings are accepted. The stored value is raw;
                // only the converted, rounded figure is published.
                if (this.m_Temperature != value)
                {
                    this.m_Temperature = value;

                    Double temperature = GetTemperature();
                    this.m_Properties.ModifyPropertyValue(TEMPERATURE, temperature);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event Thermostat Temperature Change " + this.m_Temperature + " urn " + Urn);

                }
            }
        }
        #endregion

        #region TemperatureUnit

        /// <summary>
        /// Gets the heat temperature measure unit
        /// </summary>
        public virtual TemperatureUnits TemperatureUnit
        {
            get
            {
                return this.m_TemperatureUnits;
            }
            set
            {
                // Changing the unit republishes the temperature converted to the new unit under
                // TEMPERATURE, along with the unit itself under the Unit key that
                // InitializeDeviceProperties also uses.
                if (this.m_TemperatureUnits != value)
                {
                    this.m_TemperatureUnits = value;
                    Double temperature = GetTemperature();

                    Dictionary<String, Object> propertyValues = new Dictionary<string, object>();

                    propertyValues.Add("Unit", value);
                    propertyValues.Add(TEMPERATURE, temperature);

                    this.m_Properties.ModifyPropertyValues(propertyValues);
                }
            }
        }
   
        /// <summary>
        /// Return the unit 
        /// </summary>
        public virtual TemperatureUnits GetUnits()
        {
            return m_TemperatureUnits;
        }
     
        /// <summary>
        /// Set the temperature units service
        /// </summary>
        /// <param name="temperatureUnit">The temperature unit to use.</param>
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            TemperatureUnit = temperatureUnit;
        }

        /// <summary>
        /// Gets the temperature depend of the temperature unit 
        /// </summary>
        public virtual double GetTemperature()
        {
            // Converts the stored value for the chosen unit and rounds it to one decimal using
            // Math.Round's default to-even rule, so 21.25 gives 21.2. The cast to TemperatureUnit
            // keeps the integer, so both unit enumerations must number their members alike.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(m_Temperature, (TemperatureUnit)m_TemperatureUnits), 1);
        }

        #endregion

        #endregion

        #region WindAlarm

        #region IsWindAlarm

        /// <summary>
        /// Gets whether this is a wind alarm detection.
        /// </summary>
        public virtual Boolean IsWindAlarm
        {
            get
            {
                return m_IsWindAlarm;
            }
            set
            {
                if (this.m_IsWindAlarm != value)
                {
                    this.m_IsWindAlarm = value;
                    // Published only on change; SetWindAlarmStatus adds its own event call
                    // regardless of whether the value changed.
                    m_Properties.ModifyPropertyValue(WINDALARM, this.m_IsWindAlarm);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AWeatherStation IsWindAlarm  : " + this.m_IsWindAlarm + " urn : " + Urn);
                }
            }
        }
       
        /// <summary>
        /// Set the Wind alarm status true or false 
        /// </summary>
        public virtual void SetWindAlarmStatus(bool isWind)
        {
                // Does nothing while WindAlarmMode is off. When it is on, IsWindAlarm publishes
                // only on change, but FirePropertyChangedEvent is called every time, so repeated
                // reports still raise an event.
                if (WindAlarmMode)
                {
                    IsWindAlarm = isWind;

                    FirePropertyChangedEvent(WINDALARM, m_IsWindAlarm, FieldBusMessageType.Period);
                }
        }

        /// <summary>
        /// Get the wind alarm status 
        /// </summary>
        public Boolean GetWindAlarmStatus()
        {
            return m_IsWindAlarm;
        }

        #endregion

        #region IsFrostAlarm

        /// <summary>
        /// Gets whether this is a frost alarm detection.
        /// </summary>
        public virtual Boolean IsFrostAlarm
        {
            get
            {
                return m_IsFrostAlarm;
            }
            set
            {
                if (this.m_IsFrostAlarm != value)
                {
                    this.m_IsFrostAlarm = value;
                    m_Properties.ModifyPropertyValue(FROSTALARM, this.m_IsFrostAlarm);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AWeatherStation IsFrostAlarm  : " + this.m_IsFrostAlarm + " urn : " + Urn);
                }
            }
        }
        /// <summary>
        /// Set the Frost alarm status true or false 
        /// </summary>
        public virtual void SetFrostAlarmStatus(bool isFrost)
        {

                // Ignored while FrostAlarmMode is off; otherwise the event fires on every call,
                // even when IsFrostAlarm did not change.
                if (FrostAlarmMode)
                {
                    IsFrostAlarm = isFrost;
                    FirePropertyChangedEvent(FROSTALARM, m_IsFrostAlarm, FieldBusMessageType.Period);

                }
        }

        /// <summary>
        /// Get the frost alarm status 
        /// </summary>
        public Boolean GetFrostAlarmStatus()
        {
            return m_IsFrostAlarm;
        }

        #endregion

        #endregion

        #region Day/Night

        #region  IsDay

        /// <summary>
        /// Gets whether this is a day detection or night detection.
        /// </summary>
        public virtual Boolean IsDay
        {
            get
            {
                return m_IsDay;
            }
            set
            {
                // Only stored and logged, not published; it matters to GetWeatherStationState only
                // when DayNightMode is on.
                if (this.m_IsDay != value)
                {
                    this.m_IsDay =value;

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AWeatherStation IsDay  : " + this.m_IsDay + " urn : " + Urn);
                }
            }
        }

        public Boolean GetDayNightStatus()
        {
            return m_IsDay;
        }
        #endregion

        #endregion
        #region Private methods


        #endregion
        
        #region Class Members

        #region Protected Methods

        /// <summary>
        /// Initialize device properties 
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Builds a snapshot of the current state, with speed and temperature in converted form
            // beside their units, using the same keys that the setters later write to.
            Dictionary<string, Object> deviceDefinedProperties = new Dictionary<string, Object>();

            // Select device value to publish                    
            deviceDefinedProperties.Add(ISRAINING, IsRaining);
      
            deviceDefinedProperties.Add(LUMINOSITY, Luminosity);
            deviceDefinedProperties.Add(LUMINOSITYTHRESHOLD, LuminosityThreshold);


            Double speed = GetSpeed();

            deviceDefinedProperties.Add(SPEED, speed);
            deviceDefinedProperties.Add("SpeedUnit", this.SpeedUnit);

           Double temperature = GetTemperature();            

            deviceDefinedProperties.Add(TEMPERATURE, temperature);
            deviceDefinedProperties.Add("Unit", this.TemperatureUnit);

           
            // Registers the stored state, not the result of GetWeatherStationState.
            deviceDefinedProperties.Add(WEATHERSTATIONSTATE, this.m_WeatherStationState);

            //Add properties for KnxInterr frost/wind mode
            deviceDefinedProperties.Add(WINDALARM, GetWindAlarmStatus());
            // The alarm flags are registered under the WINDALARM and FROSTALARM keys that
            // IsWindAlarm and IsFrostAlarm write to.
            deviceDefinedProperties.Add(FROSTALARM, GetFrostAlarmStatus());

            this.m_Properties = new DeviceProperties(m_Urn, BasicType.WeatherStation, deviceDefinedProperties, new Dictionary<String, String>());
        }

        #endregion

        #region Logger

        /// <summary>
        /// Shared log4net logger for the class; debug messages are built only when debug logging is
        /// enabled.
        /// </summary>
        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #endregion
    }
}
