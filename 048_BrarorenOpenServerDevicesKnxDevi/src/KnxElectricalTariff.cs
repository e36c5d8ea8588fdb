using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Bus driver for a tariff device: sends tariff orders on the target address and reads the
    /// tariff back from a separate status address.
    /// </summary>
    public class KnxElectricalTariff : AElectricalTariff, IKnxDevice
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
        protected string m_ElectricalTariffAddress;
        protected string m_TargetElectricalTariffAddress;

        private DeviceReadingIndication m_DeviceReadingIndication;

        public override void SetElectricalTariff(byte newValue)
        {

            // With no target address configured nothing is sent, but the Tariff setter still
            // stores the value locally.
            if (m_TargetElectricalTariffAddress != null && m_TargetElectricalTariffAddress != "")
            {
                KnxMessage knxMessage;
                // The raw byte is sent as it is, without conversion.
                knxMessage = new KnxMessage(m_TargetElectricalTariffAddress, newValue, false, this.m_DelayAfterSend);
                this.FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ElectricalTariff " + FriendlyName + " URN :  " + Urn + " Tariff : " + newValue);
                }
            }
          
        }

        /// <summary>
        /// Setting Tariff both sends an order on the bus and stores the value; bus notifications
        /// store through base.Tariff so they are not sent back on the target address.
        /// </summary>
        public override byte Tariff
        {
            get
            {
                return base.Tariff;
            }

            set
            {

                 // The send happens before the base value changes, so handlers of the KnxMessage
                 // event still read the old tariff.
                 SetElectricalTariff(value);
                base.Tariff = value;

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
            byte oldTariff;
            try
            {
                // Only the status address is handled, and only when there is a payload; messages
                // on the target address are ignored here.
                if (knxMessage.GroupAddress == m_ElectricalTariffAddress && knxMessage.MessageObjects != null) 
                {
                        // The old value must be read before the assignment below, because that
                        // assignment replaces it.
                        oldTariff = Tariff;
                        // Only the first payload byte is used. Example: payload 02 sets the tariff
                        // to 2 without sending anything on the target address.
                        base.Tariff = knxMessage.MessageObjects[0];
                     
                        FirePropertyChangedEvent("TariffStatus", m_Tariff, knxMessage.MessageType);

                        //send journal for received command (if command sent by system) or for received Feedback (if the value has changed)
                        if (knxMessage.MessageType == FieldBusMessageType.Status && oldTariff != Tariff)
                        {
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Sensor
                                , Severity.Informational, this.m_Urn, string.Empty, JournalTypeID.ElectricalTariffChanged, Tariff.ToString(), AlertState.Inactive));
                        }
                     
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    string baseMsg = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        baseMsg = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: "
                        + knxMessage.GroupAddress + baseMsg + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Electrical tariff address.
        /// </summary>
        [DeviceConfigurationAttribute("ElectricalTariffAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty()]
        public string ElectricalTariffAddress { get { return m_ElectricalTariffAddress; } set { m_ElectricalTariffAddress = value; } }

        /// <summary>
        /// Target electrical tariff address.
        /// </summary>
        [DeviceConfigurationAttribute("TargetElectricalTariffAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetElectricalTariffAddress { get { return m_TargetElectricalTariffAddress; } set { m_TargetElectricalTariffAddress = value; } }

        /// <summary>
        /// Delay after send.
        /// </summary>
        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend { get { return this.m_DelayAfterSend; } set { this.m_DelayAfterSend = value; } }

        /// <summary>
        /// Registers a AElectricalTariff driver.
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="friendlyName">Device network name</param>
        /// <param name="configuration">Configuration xmldoc from server</param>
        public KnxElectricalTariff(int deviceID,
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
        /// Registers a AElectricalTariff driver from a urn
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="urn"> Device URN</param>
        /// <param name="friendlyName">Device friendlyName</param>
        /// <param name="configuration">Configuration xmldoc from server</param>
        public KnxElectricalTariff(int deviceID, string urn,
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
