/*
 * Holds a raw wind speed and a display unit, and publishes the speed as converted by GetSpeed to
 * m_Properties whenever either of them changes. Both constructors call ReadSpeedUnit, which takes
 * the unit from a SpeedUnit parameter in the configuration document or falls back to MS. Its
 * setter call writes to m_Properties, so that field must be set by then. SpeedUpdate accepts only
 * new non-negative values, while SpeedUnit and SetSpeedUnits republish the speed in the new unit.
 * InitializeDeviceProperties registers the same two keys that the setters write.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Validators.UnitsConverter;
using Braroren.Framework.Validators;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Specifies a wind speed sensor actuator.
    /// </summary>
    public abstract class AWindSpeedSensor : ABasicDevice, IWindSpeedSensor
    {
        #region Protected members


        /// <summary>
        /// Stays NaN until the first accepted SpeedUpdate; stored as received and read by GetSpeed
        /// as the MS unit.
        /// </summary>
        protected double m_Speed = Double.NaN;
       
        /// <summary>
        /// Holds the enum's default value until ReadSpeedUnit or the SpeedUnit setter changes it.
        /// </summary>
        protected SpeedUnits m_Units;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AWindSpeedSensor class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="urn">Device URN.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AWindSpeedSensor(int deviceID, String urn, String friendlyName,XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadSpeedUnit(xmlDoc);
        }

        /// <summary>
        /// Initializes a new instance of the AWindSpeedSensor class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AWindSpeedSensor(int deviceID, String friendlyName ,XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadSpeedUnit(xmlDoc);
        }

        #endregion

        #region IWindSpeedSensor Members

        /// <summary>
        /// Gets the Speed.
        /// </summary>
        public virtual double Speed
        {
            get
            {
                return m_Speed;
            }
        }

        #endregion

        #region ASpeedIndicationServices Members
              
        /// <summary>
        /// Model update WindSpeed value
        /// </summary>
        public double SpeedUpdate
        {
            get
            {
                return this.m_Speed;
            }
            set
            {
                // Ignores negatives, NaN and exact repeats; the NaN starting value lets the first
                // valid reading through.
                if ((this.m_Speed != (double)value) && (value >= 0))
                {
                    this.m_Speed = value;

                    // Publishes the converted figure; for example, 5 with Kmh gives 18.
                    Double speed = GetSpeed();
                    this.m_Properties.ModifyPropertyValue(SPEED, speed);

                    if (logger.IsDebugEnabled)
                         logger.Debug(DateTime.Now + " ###Event AWindSpeedSensor Speed Change " + this.m_Speed + " urn " + Urn);
                   
                }
            }
        }
     
      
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
                // Because publishing happens only on change, a configuration unit equal to the
                // current one sends nothing.
                if (m_Units != value)
                {
                    m_Units = value;

                    Double speed = GetSpeed();

                    Dictionary<String, Object> propertyValues = new Dictionary<string, object>();

                    propertyValues.Add(SPEED, speed);
                    propertyValues.Add("SpeedUnit", this.m_Units);

                    this.m_Properties.ModifyPropertyValues(propertyValues);
                }
            }
        }

        #endregion

        #region IBasicDevice Members

        /// <summary>
        /// Test the devices on the bus
        /// </summary>
        public override void TestDevice()
        {
        }

        #endregion

        #region IOpenMultiProduct

        protected void ReadSpeedUnit(XmlDocument xmlDoc)
        {
            try
            {
                // Scans every Parameter element, but only those with id SpeedUnit matter; if
                // several exist, the last one wins.
                XmlNodeList xParapList = xmlDoc.GetElementsByTagName("Parameter");
                if (xParapList != null && xParapList.Count > 0)
                {
                    foreach (XmlNode xParanode in xParapList)
                    {
                        if (xParanode.Attributes["id"] != null && xParanode.Attributes["id"].Value == "SpeedUnit")
                        {
                            // Enum.Parse is case-sensitive and takes a member name or a number.
                            // Unknown text, or a missing Value child, throws into the catch block.
                            SpeedUnits speedUnit = (SpeedUnits)Enum.Parse(typeof(SpeedUnits), xParanode["Value"].InnerText);
                            SpeedUnit = speedUnit;
                        }
                    }
                }
                else
                {
                    // No Parameter elements at all selects MS. If parameters exist but none has id
                    // SpeedUnit, the unit is left as it was.
                    SpeedUnit = SpeedUnits.MS;
                }

            }
            catch (Exception e)
            {
                logger.Error("AWindSpeedSensor ReadSpeedUnit", e);
                // Any failure, including a null document, falls back to MS.
                SpeedUnit = SpeedUnits.MS;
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
            SpeedUnit = speedUnit;
        }

        /// <summary>
        /// Get the speed according to the speed unit selected
        /// </summary>
        public double GetSpeed()
        {
            Double res = double.NaN;

            // MS returns the raw value, while Kmh and any other unit multiply it by 3.6.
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

        #region Protected methods

        /// <summary>
        /// Initialize device properties 
        /// </summary>
        protected override void InitializeDeviceProperties()
        {

            // Registers the converted speed and the unit under the same keys that SpeedUpdate and
            // SpeedUnit later write.
            Dictionary<string, Object> deviceDefinedProperties = new Dictionary<string, Object>();

            // Select device value to publish                    
            Double speed = GetSpeed();            
            deviceDefinedProperties.Add(SPEED, speed);
            deviceDefinedProperties.Add("SpeedUnit", this.m_Units);

            this.m_Properties = new DeviceProperties(m_Urn, BasicType.WindSpeedSensor, deviceDefinedProperties, new Dictionary<String, String>());
        }

        #endregion
      
        #region Logger

        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion
    }
}
