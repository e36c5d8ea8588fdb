/*
 * Turns the telegrams on one configured address into the CO2 concentration of an ACO2Sensor, and
 * rereads that address from the XML configuration. The constructors create the address list before
 * reading the configuration. UpdateDevice empties the list, sets the new name and reads again.
 * KNXFieldBusMessage drops every telegram for another address.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// CO2 sensor on the bus (the device the Map-X CO2Sensor converter names): the concentration in
    /// ppm comes as a 2-byte float (EIS5 / DPT 9.008) on CO2IndicationAddress.
    /// </summary>
    public class KnxCO2Sensor : ACO2Sensor, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        public event KnxMessageEventHandler KnxMessage;

        private List<string> m_ListOfAddressToRegister;
        private DeviceReadingIndication m_DeviceReadingIndication;
        protected string m_CO2IndicationAddress;

        public KnxCO2Sensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        public KnxCO2Sensor(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Compared by plain string equality with each telegram's group address; while it is null,
        /// no telegram carrying an address matches.
        /// </summary>
        [DeviceConfigurationAttribute("CO2IndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string CO2IndicationAddress
        {
            get { return m_CO2IndicationAddress; }
            set { m_CO2IndicationAddress = value; }
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // Null messages are dropped silently.
            if (knxMessage == null)
                return;
            try
            {
                if (knxMessage.GroupAddress == m_CO2IndicationAddress && knxMessage.MessageObjects != null)
                {
                    // The whole MessageObjects array is handed to the converter. The event then
                    // reports the CO2Concentration member of m_CO2Concentration as it stands after
                    // the update.
                    CO2ConcentrationUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent(CO2CONCENTRATION, m_CO2Concentration.CO2Concentration, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                // Conversion errors raised as ArgumentException are logged at Info level and
                // swallowed, so the previous concentration stays and no event fires.
                if (logger.IsInfoEnabled)
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + " " + ex.Message, ex);
            }
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Locking the list instance only excludes code that locks that same instance.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            // The reader is given the device itself along with the document, after the metadata
            // has been populated.
            KnxConfigurationReader.ReadConfiguration(this, config);
        }
    }
}
