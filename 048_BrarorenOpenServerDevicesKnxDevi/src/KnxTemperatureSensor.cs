/*
 * Reports temperatures read from the KNX bus. Telegrams on the configured temperature address are
 * converted with the EIS5 converter into TemperatureUpdate, and a property-changed event named
 * Temperature follows. Configuration reaches the tagged TemperatureAddress through
 * ConfigureDevice, both in the constructors and in UpdateDevice. UpdateDevice also rereads the
 * temperature unit. Unlike the shutters, this class sends no commands of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxTemperatureSensor : ATemperatureSensor, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Backing delegate for the KnxMessage event; the class accepts subscribers, though no
        /// command path in this class raises a message.
        /// </summary>
        private KnxMessageEventHandler KnxMessageEvent;

        #region IKnxDevice members

        public event KnxMessageEventHandler KnxMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { KnxMessageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { KnxMessageEvent -= value; }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Allocated in both constructors; UpdateDevice locks on it and clears it before
        /// reconfiguring.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        protected string m_TemperatureAddress = null;
        private DeviceReadingIndication m_DeviceReadingIndication = DeviceReadingIndication.Never;

        #endregion

        #region Properties

        public List<string> ListOfAddressToRegister
        {
            set { m_ListOfAddressToRegister = value; }
            get { return m_ListOfAddressToRegister; }
        }


        /// <summary>
        /// Only telegrams on the temperature address with a non-null payload are converted; unlike
        /// the shutters, there is no check here on the payload length.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {

            if (knxMessage == null)
            {
                return;
            }
            // If the EIS5 conversion throws ArgumentException, TemperatureUpdate is never assigned
            // and no event fires; exceptions of any other type propagate.
            try
            {
                if ((knxMessage.GroupAddress == m_TemperatureAddress) && (knxMessage.MessageObjects != null))
                {
                    TemperatureUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    // The event carries m_Temperature together with the telegram's message type,
                    // and it fires on every matching telegram.
                    FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
				if (logger.IsInfoEnabled)
				{
		            string messageLog = string.Empty;
		            if (knxMessage.MessageObjects != null)
		                messageLog = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
		            logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageLog + ex.Message, ex);
				}
                // we're not here to polish Knx message
                // if something goes wrong, i.e. the methos throws, don't modify appState
                // and log message
            }

        }

        /// <summary>
        /// The configuration key is TemperatureIndicationAddress, not the property name, and
        /// RegisterProperty marks this as the address the device listens on.
        /// </summary>
        [RegisterProperty]
        [DeviceConfigurationAttribute("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string TemperatureAddress
        {
            set { m_TemperatureAddress = value; }
            get { return m_TemperatureAddress; }
        }

        #endregion

        #region Contructors
        /// <summary>
        /// Initialize a Knx temperature sensor
        /// </summary>
        /// <param name="deviceID">Device ID.</param>
        /// <param name="friendlyName">The friendly name.</param>
        /// <param name="configuration">The advanced configuration.</param>
        public KnxTemperatureSensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The configuration is also passed to the base constructor; it is read here again once
            // the address list exists.
            InitializeDevice();
            ReadConfiguration(configuration);
        }


        public KnxTemperatureSensor(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion
        #region IDevice Members
        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="config">Config.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
		{
			set
			{
				m_DeviceReadingIndication = value;
			}
			get
			{
				return m_DeviceReadingIndication;
			}
		}


		public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The list is cleared under its own lock; then the name is replaced, the KNX settings
            // are reapplied, and ReadTemperatureUnit runs with the new document.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

			FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadTemperatureUnit(config);
        }
        #endregion

        private void ConfigureDevice(XmlDocument config)
        {
            // Unlike the shutter classes, this calls no PopulateMetadatas and only hands the
            // document to KnxConfigurationReader.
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
    }
}
