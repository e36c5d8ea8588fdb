using System;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Humidity sensor driver. It only listens for values on the bus and never sends.
    /// FireKnxMessage exists but nothing in this class calls it.
    /// </summary>
    public class KnxHumiditySensor : AHumiditySensor, IKnxDevice
    {
        // Class attributes
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Subscribers are added and removed under the instance lock through the synchronized event
        /// accessors below.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;

        private List<string> m_ListOfAddressToRegister;

        protected string m_HumidityAddress;

        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Implementation of the IKnxDevice interface
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_KnxMessageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_KnxMessageHandler -= value; }
        }

        /// <summary>
        /// Accessor/Mutator for ListOfAddressToRegister
        /// </summary>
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

        /// <summary>
        /// This method will update the peer KnxHumiditySensor by taking into account 
        /// the type of message it receives on KnxTapko
        /// </summary>
        /// <param name="knxMessage">The KnxMessage</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                // Message is null, exit!
                return;
            }

            // Only ArgumentException from the converters is caught and logged. Anything else
            // propagates to the caller.
            try
            {
                if (knxMessage.GroupAddress == m_HumidityAddress && knxMessage.MessageObjects != null)
                {
                    // The payload length picks the format. A single byte is decoded as an EIS6
                    // percentage. Anything else is read as an EIS5 2-byte float, and a wrong
                    // length there should raise the ArgumentException handled below.
                    if (knxMessage.MessageObjects.Length == 1)
                    {
                        HumidityUpdate = KnxConverters.EIS6ToPercent(knxMessage.MessageObjects[0]);
                    }
                    else
                    {
                        HumidityUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    }
                    FirePropertyChangedEvent("Humidity", m_Humidity, knxMessage.MessageType);
                }
            }
            catch (ArgumentException fe)
            {
                if (logger.IsInfoEnabled)
                {
                    string knxGroupAddresses = string.Empty;

                    // MessageObjects can be null here if the failure happened on a message with no
                    // payload. The null check keeps BitConverter from throwing inside the handler.
                    if (knxMessage.MessageObjects != null)
                    {
                        knxGroupAddresses = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }


                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + knxGroupAddresses + fe.Message, fe);
                }
            }
        }

        /// <summary>
        /// Accessor/Mutator for HumidityAddress
        /// </summary>
        [DeviceConfigurationAttribute("HumidityIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HumidityAddress
        {
            get
            {
                return m_HumidityAddress;
            }
            set
            {
                m_HumidityAddress = value;
            }
        }

        /// <summary>
        /// The constructor
        /// Each property has a default value.
        /// The default values are located in the device's .xml file
        /// </summary>
        public KnxHumiditySensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The list must exist before ReadConfiguration, since UpdateDevice clears it under a
            // lock on that same instance.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Constructor that takes a URN
        /// </summary>
        public KnxHumiditySensor(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Implementation of ADevice's abstract ReadConfiguration method.
        /// </summary>
        /// <param name="config">The configuration .xml file as an XmlDocument</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Accessor for the xml attribute DeviceReadingIndication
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
        /// Method to reread the configuration
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="config">The configuration in an XmlDocument.InnerxMl format</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Locking on the list instance means readers must lock on the same object to see a
            // consistent list during reconfiguration.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }


        #region "Private Helper Methods"

        /// <summary>
        /// Helper method to create functional device from Config file.
        /// The device is configured to fire events.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        //Event handler

        /// <summary>
        /// Helper method to fire the OnKnxMessage event
        /// </summary>
        /// <param name="knxMessage">The KnxMessage to fire</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (m_KnxMessageHandler != null)
            {
                m_KnxMessageHandler(knxMessage);
            }
        }

        /// <summary>
        /// Helper method to instantiate local objects
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion
    }
}
