/*
 * Models a two-state sensor whose reported state can be inverted by a behavior setting, read from
 * the device XML parameters at construction. The BinaryState setter maps the raw input through the
 * current behavior and publishes only when the stored result changes. Changing the behavior flips
 * the stored state so that it matches the new mapping. GetStatus and GetBehavior read the same
 * fields that InitializeDeviceProperties uses to seed the property store.
 */
#region

using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

#endregion

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ABinarySensor : ABasicDevice, IBinarySensor
    {
        protected bool m_BinaryState;

        protected BinarySensorBehavior m_CurrentBehavior;

        public virtual bool BinaryState
        {
            get { return m_BinaryState; }
            set
            {
                // Normal stores the raw value and Reversed stores its inverse. For any other
                // behavior value, the stored state is left as it was. Example: under Reversed, a
                // raw true is stored as false.
                var binaryStateLast = m_BinaryState;
                if (m_CurrentBehavior == BinarySensorBehavior.Normal)
                    m_BinaryState = value;
                else if (m_CurrentBehavior == BinarySensorBehavior.Reversed)
                    m_BinaryState = !value;

                // Only a real change is written to the property store, but the debug line below is
                // logged on every assignment.
                if (binaryStateLast != m_BinaryState)
                {
                    m_Properties.ModifyPropertyValue(BINARYSTATE, m_BinaryState);
                }
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event BinarySensor SensorStatus : " + m_BinaryState + " urn : " + Urn);
                }
            }
        }

        public virtual BinarySensorBehavior CurrentBehavior
        {
            get { return m_CurrentBehavior; }
            set
            {
                // Flipping the stored state keeps it consistent with the new mapping. A raw true
                // stored as true under Normal becomes false after switching to Reversed, which is
                // the value Reversed gives for that input. Both values are published in one call.
                if (m_CurrentBehavior != value)
                {
                    m_CurrentBehavior = value;
                    m_BinaryState = !m_BinaryState;
                    var pDict = new Dictionary<string, object>();
                    pDict.Add(BINARYSTATE, m_BinaryState);
                    pDict.Add("CurrentBehavior", m_CurrentBehavior); 
                    m_Properties.ModifyPropertyValues(pDict);
                }
            }
        }

        protected ABinarySensor(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) : base(deviceID, urn, friendlyName)
        {
            ReadSensorBehavior(xmlDoc);
        }

        protected ABinarySensor(int deviceID, string friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
            ReadSensorBehavior(xmlDoc);
        }

        /// <summary>
        /// The sensor has no test action, so calling this does nothing.
        /// </summary>
        public override void TestDevice()
        {
        }

        /// <summary>
        /// Scans every Parameter element, and the last one with id SensorBehavior wins; its Value
        /// child text is parsed as an enum member name. With no Parameter elements the behavior is
        /// Normal; if Parameters exist but none match, the field keeps its current value. Any
        /// exception, such as a null document, a missing Value child or an unknown name, is logged
        /// and resets the behavior to Normal, even if an earlier parameter had set it. Only the
        /// field is written, so nothing is published.
        /// </summary>
        protected void ReadSensorBehavior(XmlDocument xmlDoc)
        {
            try
            {
                var parameters = xmlDoc.GetElementsByTagName("Parameter");

                if (parameters != null && parameters.Count > 0)
                {
                    foreach (XmlNode parameter in parameters)
                        if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == "SensorBehavior")
                        {
                            var binarySensorBehavior = (BinarySensorBehavior) Enum.Parse(typeof (BinarySensorBehavior), parameter["Value"].InnerText);
                            m_CurrentBehavior = binarySensorBehavior;
                        }
                }
                else
                    m_CurrentBehavior = BinarySensorBehavior.Normal;
            }
            catch (Exception ex)
            {
                logger.Error("BinarySensor ReadSensorBehavior", ex);
               m_CurrentBehavior = BinarySensorBehavior.Normal; 
            } 
        }

        public virtual bool GetStatus()
        {
            return m_BinaryState;
        }

        [Attributes.DeviceAction("SetBehavior")]
        public virtual void SetBehavior(BinarySensorBehavior binarySensorBehavior)
        {
            CurrentBehavior = binarySensorBehavior;
        }

        public virtual BinarySensorBehavior GetBehavior()
        {
            return m_CurrentBehavior;
        }

        protected override void InitializeDeviceProperties()
        {
            var pDict = new Dictionary<string, object>();
            pDict.Add(BINARYSTATE, m_BinaryState);
            pDict.Add("CurrentBehavior", m_CurrentBehavior);

            m_Properties = new DeviceProperties(m_Urn, Braroren.Open.Common.Enumerations.BasicType.BinarySensor, pDict, new Dictionary<string, string>());
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
