using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using System;
using System.Xml;
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// IHumiditySensor Interface.
    /// </summary>
    public abstract class AHumiditySensor : ABasicDevice, IHumiditySensor, IHumidityIndicationService
    {
        /// <summary>
        /// A useful logger for debugging.
        /// </summary>
        private static readonly ILog logger = LogManager
            .GetLogger("Server.Core.DeviceEngine");
        /// <summary>
        /// local humidity indication
        /// </summary>
        protected double m_Humidity = Double.NaN;
        /// <summary>
        /// Constructor of AHumiditySensor Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        protected AHumiditySensor(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {

        }
        /// <summary>
        /// Constructor of AHumiditySensor Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="friendlyName"></param>
        protected AHumiditySensor(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {

        }
        /// <summary>
        /// test the sensor infrastructure
        /// </summary>
        public override void TestDevice()
        {

        }
        /// <summary>
        /// latest responded humidity from knx telegram. 
        /// </summary>
        public virtual double Humidity
        {
            get { return m_Humidity; }
        }
        /// <summary>
        /// Update the internal state of the sensor and send event that a change has occurred.
        /// </summary>
        public double HumidityUpdate
        {
            get { return m_Humidity; }
            set
            {
                // NaN never equals itself, so a stored NaN always passes this check and the range
                // check below decides.
                if (m_Humidity != value)
                {
                    // Readings outside 0 to 100 percent are dropped without publishing, and the
                    // last valid value is kept.
                    if (value >= 0.0 && value <= 100.0)
                    {
                        m_Humidity = value;
                        m_Properties.ModifyPropertyValue(HUMIDITY, m_Humidity);

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + " ###Event AHumiditySensor Humidity Change " + m_Humidity + " urn " + Urn);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Get accessory humidity
        /// </summary>
        /// <returns></returns>
        public double GetHumidity()
        {
            double retVal = double.NaN;
            retVal = m_Humidity;
            return retVal;
        }
        /// <summary>
        /// Local routine to regenerate device property dictionary
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Starts as NaN until the first valid reading arrives.
            m_Properties = new DeviceProperties(m_Urn, BasicType.HumiditySensor,
                            new Dictionary<string, object> { { HUMIDITY, m_Humidity } },
                            new Dictionary<string, string> { });
        }
    }

}
