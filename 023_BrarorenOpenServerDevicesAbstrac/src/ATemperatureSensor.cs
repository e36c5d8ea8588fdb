/*
 * Holds a temperature reading stored in Celsius and a display unit, and reports the temperature
 * converted to that unit and rounded to one decimal. The unit is read from "Parameter" elements in
 * an XML configuration passed to the constructor; Celsius is used when there are none or when
 * reading fails. Feedback enters through TemperatureUpdate. Both TemperatureUpdate and a unit
 * change refresh the stored TEMPERATURE property with the converted value, so that property always
 * follows the current unit.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Validators.UnitsConverter;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ATemperatureSensor : ABasicDevice, ITemperatureSensor
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region fields

        /// <summary>
        /// Actual temperature in degree C of the sensor
        /// </summary>
        protected double m_Temperature = Double.NaN;

        /// <summary>
        /// Holds the display unit. Its enum value is cast to the converter's TemperatureUnit type,
        /// so the two enums must share numeric values.
        /// </summary>
        protected TemperatureUnits m_Units;
        #endregion

        #region constructor(s)
        protected ATemperatureSensor(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) 
            : base(deviceID, urn, friendlyName)
        {
            // The unit is read after the base constructor has run, and it is assigned through the
            // TemperatureUnit setter, which writes to m_Properties when the unit changes.
            ReadTemperatureUnit(xmlDoc);
        }
        protected ATemperatureSensor(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadTemperatureUnit(xmlDoc);
        }
        #endregion

        #region ITemperature Members

        public virtual double Temperature
        {
            get { return m_Temperature; }
        }

        /// <summary>
        /// Event driven update for temperature
        /// </summary>
        public double TemperatureUpdate
        {
            get
            {
                return m_Temperature;
            }

            set
            {
                // Because NaN never equals anything, assigning NaN passes this check every time,
                // even when the stored value is already NaN.
                if (m_Temperature != value)
                {
                    m_Temperature = value;
                    // The property receives the converted and rounded value, not the raw Celsius
                    // reading in m_Temperature.
                    double temp = GetTemperature();
                    m_Properties.ModifyPropertyValue(TEMPERATURE, temp);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Event Thermostat Temperature Change " + m_Temperature + " urn " + Urn);
                }
            }
        }

        /// <summary>
        /// Get the current units for temperature
        /// </summary>
        public virtual TemperatureUnits TemperatureUnit
        {
            get
            {
                return m_Units;
            }
            set
            {
                if (m_Units != value)
                {
                    m_Units = value;
                    // A unit change re-converts the stored Celsius reading, and both "Unit" and
                    // TEMPERATURE are updated in one ModifyPropertyValues call.
                    double temp = GetTemperature();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>()
                    {{"Unit", m_Units},
                    {TEMPERATURE, temp }});              
                }
            }
        }
        
        #endregion

        #region ATemperatureSensor
        protected void ReadTemperatureUnit(XmlDocument xmlDoc) 
        {
            try
            {
                // Finds "Parameter" elements anywhere in the document, not only at the top level.
                XmlNodeList elems = xmlDoc.GetElementsByTagName("Parameter");

                if (elems != null && elems.Count > 0)
                {
                    foreach (XmlNode node in elems)
                    {
                        // Parameters without an id attribute are skipped. If several carry the
                        // "TemperatureUnit" id, the last one wins.
                        if (node.Attributes["id"] != null)
                        {
                            if (node.Attributes["id"].Value == "TemperatureUnit")
                            {
                                // The Value child's text must match a TemperatureUnits name. A
                                // wrong name makes Enum.Parse throw, and a missing Value child
                                // fails as well; the catch below handles both.
                                TemperatureUnits unit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), node["Value"].InnerText);
                                this.TemperatureUnit = unit;
                            }
                        }
                    }
                }
                else
                {
                    // This branch runs only when there are no Parameter elements at all. If
                    // Parameters exist but none has the TemperatureUnit id, m_Units keeps its enum
                    // default.
                    this.TemperatureUnit = TemperatureUnits.Celsius;
                }
            }
            catch (Exception e)
            {
                // Logs the failure and falls back to Celsius, so a bad configuration never stops
                // construction at this step.
                logger.Error("ATemperatureSensor ReadTemperatureUnit",e);
                this.TemperatureUnit = TemperatureUnits.Celsius;
            }
        }
        #endregion

        #region ITemperatureSensor Members

        public virtual Common.Enumerations.TemperatureUnits GetUnits()
        {
            return m_Units;
        }
        [DeviceAction("SetUnits")]
        public virtual void SetUnits(TemperatureUnits temperatureUnit)
        {
            this.TemperatureUnit = temperatureUnit;
        }

        public virtual double GetTemperature()
        {
            // Converts the Celsius reading into the current unit, then rounds to one decimal; for
            // example, a converted 21.46 becomes 21.5.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(m_Temperature,(TemperatureUnit)this.m_Units), 1);
        }
        #endregion

        #region IBasicDevice Members

        /// <summary>
        /// Simulate a basic device test for this device type
        /// </summary>
        public override void TestDevice()
        {
        }
        #endregion
        #region BasicDevice
        /// <summary>
        /// Seeds TEMPERATURE with the converted value, which is still derived from NaN until the
        /// first update.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.Thermostat, 
                new Dictionary<string, object>() { 
                { TEMPERATURE, this.GetTemperature()}, 
                {"Unit", this.m_Units}
                }
                , new Dictionary<string, string>());
        }
        #endregion
    }
}
