/*
 * Turns KNX bus traffic into wind speed readings for the abstract wind speed sensor. The
 * constructors create the address list and then load configuration from XML through
 * KnxConfigurationReader, which sets the group address to watch. KNXFieldBusMessage compares each
 * incoming message's group address with that address, decodes a matching EIS5 payload into
 * SpeedUpdate and raises a "Speed" property change. UpdateDevice empties the address list under a
 * lock, then renames and reconfigures the device.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxWindSpeedSensor
        : AWindSpeedSensor, IKnxDevice
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Event to interface with the KnxControler
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// property to share the knx addresses registered with the controller
        /// </summary>
        private List<String> m_ListOfAddressToRegister;
        /// <summary>
        /// Holds the KNX addresses shared with the controller; UpdateDevice locks on this list
        /// instance, so code that shares it should lock the same object.
        /// </summary>
        public List<String> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #region KNX KNXFieldBusMessage
        /// <summary>
        /// This method is used to receive a KnxMessage from the logical device. 
        /// </summary>
        /// <param name="knxMessage">KnxMessage object which was received on the bus.</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored silently.
            if (null == knxMessage)
            {
                return;
            }

            // Only ArgumentException from decoding is handled here; any other exception reaches
            // the caller.
            try
            {
                //Address is SpeedAddress
                if (knxMessage.GroupAddress == m_SpeedAddress && knxMessage.MessageObjects != null)
                {
                    // Messages for other addresses, or with no payload, change nothing; the
                    // decoded value is stored before the event is fired, so the event follows the
                    // new reading.
                    this.SpeedUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("Speed", m_Speed, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ae)
            {
                // A failed conversion is logged only when Info logging is on and raises no
                // property change.
                if (logger.IsInfoEnabled)
                {
                    String message = String.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // The payload is shown as dash-separated hex, so bytes 0x0C and 0x1A
                        // appear as "0C-1A".
                        message = " message: "
                                  + BitConverter.ToString(knxMessage.MessageObjects)
                                  + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: "
                                + knxMessage.GroupAddress
                                + message
                                + ae.Message, ae);
                }
            }
        }
        #endregion KNX KNXFieldBusMessage

        /// <summary>
        /// KNX group address to register for feedback of WindSpeed
        /// </summary>
        protected String m_SpeedAddress;
        /// <summary>
        /// Ties this property to the configuration entry WindSpeedIndicationAddress; its value is
        /// the group address that incoming messages are compared against.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("WindSpeedIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public String SpeedAddress
        {
            get { return m_SpeedAddress; }
            set { m_SpeedAddress = value; }
        }

        #region Constructors
        public KnxWindSpeedSensor(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The list is created before configuration is read, so it is never null when
            // UpdateDevice locks and clears it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxWindSpeedSensor(int deviceID, string urn, string friendlyName, XmlDocument configuration) :
            base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion Constructors

        #region IDevice Members

        /// <summary>
        /// Configures the device
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }


        /// <summary>
        /// Change the DeviceReadingIndication indicator for all readable property of the device
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Clearing first keeps addresses from the previous configuration from staying
            // registered after reconfiguration.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            this.FriendlyName = friendlyName;
            ConfigureDevice(config);
            // The update path also reads the speed unit, which the constructors do not do.
            ReadSpeedUnit(config);
        }
        #endregion IDevice Members

        #region private methods
        private void ConfigureDevice(XmlDocument config)
        {
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Copying the delegate first means a handler removed after the null check cannot make
            // the call fail.
            var temp = KnxMessage;
            if (temp != null)
            {
                temp(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion private methods
    }
}
