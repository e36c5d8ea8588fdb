/*
 * Turns a KNX push button into bus orders that only go one way. Writing PowerStateTarget builds a
 * boolean KnxMessage for the configured target address and raises the KnxMessage event; whoever
 * subscribes does the actual bus write. The device is configured from an XmlDocument at
 * construction and again on UpdateDevice. That runs PopulateMetadatas and then
 * KnxConfigurationReader, and the properties marked DeviceConfigurationAttribute name the
 * configuration entries involved. Incoming telegrams reach KNXFieldBusMessage but are ignored, and
 * nothing in this class assigns the power state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Framework.Types;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// KNX binding for APushButton. It adds a target address, a send delay and outbound messaging
    /// through the KnxMessage event.
    /// </summary>
    public class KnxPushButton : APushButton, IKnxDevice
    {
        /// <summary>
        /// consumer log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region Fields

        /// <summary>
        /// list of Address to register
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Delay handed to every outgoing KnxMessage, set from the DelayAfterSend entry. It stays 0
        /// when the configuration never sets it.
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// adress for peripherique to access
        /// </summary>
        protected string m_TargetAddress;

        /// <summary>
        /// Backing field for DeviceReadingIndication, which this class only stores and returns.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [knx message].
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion

        #region Properties Device Instance
        #region Target value
        /// <summary>
        /// Reading returns the last stored m_Powerstate. Writing never changes that field; it only
        /// sends the order, so a read right after a write can still show the old state.
        /// </summary>
        public override bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // With a null or empty target address the order is dropped silently: nothing is
                // sent and nothing is logged.
                if ((m_TargetAddress != null) && (string.Empty != m_TargetAddress))
                {
                    // The payload is the requested boolean, and the delay is the one currently
                    // configured.
                    KnxMessage knxmessage = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    // Raised synchronously, so an exception in a subscriber propagates out of the
                    // PowerStateTarget setter.
                    FireKnxMessage(knxmessage);

                    // log a debug message
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + 
                                    " BinaryLight "+ FriendlyName +
                                    " URN :  " + Urn + 
                                    " PowerState Order : " + value);
                    }
                }                
            }
        }
        #endregion

        #region Generic Device methods


        #endregion
        #region Device Configuration Atributes
        [DeviceConfigurationAttribute("GroupAggregationExclusion",
        AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }
        #endregion
        #region IKNXDevice Members

        /// <summary>
        /// Gets or sets the list of address to register.
        /// </summary>
        /// <value>The list of address to register.</value>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// treatment of incoming knx message
        /// </summary>
        /// <param name="knxMessage">incomming message</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
        }
        #endregion

        #region Device Configuration Atributes
        [DeviceConfigurationAttribute("TargetAddress",
        AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }


        [DeviceConfigurationAttribute("DelayAfterSend",
        AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The address list is created before configuration is read, because UpdateDevice later
        /// locks and clears it and would fail on a null list.
        /// </summary>
        public KnxPushButton(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxPushButton(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Same path as UpdateDevice, minus clearing the address list and renaming.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Gets or sets the device reading indication.
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication",
        AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Reconfigures the device in place. It empties the address list, takes the new friendly
        /// name, then reapplies the whole configuration.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Locks on the list object itself, so other code that locks the same list never sees
            // it half cleared.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated first, then KnxConfigurationReader applies the KNX settings to
            // this device.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Fire KNX message event
        /// </summary>
        /// <param name="knxMessage">KNX message</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // if event subscribers exist
            if (KnxMessage != null)
            {
                // Subscribers run on the caller's thread, in order, before the setter logs its
                // debug line.
                KnxMessage(knxMessage);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only creates the empty address list. Both constructors call it first.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion
    }
}
