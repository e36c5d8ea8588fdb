/*
 * Links an alarm zone to a KNX bus by sending its commands as outgoing messages and by updating
 * its state from incoming status telegrams. KnxConfigurationReader fills the KNX settings from the
 * XML configuration, both at construction and again in UpdateDevice. Setting AlarmStateTarget
 * builds a KnxMessage for the target address and raises the KnxMessage event. Incoming telegrams
 * arrive through KNXFieldBusMessage, which reacts only to the status address. A changed state
 * raises a property-changed event, and a changed read response also adds a journal entry.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Xml.Xsl;
using common = Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxAlarmZone : Braroren.Open.Server.Devices.AbstractDevices.ADevices.AAlarmZone, IKnxDevice
    {
        /// <summary>
        /// Group address for outgoing alarm commands; when null or empty, no command is sent.
        /// </summary>
        protected string m_TargetAddress;
        /// <summary>
        /// Group address that KNXFieldBusMessage compares with each incoming telegram's
        /// GroupAddress.
        /// </summary>
        protected string m_StatusAddress;
        /// <summary>
        /// Passed unchanged into every outgoing KnxMessage.
        /// </summary>
        protected int m_DelayAfterSend;
        DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>
        /// Created in InitializeDevice and emptied under a lock in UpdateDevice before the device
        /// is configured again.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceID">Device ID. Parameter of the datatable of the database model.</param>
        /// <param name="friendlyName">Friendly name. Parameter of the datatable of the database model.</param>
        /// <param name="configuration">Configuration data. Parameter of the datatable of the database model. (XmlDocument type).</param>
        public KnxAlarmZone(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The address list is created first, so it already exists when the configuration is
            // read.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxAlarmZone(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }


        public event KnxMessageEventHandler KnxMessage;


        /// <summary>
        /// Setting this property sends a bus command but does not write m_AlarmState here, so the
        /// getter can still return the old state after a set.
        /// </summary>
        public override bool AlarmStateTarget
        {
            set
            {
                // With no usable target address, the order is dropped without a message or a log
                // entry.
                if ((m_TargetAddress != null) && (m_TargetAddress != ""))
                {
                    KnxMessage knxMsg = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMsg);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " AlarmZone " + this.FriendlyName + " URN :  " + this.Urn + " AlarmState Order : " + value);
                }
            }
            get
            {
                return m_AlarmState;
            }
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get
            {
                return m_DelayAfterSend;
            }
            set
            {
                m_DelayAfterSend = value;
            }
        }

        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusAddress
        {
            get
            {
                return m_StatusAddress;
            }
            set
            {
                m_StatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get
            {
                return m_TargetAddress;
            }
            set
            {
                m_TargetAddress = value;
            }
        }

        [DeviceConfigurationAttribute("CodeClientSource", AttributeTypeEnum.ClientSourceType)]
        public ClientSourceType CodeClientSource
        {
            get { return m_CodeClientSource; }
            set { m_CodeClientSource = value; }
        }

        [DeviceConfigurationAttribute("Code", AttributeTypeEnum.String)]
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        [DeviceConfigurationAttribute("UseServerGlobalCode", AttributeTypeEnum.Boolean)]
        public bool UseServerGlobalCode
        {
            get { return m_UseServerGlobalCode; }
            set { m_UseServerGlobalCode = value; }
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Reconfigures the device in place with a new name and XML configuration.
        /// </summary>
        public override void UpdateDevice(string friendlyName, System.Xml.XmlDocument config)
        {
            // Only the clearing is done inside the lock on the list instance; the later
            // configuration step runs outside it.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;

            ConfigureDevice(config);
        }


        
        #region Private methods

        /// <summary>
        /// Metadata is filled in before KnxConfigurationReader reads the device-specific values
        /// from the same document.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }
    
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Copying the delegate to a local means a subscriber that leaves between the null
            // check and the call cannot cause a null invocation. With no subscribers, the message
            // is simply not delivered.
            KnxMessageEventHandler temp = KnxMessage;
            if (temp != null)
            {
                temp(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion



        #region IKnxDevice Members

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }


        /// <summary>
        /// Handles one incoming bus telegram; a null telegram is ignored.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if(knxMessage == null) return;
            try
            {
                // Telegrams for other group addresses, or with no payload, leave the state
                // untouched.
                if (knxMessage.GroupAddress == m_StatusAddress && knxMessage.MessageObjects != null)
                {

                    // The previous value is kept so that events fire only on a real change. For
                    // example, a repeated telegram carrying the same value raises nothing.
                    bool oldAlarmState = AlarmStateUpdate;
                    // Only the first payload byte is converted to a boolean.
                    AlarmStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);

                    if (AlarmStateUpdate != oldAlarmState)
                    {
                        FirePropertyChangedEvent("AlarmState", m_AlarmState, knxMessage.MessageType);
                        // Only a changed state that arrives as a ReadResponse is journaled; other
                        // message types raise just the property event.
                        if (knxMessage.MessageType == FieldBusMessageType.ReadResponse)
                        {
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Security, Severity.Informational, m_Urn, string.Empty, JournalTypeID.AlarmZoneStateChanged, AlarmStateUpdate.ToString(), AlertState.Inactive));
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // A conversion ArgumentException is swallowed, so one bad telegram does not stop
                // bus processing. It is logged only when info logging is on.
                if(LOGGER.IsInfoEnabled)
                {
                    string msg = string.Empty;
                    // The raw payload bytes are added to the log text only when a payload is
                    // present.
                    if (knxMessage.MessageObjects != null)
                    {
                        msg = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + msg + ex.Message, ex);
                }
            }
        }
        #endregion
    }
}
