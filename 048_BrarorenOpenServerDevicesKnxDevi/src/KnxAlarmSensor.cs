/*
 * Turns the telegrams on one binary group address into the alarm status of an AAlarmSensor, and
 * keeps that address in step with the XML configuration. The constructors create the address list
 * and then read the configuration. UpdateDevice clears the list, sets the new name and reads the
 * configuration again. Incoming telegrams arrive through KNXFieldBusMessage, which ignores every
 * address but the configured one.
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
    /// Alarm sensor on the bus (the device the Map-X AlarmSensor converter names): a 1-bit telegram
    /// on BinarySensorAddress sets the alarm status, as the KNX binary sensor reads its state.
    /// </summary>
    public class KnxAlarmSensor : AAlarmSensor, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Created empty by each constructor before the configuration is read, and emptied by
        /// UpdateDevice before it is read again.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        private DeviceReadingIndication m_DeviceReadingIndication;
        protected string m_BinarySensorAddress;

        public KnxAlarmSensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        public KnxAlarmSensor(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Named BinarySensorAddress in the configuration but StatusAddress in code. Telegrams are
        /// matched against it by plain string equality, so while it is null no telegram carrying an
        /// address matches.
        /// </summary>
        [DeviceConfigurationAttribute("BinarySensorAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusAddress
        {
            get { return m_BinarySensorAddress; }
            set { m_BinarySensorAddress = value; }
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
            // A null message is dropped without logging.
            if (knxMessage == null)
                return;
            try
            {
                if (knxMessage.GroupAddress == m_BinarySensorAddress && knxMessage.MessageObjects != null)
                {
                    // Only the first message object is converted. The setter runs before the
                    // event, so the event reports the value now held in m_AlarmStatus.
                    AlarmStatus = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent(ALARMSTATUS, m_AlarmStatus, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from the conversion is logged at Info level and swallowed,
                // so the alarm status keeps its previous value and no event fires.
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
            // The lock is on the list instance itself, so it only excludes code that locks that
            // same instance.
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
            // Metadata is populated first, then the reader is handed the device itself together
            // with the document.
            KnxConfigurationReader.ReadConfiguration(this, config);
        }
    }
}
