/*
 * Drives an ECS mode selector over KNX: priority and on/off orders go out as telegrams through the
 * KnxMessage event, and incoming group telegrams are matched by group address to update priority
 * state, ECS status or ECS system state. Configuration comes from XML. PopulateMetadatas runs
 * first, then KnxConfigurationReader fills the DeviceConfiguration-attributed properties. Both
 * constructors create the address list before reading configuration, so the list exists before any
 * configuration read, and UpdateDevice can lock and clear it without hitting a null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxECSModeSelector : AECSModeSelector, IKnxDevice
    {
        #region fields

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        /// <summary>
        /// Every outgoing telegram is raised through this event via FireKnxMessage; with no
        /// subscriber, orders are dropped without error.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        #region Configuration fields
        protected string m_StatusAddress;
        protected string m_TargetAddress;
        protected string m_ECSSystemStateAddress;
        protected string m_PriorityTargetAddress;
        /// <summary>
        /// Passed unchanged to every outgoing KnxMessage built by this device.
        /// </summary>
        protected int m_DelayAfterSend;

        #endregion

        #endregion

        #region constructors

        public KnxECSModeSelector(int deviceID, String urn, string friendlyName, XmlDocument configuration) :
            base(deviceID, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxECSModeSelector(int deviceID, string friendlyName, XmlDocument configuration) :
            base(deviceID, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion


        #region XML configuration addresses

        /// <summary>
        /// The addresses marked RegisterProperty (status, priority, system state) are the three
        /// matched in KNXFieldBusMessage; TargetAddress is only written to.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("StatusAddress", AttributeTypeEnum.KnxAddress)]
        public string StatusAddress
        {
            get { return m_StatusAddress; }
            set { m_StatusAddress = value; }
        }

        [DeviceConfiguration("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }

        /// <summary>
        /// The same address is used both to send priority orders and to recognise incoming priority
        /// status telegrams.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("PriorityAddress", AttributeTypeEnum.KnxAddress)]
        public string PriorityTargetAddress
        {
            get { return m_PriorityTargetAddress; }
            set { m_PriorityTargetAddress = value; }
        }

        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion

        private DeviceReadingIndication m_DeviceReadingIndication;
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        private List<string> m_ListOfAddressToRegister;

        [RegisterProperty]
        [DeviceConfiguration("ECSSystemStateAddress", AttributeTypeEnum.KnxAddress)]
        public string ECSSystemStateAddress
        {
            get { return m_ECSSystemStateAddress; }
            set { m_ECSSystemStateAddress = value; }
        }

        public override PriorityState PriorityStateTarget
        {
            get
            {
                return m_PriorityState;
            }
            // Ignored entirely, local state included, when no priority address is configured. Both
            // begin-priority directions map to PrioState.NORMAL and EndPriority maps to UNUSED;
            // any other value leaves unprio at the enum's default. The new value is stored and
            // published as a Command change right after sending, without waiting for the bus
            // status.
            set
            {
                if (!String.IsNullOrEmpty(m_PriorityTargetAddress))
                {
                    KnxConverters.PrioState unprio = new KnxConverters.PrioState();
                    if (value == PriorityState.BeginPriorityOnOrDown || value == PriorityState.BeginPriorityOffOrUp)
                        unprio = KnxConverters.PrioState.NORMAL;
                    else if (value == PriorityState.EndPriority)
                        unprio = KnxConverters.PrioState.UNUSED;

                    KnxMessage knxMessage = new KnxMessage(m_PriorityTargetAddress, KnxConverters.PriorityStateToEIS8(unprio), true, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    m_PriorityState = value;
                    m_Properties.ModifyPropertyValue("PriorityState", m_PriorityState);
                    FirePropertyChangedEvent("PriorityState", m_PriorityState, Common.Enumerations.FieldBusMessageType.Command);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ECSModeSelector " + FriendlyName + " URN :  " + Urn + " Priority Order : " + value);
                }
            }
        }

        public override bool StateTarget
        {
            get
            {
                return m_State;
            }
            // Only sends the EIS1 order; m_State is not touched here and changes only when a
            // status telegram arrives on StatusAddress.
            set
            {
                if (!String.IsNullOrEmpty(m_TargetAddress))
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddress, KnxConverters.BooleanToEIS1(value), true, m_DelayAfterSend);

                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ECSModeSelector " + FriendlyName + " URN :  " + Urn + " Status Order : " + value);

                }
            }
        }

        #region IKnxDevice Members

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// Dispatches on group address in a fixed order: priority first, then ECS status, then
        /// system state, so an address configured for two roles is handled only as the first. Only
        /// byte 0 of the payload is read. Only ArgumentException from the converters is caught and
        /// logged at Info level; other exceptions reach the caller.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;
            try
            {
                if (knxMessage.GroupAddress == m_PriorityTargetAddress) //It's Priority Status message
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        PriorityStateUpdate = KnxConverters.EIS8ToPriorityState(knxMessage.MessageObjects[0]);
                        // The event carries the field value after the PriorityStateUpdate
                        // assignment above has run.
                        FirePropertyChangedEvent("PriorityState", m_PriorityState, knxMessage.MessageType);
                    }
                }

                else if (knxMessage.GroupAddress == m_StatusAddress) //It's ECS Status message
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        StatusECS = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("StatusECS", m_State, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_ECSSystemStateAddress) //It's ECS SystemState message
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The raw first byte is cast straight to ECSState with no range check.
                        this.ECSState = (ECSState)knxMessage.MessageObjects[0];
                        FirePropertyChangedEvent("ECSState", (int)m_ECSSystemState, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    string sMsg = string.Empty;
                    if (knxMessage.MessageObjects != null)
                        sMsg = (" message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ");
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + sMsg + ex.Message, ex);
                }
            }
        }

        #endregion

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // Locking on the list itself serialises the clear with any other code that locks the
            // same list instance.
            lock (ListOfAddressToRegister) { ListOfAddressToRegister.Clear(); }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        #region private methods

        /// <summary>
        ///  Replace XML attributes with actual field values.
        /// </summary>
        /// <param name="config"></param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata must be populated before the reader maps XML attributes onto the
            // properties.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }


        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null) KnxMessage(knxMessage);
        }

        private void InitializeDevice()
        {
            this.ListOfAddressToRegister = new List<string>();
        }

        #endregion

    }
}
