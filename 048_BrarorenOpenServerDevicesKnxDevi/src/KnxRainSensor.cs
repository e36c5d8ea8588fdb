/*
 * Turns telegrams from a KNX rain sensor into the IsRaining state; this class listens and never
 * sends. KNXFieldBusMessage compares each telegram's group address with the configured one. On a
 * match it converts the first payload byte with EIS1ToBoolean, stores it in IsRaining and raises a
 * property-changed event. An ArgumentException thrown during that handling is logged at Info level
 * and does not reach the caller. Configuration is read from XML at construction and on
 * UpdateDevice, where ConfigureDevice calls only KnxConfigurationReader.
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
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// KNX binding for ARainSensor. It maps a single group address onto IsRaining.
    /// </summary>
    public class KnxRainSensor : ARainSensor, IKnxDevice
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
        /// Group address whose telegrams carry the rain state. It is exposed as StatusAddress and
        /// filled from the BinarySensorAddress configuration entry.
        /// </summary>
        protected string m_RainIndicationAddress;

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
            // A null message returns without logging.
            if (null == knxMessage)
            {
                return;
            }

            try
            {
                // Plain string equality, so a telegram for any other group address is ignored.
                if (knxMessage.GroupAddress == m_RainIndicationAddress)
                {
                    // A telegram without payload, such as a read request, leaves IsRaining and its
                    // event untouched.
                    if (null != knxMessage.MessageObjects)
                    {
                        // Only the first payload byte is used. EIS1 is the KNX 1-bit switching
                        // format, so the result is a plain true or false.
                        IsRaining = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        // Raised after the assignment, carrying m_IsRaining and the telegram's
                        // message type.
                        FirePropertyChangedEvent("IsRaining", m_IsRaining, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException argumentException)
            {
                // The exception is swallowed whether or not Info logging is enabled; only the log
                // line depends on the level.
                if (logger.IsInfoEnabled)
                {
                    string knxMessageData = string.Empty;

                    // message objects may be null (ex : PDU Read)
                    if (null != knxMessage.MessageObjects)
                    {
                        // BitConverter.ToString renders the payload as dash-separated hex pairs.
                        // For example, bytes 1 and 255 give "01-FF".
                        knxMessageData = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";

                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + knxMessageData + argumentException.Message, argumentException);
                }
            }
        }

        #endregion

        #region Device Configuration Atributes
        /// <summary>
        /// The configuration entry is named BinarySensorAddress, although the property is
        /// StatusAddress.
        /// </summary>
        [DeviceConfigurationAttribute("BinarySensorAddress",
        AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StatusAddress
        {
            get { return m_RainIndicationAddress; }
            set { m_RainIndicationAddress = value; }
        }
        #endregion
 
        #region Constructor

        /// <summary>
        /// The base constructor also receives the configuration. This class then creates its
        /// address list and reads its own KNX settings.
        /// </summary>
        public KnxRainSensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxRainSensor(int deviceID, string urn, string friendlyName,
            XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        #region Configuration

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
        /// Clears the address list under a lock on the list itself, takes the new name, then
        /// reapplies the KNX configuration.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        /// <summary>
        /// Only the KNX reader runs here; there is no PopulateMetadatas call.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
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
                KnxMessage(knxMessage);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only creates the empty address list. Both constructors call it before reading
        /// configuration.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion

    }

}
