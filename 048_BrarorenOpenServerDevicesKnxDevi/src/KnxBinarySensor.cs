/*
 * Tracks a KNX binary input. Telegrams from the configured sensor address arrive at
 * KNXFieldBusMessage, set BinaryState and raise a property-changed event every time; a journal
 * entry is added when a command telegram changes the value. Construction creates the address list
 * and then hands the XML to KnxConfigurationReader, which sets the attributed properties and
 * registers the sensor address for reception. UpdateDevice clears that list, reconfigures the
 * device and rereads the sensor behavior.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxBinarySensor : ABinarySensor, IKnxDevice
    {
        private static readonly log4net.ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region Events Handler
        /// <summary>
        /// Backing delegate for KnxMessage; only FireKnxMessage invokes it.
        /// </summary>
        private KnxMessageEventHandler KnxMessageEvent;

        #endregion
        #region Private Member

        /// <summary>
        /// Addresses to receive. KnxConfigurationReader writes it and UpdateDevice clears it, both
        /// while locking on the list.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        #endregion Private Member

        #region protected MemberVariable
        /// <summary>
        /// Compared by exact string equality against incoming group addresses.
        /// </summary>
        protected string m_BinarySensorAddress;
        private DeviceReadingIndication m_DeviceReadingIndication;
        #endregion protected MinmeberVariables

        #region public EventHandler
        /// <summary>
        /// Handler changes are serialized with a lock on the instance.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            add
            {
                lock (this)
                {
                    KnxMessageEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    KnxMessageEvent -= value;
                }
            }
        }
        #endregion

        #region Public Accessors

        public List<string> ListOfAddressToRegister
        {
            get
            {
                return m_ListOfAddressToRegister;
            }
            set
            {
                m_ListOfAddressToRegister = value;
            }
        }
        #endregion


        #region IKnxDevice Members

        /// <summary>
        /// Telegrams for other addresses, or without data, are ignored; only the first byte is
        /// converted.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }
            try
            {
                if (knxMessage.GroupAddress == m_BinarySensorAddress && knxMessage.MessageObjects != null)
                {
                    // Value from KNX Line must always be processed as the current value and not only when the value has change
                    // This is why we do not use the "BinaryState" accessor where behaviors a set specific to binary sensor command processing

                    bool previousValue = BinaryState;
                    BinaryState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    // Raised on every matching telegram, even when the value is unchanged.
                    FirePropertyChangedEvent("BinaryState", m_BinaryState, knxMessage.MessageType);
                    // A journal entry is written only for Command telegrams that change the value.
                    // Example: previous false and a received true as Command give one
                    // BinarySensorStateChanged entry with the text "True"; a second true adds
                    // none.
                    if ((knxMessage.MessageType == FieldBusMessageType.Command ||
                        knxMessage.MessageType == FieldBusMessageType.Command) && (previousValue != BinaryState))
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation,
                                Severity.Informational, m_Urn, string.Empty, JournalTypeID.BinarySensorStateChanged, BinaryState.ToString(), AlertState.Inactive));
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Conversion errors leave BinaryState unchanged. They are logged, with the bytes
                // in hex, only when info logging is on.
                if (logger.IsInfoEnabled)
                {
                    string strMessage = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        strMessage = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " +
                                 knxMessage.GroupAddress + strMessage + ex.Message, ex);
                }
            }
        }
        #endregion

        #region Public Properties (Knx Device Configuration)
        /// <summary>
        /// Bound to the parameter id "BinarySensorAddress" even though the property is named
        /// StatusAddress, because the reader matches on the attribute name.
        /// RegisterPropertyAttribute makes the reader add the normalized address to
        /// ListOfAddressToRegister.
        /// </summary>
        [DeviceConfigurationAttribute("BinarySensorAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusAddress
        {
            get { return m_BinarySensorAddress; }
            set { m_BinarySensorAddress = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The base class also receives the configuration. InitializeDevice must come before
        /// ReadConfiguration because the reader locks on the list and adds to it.
        /// </summary>
        public KnxBinarySensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Same order as the other constructor, with the URN passed to the base class.
        /// </summary>
        public KnxBinarySensor(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion

        #region Public Methods (Factory require)
        /// <summary>
        /// The method is called by Factory when the device is instancied,
        /// it's the enty point for device configuration accessors
        /// </summary>
        /// <param name="config"></param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Only stored. The reader parses it ignoring case and falls back to BusConnection when
        /// parsing fails.
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get
            {
                return m_DeviceReadingIndication;
            }
            set
            {
                m_DeviceReadingIndication = value;
            }
        }

        /// <summary>
        /// The list is cleared first so old addresses do not linger. ReadSensorBehavior is called
        /// here after the properties have been set from the new XML.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadSensorBehavior(config);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Metadata comes first; then the reader assigns the attributed properties through their
        /// setters and collects the sensor address.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            //Populate General Metadatas
            PopulateMetadatas(config);

            // Populate "DeviceConfiguration" attribute type values and "ListOfAddressToRegister"
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessageEvent != null)
            {
                KnxMessageEvent(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion
    }
}
