using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Bus driver for a load-priority device: turns a priority order into one message on the
    /// priority group address and turns notifications from that same address back into priority
    /// state.
    /// </summary>
    public class KnxPriority : APriority, IKnxDevice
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
        protected string m_TargetAddress;

        /// <summary>
        /// Reading returns the last state stored, not a value read from the bus.
        /// </summary>
        public override PriorityState PriorityStateTarget
        {
            get
            {
                return m_PriorityState;
            }
            set
            {
                // With no priority address configured the whole set is ignored: nothing is sent
                // and the stored state stays as it was.
                if (m_TargetAddress != null && m_TargetAddress != "")
                {
                    // Off is the default, so any state other than the two reduction states, and a
                    // reduction state under a mode that is neither ActivationOnOff nor
                    // ImperativeBit, sends Off.
                    KnxConverters.PrioState prio = KnxConverters.PrioState.Off;

                    if (value == PriorityState.BeginPriorityOnOrDown || value == PriorityState.BeginPriorityOnOrDown)
                    {
                        if (m_PriorityMode == PriorityMode.ActivationOnOff)
                        {
                            prio = KnxConverters.PrioState.ActivationON;
                        }
                        else if (m_PriorityMode == PriorityMode.ImperativeBit)
                        {
                            prio = KnxConverters.PrioState.ImperativeBitOn;
                        }
                    }
                    else if (value == PriorityState.EndPriority)
                    {
                        prio = KnxConverters.PrioState.Off;
                    }

                    // The message is sent before the state is stored, so listeners of the
                    // KnxMessage event see the old PriorityState while they handle it.
                    var knxMessage = new KnxMessage(m_TargetAddress, KnxConverters.PriorityStateToEIS8(prio), true,
                       this.m_DelayAfterSend);
                    this.FireKnxMessage(knxMessage);

                    // The state is stored, written to the properties and reported as a Command
                    // only after the send has been fired, and only when an address is configured.
                    m_PriorityState = value;
                    m_Properties.ModifyPropertyValue("PriorityState", m_PriorityState);
                    FirePropertyChangedEvent("PriorityState", m_PriorityState, FieldBusMessageType.Command);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Priority " + FriendlyName + " URN :  " + Urn + " Priority Order : " + value);
                    }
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
                // Only notifications on the priority address are used; a message with no payload
                // is dropped without a log entry.
                if (knxMessage.GroupAddress == m_TargetAddress && knxMessage.MessageObjects != null)
                {
                    // Only the first payload byte is decoded. The state goes through
                    // PriorityStateUpdate, not PriorityStateTarget, so a feedback is never sent
                    // back onto the bus.
                    this.PriorityStateUpdate = KnxConverters.EIS8ToPriorityState(knxMessage.MessageObjects[0]);
                    // The change is reported with the message type of the incoming notification,
                    // not as a Command.
                    FirePropertyChangedEvent("PriorityState", m_PriorityState, knxMessage.MessageType);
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
        /// Priority address.
        /// </summary>
        [DeviceConfigurationAttribute("PriorityAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty()]
        public string TargetAddress { get { return this.m_TargetAddress; } set { this.m_TargetAddress = value; } }

        /// <summary>
        /// Delay after send.
        /// </summary>
        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend { get { return this.m_DelayAfterSend; } set { this.m_DelayAfterSend = value; } }

        /// <summary>
        /// Priority mode.
        /// </summary>
        [DeviceConfigurationAttribute("PriorityMode", AttributeTypeEnum.PriorityMode)]
        public PriorityMode PriorityMode { get { return this.m_PriorityMode; } set { this.m_PriorityMode = value; } }

        /// <summary>
        /// Registers a Priority driver from a urn
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="urn"> Device URN</param>
        /// <param name="friendlyName">Device friendlyName</param>
        /// <param name="configuration">Configuration xmldoc from server</param>

        public KnxPriority(int deviceID, string urn,
                                   string friendlyName,
                                   XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            // The address list must exist before configuration is read, because reading the
            // configuration can fill it.
            InitializeDevice();

            this.ReadConfiguration(configuration);
        }

        /// <summary>
        /// Registers a Priority driver.
        /// </summary>
        /// <param name="deviceID"> Device identifying int</param>
        /// <param name="friendlyName">Device network name</param>
        /// <param name="configuration">Configuration xmldoc from server</param>

        public KnxPriority(int deviceID,
                               string friendlyName,
                               XmlDocument configuration)
            : base(deviceID, friendlyName)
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
        /// This device has no reading indication; any value set is thrown away.
        /// </summary>
        public override DeviceReadingIndication DeviceReadingIndication { get { return DeviceReadingIndication.Never; } set { } }

        /// <summary>
        /// common code for updating the device
        /// </summary>
        /// <param name="friendlyName">Device network name</param>
        /// <param name="config">Configuration xmldoc</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Addresses registered by the old configuration are cleared under a lock on the list,
            // since other code may lock the same list while it reads it, before the new
            // configuration fills it again.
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
            // Sending does nothing when no handler is attached, so a device that is not connected
            // to a bus drops orders without an error.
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
