using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using System.Xml;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Bus driver for a power meter: reads power from one address, updates cost and threshold
    /// state, and can send a dynamic boost order on another address.
    /// </summary>
    public class KnxElectricalPower : AElectricalPower, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region Events

        /// <summary>
        /// Event to send a new order on the FieldBus
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        #endregion Events

        #region Properties

        private List<string> m_ListOfAddressToRegister;
        protected int m_DelayAfterSend;
        protected string m_ElectricalPowerAddress;
        protected string m_DynamicBoostAddress;

        private DeviceReadingIndication m_DeviceReadingIndication;
       
        public override void DynamicBoost()
        {

            // The boost order always carries true; this method never sends a false.
            bool m_DynamicBoost = true;

            // With no boost address configured, nothing is sent and nothing is logged.
            if (m_DynamicBoostAddress != null && m_DynamicBoostAddress != "")
            {
                KnxMessage knxMessage;
                knxMessage = new KnxMessage(m_DynamicBoostAddress, m_DynamicBoost, this.m_DelayAfterSend);
                this.FireKnxMessage(knxMessage);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ElectricalPower " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + m_DynamicBoost);
                }
            }
        }

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #endregion Properties


        /// <summary>
        /// Method for getting the value notification from FieldBus
        /// </summary>
        /// <param name="knxMessage">tabele which contains the notification value</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }
            try
            {
                // Only notifications on the power address with a payload are handled.
                if (knxMessage.GroupAddress == m_ElectricalPowerAddress && knxMessage.MessageObjects != null)
                {
                    // Datapoint14ToValue decodes the whole payload array, not only its first byte.
                    this.Power = (double)KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);

                    // Cost and threshold state are computed after Power is set, so both use the
                    // new reading. The change event is fired after them, so listeners see updated
                    // values.
                    ComputeInstantCost();

                    CheckThresholdSate();

                    FirePropertyChangedEvent("Power", m_Power, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    string desc = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        desc = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: "
                        + knxMessage.GroupAddress + desc + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Electrical power address.
        /// </summary>
        [DeviceConfigurationAttribute("ElectricalPowerAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty()]
        public string ElectricalPowerAddress { get { return m_ElectricalPowerAddress; } set { m_ElectricalPowerAddress = value; } }

        /// <summary>
        /// Dynamic boost address.
        /// </summary>
        [DeviceConfigurationAttribute("DynamicBoostAddress", AttributeTypeEnum.KnxAddress)]
        public string DynamicBoostAddress { get { return m_DynamicBoostAddress; } set { m_DynamicBoostAddress = value; } }

        /// <summary>
        /// Delay after send.
        /// </summary>
        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend { get { return this.m_DelayAfterSend; } set { this.m_DelayAfterSend = value; } }

        /// <summary>
        /// Registers a AElectricalPower driver.
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="friendlyName">Device network name</param>
        /// <param name="configuration">Configuration xmldoc from server</param>
        public KnxElectricalPower(int deviceID,
                               string friendlyName,
                               XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The address list must exist before configuration is read, because reading the
            // configuration can fill it.
            InitializeDevice();

            this.ReadConfiguration(configuration);
        }

        /// <summary>
        /// Registers a AElectricalPower driver from a urn
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="urn"> Device URN</param>
        /// <param name="friendlyName">Device friendlyName</param>
        /// <param name="configuration">Configuration xmldoc from server</param>
        public KnxElectricalPower(int deviceID, string urn,
                                   string friendlyName,
                                   XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();

            this.ReadConfiguration(configuration);
        }

        
        /// <summary>
        /// method to read the configuring data from the configuration document
        /// </summary>
        /// <param name="config"></param>
        public override void ReadConfiguration(XmlDocument config)
        {
            this.ConfigureDevice(config);
        }

        /// <summary>
        /// DeviceReadingIndication.
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication { get { return m_DeviceReadingIndication; } set { m_DeviceReadingIndication = value; } }

        /// <summary>
        /// common code for updating the device
        /// </summary>
        /// <param name="friendlyName">Device network name</param>
        /// <param name="config">Configuration xmldoc</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Old registered addresses are cleared under a lock on the list before the new
            // configuration adds them again.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);
            // Metadata values are read again after reconfiguring, so that the threshold check that
            // follows uses the updated values.
            ReadMetadataValues(config);

            //Addedd to help user see the device state as strobe read during updated
            CheckThresholdSate();
        }

        /// <summary>
        /// Configuring device by using metadatas
        /// </summary>
        /// <param name="config"></param>
        private void ConfigureDevice(XmlDocument config)
        {
            this.PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }


        /// <summary>
        /// The method to trigger the interface event KnxMessage
        /// </summary>
        /// <param name="knxMessage">Device specific KNX message</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no handler attached, orders are dropped without an error.
            if (this.KnxMessage != null)
            {
                this.KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// init of the list that contains the addresses to register
        /// </summary>
        private void InitializeDevice()
        {
            this.ListOfAddressToRegister = new List<string>();
        }
    }
}
