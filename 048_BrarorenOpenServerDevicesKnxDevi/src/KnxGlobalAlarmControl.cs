/*
 * Connects a whole-site alarm control to a KNX bus and manages up to four alarm groups. Each group
 * has an on/off target address, a status address and an active flag. Writing a group target sends
 * a KnxMessage through the KnxMessage event, but only for active groups that have an address.
 * Incoming bus telegrams arrive through KNXFieldBusMessage, which routes them by group address to
 * the matching per-group state or alarm flag. It then recomputes the aggregate alarm state from
 * the active groups and raises property-changed and journal events. Configuration is applied from
 * XML at construction and again on UpdateDevice, and both paths run through ConfigureDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Implements the IKnxDevice contract: the KnxMessage event carries outgoing telegrams,
    /// ListOfAddressToRegister holds the address list, and KNXFieldBusMessage is the inbound entry
    /// point.
    /// </summary>
    public class KnxGlobalAlarmControl : AGlobalAlarmControl, IKnxDevice
    {
        #region Logger
        /// <summary>
        /// Shared by every instance; debug and info output is built only after checking
        /// IsDebugEnabled or IsInfoEnabled, which avoids string concatenation when that level is
        /// off.
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #endregion Logger

        #region Fields
        /// <summary>
        /// Per-group configuration for groups 1 to 4. The IsActive flags default to false, so a
        /// group sends nothing and is left out of the aggregate until configuration sets it.
        /// </summary>
        protected Boolean m_IsActiveG1;
        protected String m_TargetAddressG1;
        protected String m_StatusAddressG1;
        protected Boolean m_IsActiveG2;
        protected String m_TargetAddressG2;
        protected String m_StatusAddressG2;
        protected Boolean m_IsActiveG3;
        protected String m_TargetAddressG3;
        protected String m_StatusAddressG3;
        protected Boolean m_IsActiveG4;
        protected String m_TargetAddressG4;
        protected String m_StatusAddressG4;
        /// <summary>
        /// Bus addresses whose incoming values drive the inherited single-purpose alarm flags (door
        /// opened, anomaly, pre-alarms, intrusion, alerts, fire, technical). They are only read,
        /// never written to.
        /// </summary>
        protected String m_DoorOpenedAddress;
        protected String m_AnomalyAddress;
        protected String m_DiscretePreAlarmAddress;
        protected String m_FullPreAlarmAddress;
        protected String m_IntrusionAddress;
        protected String m_IntrusionConfirmedAddress;
        protected String m_AlertAddress;
        protected String m_SilentAlertAddress;
        protected String m_FireAlarmAddress;
        protected String m_TechnicalAlarmAddress;
         /// <summary>
         /// Passed unchanged into every outgoing KnxMessage built by the StateTargetGx setters.
         /// </summary>
         protected Int32 m_DelayAfterSend;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// The base constructor runs first with the same configuration. InitializeDevice must come
        /// before ReadConfiguration so that ListOfAddressToRegister exists as a list before
        /// configuration is applied.
        /// </summary>
        public KnxGlobalAlarmControl(Int32 deviceID, String friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();

            // Read configuration
            ReadConfiguration(configuration);

        }

        /// <summary>
        /// Same sequence as the other constructor, but also passes the URN to the base class.
        /// </summary>
        public KnxGlobalAlarmControl(Int32 deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();

            // Read configuration
            ReadConfiguration(configuration);
        }

        #endregion Ctor

        #region Properties
        /// <summary>
        /// Setting the global target fans the value out to all four group setters. Each group then
        /// decides on its own whether to send. For example, if only G2 and G3 are active and have
        /// target addresses, exactly two telegrams are fired.
        /// </summary>
        public override bool StateTarget
        {
            set
            {
                m_StateTarget = value;
                StateTargetG1 = value;
                StateTargetG2 = value;
                StateTargetG3 = value;
                StateTargetG4 = value; ;
            }
        }

        /// <summary>
        /// Address that KNXFieldBusMessage compares with incoming telegrams to update group 1's
        /// state; it is never sent to.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("AlarmStatusG1", AttributeTypeEnum.KnxAddress)]
        public String StatusAddressG1
        {
            get { return m_StatusAddressG1; }
            set { m_StatusAddressG1 = value; }
        }

        /// <summary>
        /// Address that StateTargetG1 writes to. If it is null or empty, group 1 commands are
        /// silently dropped.
        /// </summary>
        [DeviceConfiguration("AlarmOnOffG1", AttributeTypeEnum.KnxAddress)]
        public String TargetAddressG1
        {
            get { return m_TargetAddressG1; }
            set { m_TargetAddressG1 = value; }
        }

        /// <summary>
        /// Whether group 1 takes part in commands and in the aggregate state.
        /// </summary>
        [DeviceConfiguration("AlarmStateG1", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
        public Boolean IsActiveG1
        {
            get { return m_IsActiveG1; }
            set
            {
                // The aggregate is recomputed only on a real change, so setting the same value
                // again has no side effect on StateUpdate.
                if (m_IsActiveG1 != value)
                {
                    m_IsActiveG1 = value;
                    StateUpdate = GetAggregateState();
                }
            }
        }
        
        /// <summary>
        /// Write-only override. It sends the requested state to group 1's target address; reading
        /// the state back happens only through status telegrams.
        /// </summary>
        public override bool StateTargetG1
        {
            set
            {
                // Both conditions are required: an inactive group or a missing address means no
                // telegram and no debug log.
                if (!String.IsNullOrEmpty(m_TargetAddressG1) && IsActiveG1)
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddressG1, value,m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug((DateTime.Now + " GlobalAlarmControl " + FriendlyName + " URN :  " + Urn + " StateG1 Order : " +
                          value));
                }
            }
        }

        /// <summary>
        /// Same role as StatusAddressG1, for group 2.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("AlarmStatusG2", AttributeTypeEnum.KnxAddress)]
        public String StatusAddressG2
        {
            get { return m_StatusAddressG2; }
            set { m_StatusAddressG2 = value; }
        }

        /// <summary>
        /// Same role as TargetAddressG1, for group 2.
        /// </summary>
        [DeviceConfiguration("AlarmOnOffG2", AttributeTypeEnum.KnxAddress)]
        public String TargetAddressG2
        {
            get { return m_TargetAddressG2; }
            set { m_TargetAddressG2 = value; }
        }

        /// <summary>
        /// Same change-guarded recompute as IsActiveG1, for group 2.
        /// </summary>
        [DeviceConfiguration("AlarmStateG2", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
        public Boolean IsActiveG2
        {
            get { return m_IsActiveG2; }
            set
            {
                if (m_IsActiveG2 != value)
                {
                    m_IsActiveG2 = value;
                    StateUpdate = GetAggregateState();
                }
            }
        }
        
        /// <summary>
        /// Same guard and send path as StateTargetG1, using group 2's address and active flag.
        /// </summary>
        public override bool StateTargetG2
        {
            set
            {
                if (!String.IsNullOrEmpty(m_TargetAddressG2) && IsActiveG2)
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddressG2, value,m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug((DateTime.Now + " GlobalAlarmControl " + FriendlyName + " URN :  " + Urn + " StateG2 Order : " +
                          value));
                }
            }
        }

        /// <summary>
        /// Same role as StatusAddressG1, for group 3.
        /// </summary>
        [DeviceConfiguration("AlarmStatusG3", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String StatusAddressG3
        {
            get { return m_StatusAddressG3; }
            set { m_StatusAddressG3 = value; }
        }

        /// <summary>
        /// Same role as TargetAddressG1, for group 3.
        /// </summary>
        [DeviceConfiguration("AlarmOnOffG3", AttributeTypeEnum.KnxAddress)]
        public String TargetAddressG3
        {
            get { return m_TargetAddressG3; }
            set { m_TargetAddressG3 = value; }
        }

        /// <summary>
        /// Same change-guarded recompute as IsActiveG1, for group 3.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("AlarmStateG3", AttributeTypeEnum.Boolean)]
        public Boolean IsActiveG3
        {
            get { return m_IsActiveG3; }
            set
            {
                if (m_IsActiveG3 != value)
                {
                    m_IsActiveG3 = value;
                    StateUpdate = GetAggregateState();
                }
            }
        }

        /// <summary>
        /// Same guard and send path as StateTargetG1, using group 3's address and active flag.
        /// </summary>
        public override bool StateTargetG3
        {
            set
            {
                if (!String.IsNullOrEmpty(m_TargetAddressG3) && IsActiveG3)
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddressG3, value,m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug((DateTime.Now + " GlobalAlarmControl " + FriendlyName + " URN :  " + Urn + " StateG3 Order : " +
                          value));
                }
            }
        }

        /// <summary>
        /// Same role as StatusAddressG1, for group 4.
        /// </summary>
        [DeviceConfiguration("AlarmStatusG4", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String StatusAddressG4
        {
            get { return m_StatusAddressG4; }
            set { m_StatusAddressG4 = value; }
        }

        /// <summary>
        /// Same role as TargetAddressG1, for group 4.
        /// </summary>
        [DeviceConfiguration("AlarmOnOffG4", AttributeTypeEnum.KnxAddress)]
        public String TargetAddressG4
        {
            get { return m_TargetAddressG4; }
            set { m_TargetAddressG4 = value; }
        }

        /// <summary>
        /// Same change-guarded recompute as IsActiveG1, for group 4.
        /// </summary>
        [DeviceConfiguration("AlarmStateG4", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
        public Boolean IsActiveG4
        {
            get { return m_IsActiveG4; }
            set
            {
                if (m_IsActiveG4 != value)
                {
                    m_IsActiveG4 = value;
                    StateUpdate = GetAggregateState();
                }
            }
        }
        
        /// <summary>
        /// Same guard and send path as StateTargetG1, using group 4's address and active flag.
        /// </summary>
        public override bool StateTargetG4
        {
            set
            {
                if (!String.IsNullOrEmpty(m_TargetAddressG4) && IsActiveG4)
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddressG4, value,m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug((DateTime.Now + " GlobalAlarmControl " + FriendlyName + " URN :  " + Urn + " StateG4 Order : " +
                          value));
                }
            }
        }

        /// <summary>
        /// This and the following alarm addresses are each matched once in KNXFieldBusMessage. If
        /// two of them hold the same address, only the earlier branch in that else-if chain ever
        /// handles it.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("DoorOpenedAddress", AttributeTypeEnum.KnxAddress)]
        public String DoorOpenedAddress
        {
            get { return m_DoorOpenedAddress; }
            set { m_DoorOpenedAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("AnomalyAddress", AttributeTypeEnum.KnxAddress)]
        public String AnomalyAddress
        {
            get { return m_AnomalyAddress; }
            set { m_AnomalyAddress = value; }
        }

        [DeviceConfiguration("DiscretePreAlarmAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String DiscretePreAlarmAddress
        {
            get { return m_DiscretePreAlarmAddress; }
            set { m_DiscretePreAlarmAddress = value; }
        }

        [DeviceConfiguration("FullPreAlarmAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String FullPreAlarmAddress
        {
            get { return m_FullPreAlarmAddress; }
            set { m_FullPreAlarmAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("IntrusionAddress", AttributeTypeEnum.KnxAddress)]
        public String IntrusionAddress
        {
            get { return m_IntrusionAddress; }
            set { m_IntrusionAddress = value; }
        }

        [DeviceConfiguration("IntrusionConfirmedAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String IntrusionConfirmedAddress
        {
            get { return m_IntrusionConfirmedAddress; }
            set { m_IntrusionConfirmedAddress = value; }
        }

        [DeviceConfiguration("AlertAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String AlertAddress
        {
            get { return m_AlertAddress; }
            set { m_AlertAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("SilentAlertAddress", AttributeTypeEnum.KnxAddress)]
        public String SilentAlertAddress
        {
            get { return m_SilentAlertAddress; }
            set { m_SilentAlertAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("FireAlarmAddress", AttributeTypeEnum.KnxAddress)]
        public String FireAlarmAddress
        {
            get { return m_FireAlarmAddress; }
            set { m_FireAlarmAddress = value; }
        }

        [DeviceConfiguration("TechnicalAlarmAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public String TechnicalAlarmAddress
        {
            get { return m_TechnicalAlarmAddress; }
            set { m_TechnicalAlarmAddress = value; }
        }

        /// <summary>
        /// Backing field kept in this class for the overridden DeviceReadingIndication property.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Exposed so configuration can set the delay that every outgoing group command carries.
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public Int32 DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        /// <summary>
        /// These three properties expose backing fields declared in the base class
        /// (m_CodeClientSource, m_Code, m_UseServerGlobalCode) under configuration names.
        /// </summary>
        [DeviceConfiguration("CodeClientSource", AttributeTypeEnum.ClientSourceType)]
        public ClientSourceType CodeClientSource
        {
            get { return m_CodeClientSource; }
            set { m_CodeClientSource = value; }
        }

        [DeviceConfiguration("Code", AttributeTypeEnum.String)]
        public String Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        [DeviceConfiguration("UseServerGlobalCode", AttributeTypeEnum.Boolean)]
        public Boolean UseServerGlobalCode
        {
            get { return m_UseServerGlobalCode; }
            set { m_UseServerGlobalCode = value; }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Both the constructors and UpdateDevice end up in ConfigureDevice, so initial setup and
        /// reconfiguration follow the same steps.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            // Overriden routine to perform configuration
            ConfigureDevice(config);
        }

        /// <summary>
        /// Reconfigures a live device in place rather than building a new one.
        /// </summary>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // The address list is emptied under a lock on the list itself, so any addresses held
            // from the previous configuration are dropped before ConfigureDevice runs again.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            // Update fields
            FriendlyName = friendlyName;

            // Perform configuration once more
            ConfigureDevice(config);
        }

        /// <summary>
        /// Returns an entry only for the requested indexes 1 to 4; any other index is ignored. A
        /// null or empty list yields an empty dictionary. Each key is checked once with Contains,
        /// so a duplicate index such as {2, 2} still gives one entry and cannot make Add throw.
        /// </summary>
        public override Dictionary<Int32, AlarmGroupStatusDataContract> GetGroupState(List<Int32> groupIndexes)
        {
            // Creation of the dic object
            Dictionary<Int32, AlarmGroupStatusDataContract> result = new Dictionary<Int32, AlarmGroupStatusDataContract>();

            // Check parameter received
            if (groupIndexes != null && groupIndexes.Count > 0)
            {
                // Each entry pairs the group's active flag with the inherited per-group state
                // StateG1, and so on for the other groups.
                if (groupIndexes.Contains(1))
                {
                    result.Add(1, new AlarmGroupStatusDataContract(IsActiveG1, StateG1));
                }

                if (groupIndexes.Contains(2))
                {
                    result.Add(2, new AlarmGroupStatusDataContract(IsActiveG2, StateG2));
                }

                if (groupIndexes.Contains(3))
                {
                    result.Add(3, new AlarmGroupStatusDataContract(IsActiveG3, StateG3));
                }

                if (groupIndexes.Contains(4))
                {
                    result.Add(4, new AlarmGroupStatusDataContract(IsActiveG4, StateG4));
                }
            }

            return result;
        }

        /// <summary>
        /// Only active groups count. None active gives Disabled; all active groups on gives
        /// Enabled; all active groups off also gives Disabled; a mix gives Partial. For example, G1
        /// active and on, G2 active and off, G3 inactive and on gives Partial, because G3 is
        /// ignored. If G2 were inactive as well, the result would be Enabled.
        /// </summary>
        private AlarmState GetAggregateState()
        {
            // Retrieving of the all status 
            var allStates = GetGroupState(new List<Int32>{1,2,3,4}).Values;

            // We take only groups activated
            var validesStates = allStates.Where(item => (item.IsActive));

            // If no group activated then AlarmInactive 
            if (validesStates.Count() == 0) { return AlarmState.Disabled; }

            // If all groups are ON the Status is ON
            if (validesStates.All(item => (item.State))) { return AlarmState.Enabled; }

            // If all groups are OFF the Status is OFF
            if (validesStates.All(item => (!item.State))) { return AlarmState.Disabled; }

            // Otherwise the Status is PartiallyActive
            return AlarmState.Partial;
        }
        #endregion Methods

        /// <summary>
        /// PopulateMetadatas runs before KnxConfigurationReader.ReadConfiguration, so the metadata
        /// is in place before the KNX settings are read into this object.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            // Extract meta datas from configuration file
            PopulateMetadatas(config);

            // Read general configuration
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Raises the KnxMessage event with the telegram to send.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber the event is null, and the telegram is dropped instead of causing
            // a null invocation.
            if (KnxMessage != null) 
            {
                KnxMessage(knxMessage);
            }    
        }

        /// <summary>
        /// Gives each instance its own new list, which UpdateDevice later locks and clears.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<String>();
        }

        #region IKnxDevice Members
        /// <summary>
        /// Outgoing telegrams built by the StateTargetGx setters are delivered to subscribers of
        /// this event.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Shared between InitializeDevice, which creates it, and UpdateDevice, which locks and
        /// clears it.
        /// </summary>
        public List<String> ListOfAddressToRegister
        {
            get;
            set;
        }

        /// <summary>
        /// Inbound path for bus telegrams. The group address is compared against each configured
        /// address in a fixed order, and only the first match is handled. A telegram with no
        /// matching address, or with null MessageObjects, changes nothing.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null telegram is ignored here. This check must stay ahead of the try block,
            // because the catch handler reads knxMessage.
            if (knxMessage == null) { return; }

            // Conversion errors raised as ArgumentException by EIS1ToBoolean are caught and
            // logged, so one malformed telegram does not stop this handler.
            try
            {
                // GroupStatus1
                if (knxMessage.GroupAddress == m_StatusAddressG1)
                {
                    // Only the first byte of MessageObjects is converted, as a one-bit value.
                    if (knxMessage.MessageObjects != null)
                    {
                        // The group and aggregate states are captured before the update so the
                        // change checks below can tell whether anything actually changed.
                        var previousGroupState = StateUpdateG1;
                        var previousAggregateState = StateUpdate;

                        // The group state is stored even when group 1 is inactive, so an incoming
                        // status is never lost. Only the events below depend on the group being
                        // active.
                        StateUpdateG1 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);

                        // The aggregate is recomputed on every status telegram. The "State" event,
                        // however, is raised only from inside the active-group block below.
                        StateUpdate = GetAggregateState();

                        // For an inactive group the state is still updated, but no journal entry
                        // and no property events are produced.
                        if (m_IsActiveG1) // If not active no sense
                        {
                            // A repeated status with the same value raises nothing, which avoids
                            // duplicate events.
                            if (StateUpdateG1 != previousGroupState)
                            {
                                // Only Status-type telegrams are written to the journal, logged
                                // with the group's new boolean as text. Other message types still
                                // raise the property event below.
                                if (knxMessage.MessageType == FieldBusMessageType.Status ) // We copy only values responses in the logs
                                { 
                                    FireAddJournalMessageRequested(
                                    new JournalItemData(
                                    JournalItemType.Status,
                                    DateTime.Now,
                                    JournalCategory.Security,
                                    Severity.Informational,
                                    m_Urn,
                                    string.Empty,
                                    JournalTypeID.GlobalAlarmControlStateG1Changed,
                                    StateUpdateG1.ToString(),
                                    AlertState.Inactive));
                                }

                                // The event carries the inherited field m_StateG1 and the incoming
                                // message type.
                                FirePropertyChangedEvent("StateG1", m_StateG1, knxMessage.MessageType);
                            }
                            // Raised only when the recomputed aggregate differs from its earlier
                            // value. For example, G1 turning on while G2 is active and off moves
                            // the aggregate from Disabled to Partial, and this fires "State" with
                            // m_State cast to Int32.
                            if (StateUpdate != previousAggregateState)
                            {
                                FirePropertyChangedEvent("State", (Int32)m_State, knxMessage.MessageType);
                            }
                        }
                    }
                }
                // GroupStatus2
                else if (knxMessage.GroupAddress == m_StatusAddressG2)
                {
                    // Same capture, update, recompute and event sequence as the group 1 branch,
                    // using group 2's fields and journal type.
                    if (knxMessage.MessageObjects != null)
                    {
                        var previousGroupState = StateUpdateG2;
                        var previousAggregateState = StateUpdate;

                        StateUpdateG2 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                       
                        StateUpdate = GetAggregateState();

                        // As for group 1, an inactive group 2 still updates its state and the
                        // aggregate but raises no events.
                        if (m_IsActiveG2) // If not active no sense
                        {
                            if (StateUpdateG2 != previousGroupState)
                            {
                                if (knxMessage.MessageType == FieldBusMessageType.Status) // We copy only values  responses in the log
                                {
                                    FireAddJournalMessageRequested(
                                    new JournalItemData(
                                    JournalItemType.Status,
                                    DateTime.Now,
                                    JournalCategory.Security,
                                    Severity.Informational,
                                    m_Urn,
                                    string.Empty,
                                    JournalTypeID.GlobalAlarmControlStateG2Changed,
                                    StateUpdateG2.ToString(),
                                    AlertState.Inactive));
                                }

                                FirePropertyChangedEvent("StateG2", m_StateG2, knxMessage.MessageType);
                            }
                            if (StateUpdate != previousAggregateState)
                            {
                                FirePropertyChangedEvent("State", (Int32)m_State, knxMessage.MessageType);
                            }
                        }
                    }
                }
                // GroupStatus3
                else if (knxMessage.GroupAddress == m_StatusAddressG3)
                {
                    // Same sequence as the group 1 branch, using group 3's fields and journal
                    // type.
                    if (knxMessage.MessageObjects != null)
                    {
                        var previousGroupState = StateUpdateG3;
                        var previousAggregateState = StateUpdate;

                        StateUpdateG3 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);

                        StateUpdate = GetAggregateState();

                        if (m_IsActiveG3) // If not active no sense
                        {
                            if (StateUpdateG3 != previousGroupState)
                            {
                                if (knxMessage.MessageType == FieldBusMessageType.Status) // We copy only values responses in the log
                                {

                                    FireAddJournalMessageRequested(
                                    new JournalItemData(
                                    JournalItemType.Status,
                                    DateTime.Now,
                                    JournalCategory.Security,
                                    Severity.Informational,
                                    m_Urn,
                                    string.Empty,
                                    JournalTypeID.GlobalAlarmControlStateG3Changed,
                                    StateUpdateG3.ToString(),
                                    AlertState.Inactive));
                                }

                                FirePropertyChangedEvent("StateG3", m_StateG3, knxMessage.MessageType);
                            }
                            if (StateUpdate != previousAggregateState)
                            {
                                FirePropertyChangedEvent("State", (Int32)m_State, knxMessage.MessageType);
                            }
                        }
                    }
                }
                // GroupStatus4
                else if (knxMessage.GroupAddress == m_StatusAddressG4)
                {
                    // Same sequence as the group 1 branch, using group 4's fields and journal
                    // type.
                    if (knxMessage.MessageObjects != null)
                    {
                        var previousGroupState = StateUpdateG4;
                        var previousAggregateState = StateUpdate;

                        StateUpdateG4 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);

                        StateUpdate = GetAggregateState();

                        if (m_IsActiveG4) // If not active no sense
                        {
                            if (StateUpdateG4 != previousGroupState)
                            {
                                if (knxMessage.MessageType == FieldBusMessageType.Status) // We copy only values responses in the log
                                {
                                    FireAddJournalMessageRequested(
                                    new JournalItemData(
                                    JournalItemType.Status,
                                    DateTime.Now,
                                    JournalCategory.Security,
                                    Severity.Informational,
                                    m_Urn,
                                    string.Empty,
                                    JournalTypeID.GlobalAlarmControlStateG4Changed,
                                    StateUpdateG4.ToString(),
                                    AlertState.Inactive));
                                }

                                FirePropertyChangedEvent("StateG4", m_StateG4, knxMessage.MessageType);
                            }
                            if (StateUpdate != previousAggregateState)
                            {
                                FirePropertyChangedEvent("State", (Int32)m_State, knxMessage.MessageType);
                            }
                        }
                    }
                }
                // DoorOpenedAddress
                else if (knxMessage.GroupAddress == m_DoorOpenedAddress)
                {
                    // This and the following alarm-flag branches set the inherited flag from the
                    // first byte and always raise a property event, even if the value is
                    // unchanged. They write no journal entry and have no active-group condition.
                    if (knxMessage.MessageObjects != null)
                    {
                        // The inherited setter is assigned first, so the event below reads the
                        // field m_IsDoorOpened after it has been updated.
                        IsDoorOpened = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsDoorOpened", m_IsDoorOpened, knxMessage.MessageType);
                    }
                }
                // AnomalyAddress
                else if (knxMessage.GroupAddress == m_AnomalyAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsAnomaly = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsAnomaly", m_IsAnomaly, knxMessage.MessageType);
                    }
                }
                // DiscretePreAlarmAddress
                else if (knxMessage.GroupAddress == m_DiscretePreAlarmAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsDiscretePreAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsDiscretePreAlarm", m_IsDiscretePreAlarm, knxMessage.MessageType);
                    }
                }
                // FullPreAlarmAddress
                else if (knxMessage.GroupAddress == m_FullPreAlarmAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsFullPreAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsFullPreAlarm", m_IsFullPreAlarm, knxMessage.MessageType);
                    }
                }
                // IntrusionAddress
                else if (knxMessage.GroupAddress == m_IntrusionAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsIntrusion = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsIntrusion", m_IsIntrusion, knxMessage.MessageType);
                    }
                }
                // IntrusionConfirmedAddress
                else if (knxMessage.GroupAddress == m_IntrusionConfirmedAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsIntrusionConfirmed = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsIntrusionConfirmed", m_IsIntrusionConfirmed, knxMessage.MessageType);
                    }
                }
                // AlertAddress
                else if (knxMessage.GroupAddress == m_AlertAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsAlert = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsAlert", m_IsAlert, knxMessage.MessageType);
                    }
                }
                // SilentAlertAddress
                else if (knxMessage.GroupAddress == m_SilentAlertAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsSilentAlert = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsSilentAlert", m_IsSilentAlert, knxMessage.MessageType);
                    }
                }
                // FireAlarmAddress
                else if (knxMessage.GroupAddress == m_FireAlarmAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsFireAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsFireAlarm", m_IsFireAlarm, knxMessage.MessageType);
                    }
                }
                // TechnicalAlarmAddress
                else if (knxMessage.GroupAddress == m_TechnicalAlarmAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        IsTechnicalAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsTechnicalAlarm", m_IsTechnicalAlarm, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // Nothing is logged, and the exception is swallowed, when the info level is off.
                if (LOGGER.IsInfoEnabled)
                {
                    var knxMessageInfo = String.Empty;
                    // The raw bytes are added only when there are any to show.
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString renders the bytes as hyphen-separated hex pairs,
                        // for example "01-FF".
                        knxMessageInfo = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    // The group address and the exception are both logged, so the failing telegram
                    // can be traced to the configured address it targeted.
                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress +
                                knxMessageInfo + ae.Message, ae);
                }
            }
        }

        #endregion
    }
}
