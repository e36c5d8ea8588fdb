/*
 * Keeps one CO2 reading in three forms: rounded parts per million, that value divided by 1000, and
 * a five-band threshold state. It pushes all three to the device property set in a single
 * ModifyPropertyValues call whenever CO2ConcentrationUpdate receives a non-negative reading that
 * differs after rounding. InitializeDeviceProperties builds that property set with the same three
 * keys and the field's starting values, so the key names in both places have to stay identical.
 * The read-only properties and GetCO2Concentration only hand back the stored data and never
 * recompute it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System.Xml;
using Braroren.Framework.Validators;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Specifies a CO2 sensor actuator. Exemple of urn #co2.wall.01
    /// </summary>
    public abstract class ACO2Sensor : ABasicDevice, ICO2Sensor
    {
        #region Protected members

        protected static int ALARMLEVEL = 1600;

        #region Sensor service members

        #region CO2Concentration

        /// <summary>
        /// The CO2Concentration for this device.
        /// </summary>
        protected CO2ConcentrationData m_CO2Concentration = new CO2ConcentrationData(Double.NaN, Double.NaN, CO2ThresholdState.Green1);

        #endregion

        #endregion

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ACO2Sensors class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="urn">Device URN.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected ACO2Sensor(int deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base( deviceID, urn, friendlyName)
        {

        }

        /// <summary>
        /// Initializes a new instance of the ACO2Sensors class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected ACO2Sensor(int deviceID, String friendlyName,XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            
        }

        #endregion
              
        #region ICO2Sensors Members

        /// <summary>
        /// Gets the CO2Concentration property for this device.
        /// </summary>
        public virtual CO2ConcentrationData CO2Concentration
        {
            get
            {
                return m_CO2Concentration;
            }
        }

        #region CO2ConcentrationStatus

        /// <summary>
        /// Gets the CO2Concentration for this device.
        /// </summary>
        public virtual Double CO2ConcentrationStatus
        {
            get
            {
                // Goes through the virtual CO2Concentration property rather than the field, so a
                // subclass that overrides CO2Concentration also changes what this returns.
                return CO2Concentration.CO2ConcentrationPPM;
            }
        }

        #endregion
        #region CO2ConcentrationThresholdState

        /// <summary>
        /// Gets the CO2ThresholdState for this device.
        /// </summary>
        public virtual CO2ThresholdState CO2ConcentrationThresholdState
        {
            get
            {
                // Like CO2ConcentrationStatus, this reads through the overridable CO2Concentration
                // property, so the band reported follows any override.
                return CO2Concentration.CO2Threshold;
            }
        }

        #endregion

        #endregion


        #region CO2ConcentrationService

        #region Model
        /// <summary>
        /// Model update CO2Concentration value in ppm
        /// </summary>
        public Double CO2ConcentrationUpdate
        {
            get
            {
                // Reads the field directly, bypassing any override of CO2Concentration.
                return m_CO2Concentration.CO2ConcentrationPPM;
            }
            set
            {
                // Compares the stored ppm with the rounded input, so a reading that rounds to the
                // current value is dropped without publishing. The first non-negative reading
                // always passes, because the field starts at NaN and NaN never equals a number.
                // Negative input and NaN input both fail the value >= 0 test and are ignored.
                if ((m_CO2Concentration.CO2ConcentrationPPM != Math.Round(value)) && (value >= 0))
                {
                    // Math.Round rounds exact halves to even: 1234.6 becomes 1235, while 1234.5
                    // becomes 1234.
                    Double CO2ConcentrationPPM = Math.Round(value);
                    m_CO2Concentration.CO2ConcentrationPPM = CO2ConcentrationPPM;
                    // The derived value is the ppm figure divided by 1000, so 1235 ppm gives
                    // 1.235.
                    m_CO2Concentration.CO2Concentration = CO2ConcentrationPPM / 1000;
                    // For 1235 ppm the band lookup returns Red1, since the value lies in the range
                    // from 1200 up to 1600.
                    m_CO2Concentration.CO2Threshold = GetThresholdFromCO2Concentration(CO2ConcentrationPPM);

                    // All three values go out together under the same keys that
                    // InitializeDeviceProperties registers, so renaming a key in only one of the
                    // two places would leave them out of step.
                    Dictionary<String, Object> propertyValues = new Dictionary<string, object>();
                    propertyValues.Add(CO2CONCENTRATION, m_CO2Concentration.CO2Concentration);
                    propertyValues.Add("CO2ConcentrationPPM", m_CO2Concentration.CO2ConcentrationPPM);
                    propertyValues.Add(CO2CONCENTRATIONTHRESHOLDSTATESTATUS, m_CO2Concentration.CO2Threshold);

                    this.m_Properties.ModifyPropertyValues(propertyValues);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event ACO2Sensor CO2 Concentration Change " + m_CO2Concentration.CO2ConcentrationPPM + " urn " + Urn);
                }
            }
        }
        #endregion


        /// <summary>
        /// Get CO2Threshold from CO2Level value
        /// </summary>
        /// <param name="CO2ConcentrationPPM"></param>
        private CO2ThresholdState GetThresholdFromCO2Concentration(Double CO2ConcentrationPPM)
        {
            // Bands are checked from the top down with inclusive lower bounds: 1600 and above is
            // Red2, 1200 to 1599 is Red1, 800 to 1199 is Orange, and 500 to 799 is Green2.
            if (CO2ConcentrationPPM >= 1600)
            {
                return (CO2ThresholdState.Red2);
            }
            else if (CO2ConcentrationPPM >= 1200 && CO2ConcentrationPPM < 1600)
            {
                return (CO2ThresholdState.Red1);
            }
            else if (CO2ConcentrationPPM >= 800 && CO2ConcentrationPPM < 1200)
            {
                return (CO2ThresholdState.Orange);
            }
            else if (CO2ConcentrationPPM >= 500 && CO2ConcentrationPPM < 800)
            {
                return (CO2ThresholdState.Green2);
            }
            else
            {
                // Anything under 500 lands here, and so would NaN, since every comparison with NaN
                // is false; the update setter never passes NaN.
                return (CO2ThresholdState.Green1);
            }
        }


        /// <summary>
        /// Returns the same stored CO2ConcentrationData that the update setter modifies, without
        /// taking any new reading.
        /// </summary>
        public Braroren.Open.Server.Devices.AbstractDevices.ADataContract.CO2ConcentrationData GetCO2Concentration()
        {
            return m_CO2Concentration;
        }


        #endregion
        #region IBasicDevice Members


        /// <summary>
        /// Test the CO2Concentrations device 
        /// </summary>
        public override void TestDevice()
        {
        }

        #endregion

        #region Class Members

        #region Protected Methods

        /// <summary>
        /// Initialize device properties 
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Until the first accepted update, the registered values are the field's starting
            // ones: NaN, NaN and Green1.
            Dictionary<string, Object> deviceDefinedProperties = new Dictionary<string, Object>();

            // Select device value to publish                    
            deviceDefinedProperties.Add(CO2CONCENTRATION, m_CO2Concentration.CO2Concentration);
            deviceDefinedProperties.Add("CO2ConcentrationPPM", m_CO2Concentration.CO2ConcentrationPPM);
            deviceDefinedProperties.Add(CO2CONCENTRATIONTHRESHOLDSTATESTATUS, m_CO2Concentration.CO2Threshold);

            this.m_Properties = new DeviceProperties(m_Urn, BasicType.CO2Sensor, deviceDefinedProperties, new Dictionary<String, String>());
        }

        #endregion

        #region Logger

        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #endregion
    }
}
