/*
 * Links a mixed heating and cooling thermostat to a KNX bus by translating between group address
 * telegrams and the thermostat state kept in the base class. Incoming telegrams enter through
 * KNXFieldBusMessage. There each group address is matched against the configured status and
 * indication addresses, the payload is decoded with KnxConverters and written to base update
 * properties, and change events and journal entries are raised. Outgoing requests come from the
 * overridden setters and from SendSetpointTemperature. They build KnxMessage objects and leave
 * only through FireKnxMessage and the KnxMessage event. The two directions share state: the last
 * reported shifts, status setpoints and default setpoints decoded from the bus are the base that
 * outgoing shift requests and combined setpoint payloads are computed from. The constructors
 * create the registration list before reading the XML configuration, and UpdateDevice clears that
 * list before reading a new configuration.
 */
namespace Braroren.Open.Server.Devices.KnxDevices
{
    using Braroren.Open.Server.Controllers.KnxTapkoDriver;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Common.Converters.KnxConverters;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using log4net;


    /// <summary>
    /// Adds KNX group addressing to the thermostat model inherited from AMixedAtcThermostat. The
    /// fields below hold one address per value sent or received, and the setpoint type and HVAC
    /// mode encoding inherited from the base choose which of them are used.
    /// </summary>
    public class KnxMixedAtcThermostat : Braroren.Open.Server.Devices.AbstractDevices.ADevices.AMixedAtcThermostat, IKnxDevice
    {

        #region Constants

        /// <summary>
        /// Clamp bounds for the Standard path of SendSetpointTemperature. A request of 42.5 is sent
        /// as 40 and a request of 6 as 7, and no unit conversion is applied before the comparison.
        /// </summary>
        private const double MAX_SETPOINT_IN_CELSIUS = 40;
        private const double MIN_SETPOINT_IN_CELSIUS = 7;
        /// <summary>
        /// Fahrenheit counterparts of the Celsius pair: 40 °C is 104 °F, and 7 °C is 44.6 °F
        /// because 7 × 1.8 + 32 = 44.6.
        /// </summary>
        private const double MAX_SETPOINT_IN_FAHRENHEIT = 104;
        private const double MIN_SETPOINT_IN_FAHRENHEIT = 44.6;

        #endregion

        #region Event

        /// <summary>
        /// Every telegram this class builds leaves through this event, raised by FireKnxMessage;
        /// the class never writes to the bus itself.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        
        #endregion

        #region Attributes

        /// <summary>
        /// Target for heating or cooling mode; TargetHeatingCoolingMode sends to it only when it is
        /// neither null nor empty.
        /// </summary>
        protected string m_HeatingCoolingModeAddress;
        /// <summary>
        /// Incoming address whose first payload byte is cast straight to HeatingCoolingMode.
        /// </summary>
        protected string m_HeatingCoolingModeIndicationAddress;

        /// <summary>
        /// Single target address used when the HVAC mode encoding is KNX_DPT_20_102; a null or
        /// empty value makes that branch send nothing.
        /// </summary>
        protected string m_TargetModeAddress;
        /// <summary>
        /// Status address whose payload layout is chosen by StateIndication: either one mode byte,
        /// or a bit field that also carries heating or cooling.
        /// </summary>
        protected string m_StatusModeAddress;

        /// <summary>
        /// Per-mode addresses of the KNX_EIS_14 encoding. Each TargetHVACMode change for one of the
        /// four modes writes to all four of them, 1 to the chosen mode and 0 to the others.
        /// </summary>
        protected string m_ComfortModeAddress;
        protected string m_StandByModeAddress;
        protected string m_EconomyModeAddress;
        protected string m_BuildingProtectionModeAddress;

        /// <summary>
        /// Absolute comfort setpoint target on the Standard path; the value is clamped to 7–40
        /// before sending.
        /// </summary>
        protected string m_TargetComfortSetpointAddress;
        /// <summary>
        /// Status setpoints reported by the device. The CurrentSetPointShifting branch of
        /// TargetComfortSetpoint subtracts the one that matches the active direction from an
        /// absolute target.
        /// </summary>
        protected string m_StatusHeatingSetpointAddress;
        protected string m_StatusCoolingSetpointAddress;

        /// <summary>
        /// Per-mode heating targets written one at a time by the TargetDefault…Heat setters when
        /// the setpoint type is SetpointTemperatureATC.
        /// </summary>
        protected string m_ComfortSetpointHeatAddress;
        protected string m_StandBySetpointHeatAddress;
        protected string m_EcoSetpointHeatAddress;
        protected string m_BuildProtectionSetpointHeatAddress;

        /// <summary>
        /// Per-mode cooling targets, used the same way by the TargetDefault…Cool setters.
        /// </summary>
        protected string m_ComfortSetpointCoolAddress;
        protected string m_StandBySetpointCoolAddress;
        protected string m_EcoSetpointCoolAddress;
        protected string m_BuildProtectionSetpointCoolAddress;

        /// <summary>
        /// Incoming per-mode heating setpoints; each telegram updates one default heating value and
        /// raises its change event.
        /// </summary>
        protected string m_ComfortSetpointHeatIndicationAddress;
        protected string m_StandBySetpointHeatIndicationAddress;
        protected string m_EcoSetpointHeatIndicationAddress;
        protected string m_BuildProtectionSetpointHeatIndicationAddress;

        /// <summary>
        /// Incoming per-mode cooling setpoints, handled the same way as the heating ones.
        /// </summary>
        protected string m_ComfortSetpointCoolIndicationAddress;
        protected string m_StandBySetpointCoolIndicationAddress;
        protected string m_EcoSetpointCoolIndicationAddress;
        protected string m_BuildProtectionSetpointCoolIndicationAddress;

        /// <summary>
        /// Combined addresses carry all four defaults of one direction in a single Datapoint213
        /// payload. The index order is 0 comfort, 1 standby, 2 eco, 3 protection, for both decoding
        /// and encoding.
        /// </summary>
        protected string m_CombinedSetPointHeatAddress;
        protected string m_CombinedSetPointHeatIndicationAddress;
        protected string m_CombinedSetPointCoolAddress;
        protected string m_CombinedSetPointCoolIndicationAddress;

        protected string m_StatusCurrentSetpointAddress;
        /// <summary>
        /// Integer shift target for the CurrentSetPointShifting path. Its indication address feeds
        /// m_SetpointShifting, which the next request adds to.
        /// </summary>
        protected string m_CurrentSetpointShiftingAddress;
        protected string m_CurrentSetpointShiftingIndicationAddress;
        /// <summary>
        /// Decimal shift target for the two ATC setpoint types, sent as EIS5. Its indication
        /// address feeds SetpointShiftingATCUpdate.
        /// </summary>
        protected string m_CurrentSetpointShiftingATCAddress;
        protected string m_CurrentSetpointShiftingATCIndicationAddress;

        /// <summary>
        /// Room temperature indication; the EIS5 value is narrowed to float when received.
        /// </summary>
        protected string m_TemperatureAddress;

        /// <summary>
        /// Boolean indications read from the first payload byte with EIS1ToBoolean; this class
        /// raises no change event for them.
        /// </summary>
        protected string m_HeatingIndicationAddress;
        protected string m_CoolingIndicationAddress;

        /// <summary>
        /// Passed as the last constructor argument to every KnxMessage this class creates.
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Stored in this class's own field and exposed through the overriding
        /// DeviceReadingIndication property.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>
        /// Created in InitializeDevice before any configuration is read. UpdateDevice empties it
        /// under a lock on the list object itself.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Static, so all instances share one logger. It logs unknown one-byte modes at debug level
        /// and conversion errors at info level.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #endregion

        #region Constructors 

        /// <summary>
        /// The base constructor runs first, then the registration list is created, then the
        /// configuration is read. The list has to exist before UpdateDevice runs, because
        /// UpdateDevice locks on it and a lock on null throws.
        /// </summary>
        public KnxMixedAtcThermostat(int deviceID, string friendlyName, XmlDocument configuration) :
            base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Same order as the constructor above; the urn is also passed to the base class.
        /// </summary>
        public KnxMixedAtcThermostat(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion

        #region Default accessors

        /// <summary>
        /// Each address property pairs a protected field with a DeviceConfiguration key of type
        /// KnxAddress. Properties also marked RegisterProperty hold status or indication addresses,
        /// and most of those are compared against in KNXFieldBusMessage.
        /// </summary>
        [DeviceConfiguration("HeatingCoolingModeAddress", AttributeTypeEnum.KnxAddress)]
        public string HeatingCoolingModeAddress
        {
            get { return m_HeatingCoolingModeAddress; }
            set { m_HeatingCoolingModeAddress = value; }
        }

        [DeviceConfiguration("HeatingCoolingModeIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HeatingCoolingModeIndicationAddress
        {
            get { return m_HeatingCoolingModeIndicationAddress; }
            set { m_HeatingCoolingModeIndicationAddress = value; }
        }

        /// <summary>
        /// The configuration key says HVAC while the backing field is m_TargetModeAddress; this is
        /// the KNX_DPT_20_102 target.
        /// </summary>
        [DeviceConfiguration("TargetHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetHVACModeAddress
        {
            get { return m_TargetModeAddress; }
            set { m_TargetModeAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("StatusHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        public string StatusHVACModeAddress
        {
            get { return m_StatusModeAddress; }
            set { m_StatusModeAddress = value; }
        }

        [DeviceConfiguration("ComfortModeAddress", AttributeTypeEnum.KnxAddress)]
        public string ComfortModeAddress
        {
            get { return m_ComfortModeAddress; }
            set { m_ComfortModeAddress = value; }
        }

        [DeviceConfiguration("StandByModeAddress", AttributeTypeEnum.KnxAddress)]
        public string StandByModeAddress
        {
            get { return m_StandByModeAddress; }
            set { m_StandByModeAddress = value; }
        }

        [DeviceConfiguration("EconomyModeAddress", AttributeTypeEnum.KnxAddress)]
        public string EconomyModeAddress
        {
            get { return m_EconomyModeAddress; }
            set { m_EconomyModeAddress = value; }
        }

        [DeviceConfiguration("BuildingProtectionModeAddress", AttributeTypeEnum.KnxAddress)]
        public string BuildingProtectionModeAddress
        {
            get { return m_BuildingProtectionModeAddress; }
            set { m_BuildingProtectionModeAddress = value; }
        }

        [DeviceConfiguration("TargetComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetComfortSetpointAddress
        {
            get { return m_TargetComfortSetpointAddress; }
            set { m_TargetComfortSetpointAddress = value; }
        }

        /// <summary>
        /// The attribute key includes "Comfort" although the property and field names do not, so
        /// the key string and the property name are not interchangeable.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("StatusHeatingComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        public string StatusHeatingSetpointAddress
        {
            get { return m_StatusHeatingSetpointAddress; }
            set { m_StatusHeatingSetpointAddress = value; }
        }

        /// <summary>
        /// Same naming split as the heating status address above: the key mentions Comfort, the
        /// field m_StatusCoolingSetpointAddress does not.
        /// </summary>
        [DeviceConfiguration("StatusCoolingComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StatusCoolingComfortSetpointAddress
        {
            get { return m_StatusCoolingSetpointAddress; }
            set { m_StatusCoolingSetpointAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("StatusCurrentSetpointAddress", AttributeTypeEnum.KnxAddress)]
        public string StatusCurrentSetpointAddress
        {
            get { return m_StatusCurrentSetpointAddress; }
            set { m_StatusCurrentSetpointAddress = value; }
        }

        [DeviceConfiguration("ComfortSetpointHeatAddress", AttributeTypeEnum.KnxAddress)]
        public string ComfortSetpointHeatAddress
        {
            get { return m_ComfortSetpointHeatAddress; }
            set { m_ComfortSetpointHeatAddress = value; }
        }

        [DeviceConfiguration("EcoSetpointHeatAddress", AttributeTypeEnum.KnxAddress)]
        public string EcoSetpointHeatAddress
        {
            get { return m_EcoSetpointHeatAddress; }
            set { m_EcoSetpointHeatAddress = value; }
        }

        [DeviceConfiguration("StandBySetpointHeatAddress", AttributeTypeEnum.KnxAddress)]
        public string StandBySetpointHeatAddress
        {
            get { return m_StandBySetpointHeatAddress; }
            set { m_StandBySetpointHeatAddress = value; }
        }

        /// <summary>
        /// The key spells BuildingProtection while the property and field use BuildProtection; the
        /// same split recurs for the other protection addresses.
        /// </summary>
        [DeviceConfiguration("BuildingProtectionSetpointHeatAddress", AttributeTypeEnum.KnxAddress)]
        public string BuildProtectionSetpointHeatAddress
        {
            get { return m_BuildProtectionSetpointHeatAddress; }
            set { m_BuildProtectionSetpointHeatAddress = value; }
        }

        [DeviceConfiguration("ComfortSetpointCoolAddress", AttributeTypeEnum.KnxAddress)]
        public string ComfortSetpointCoolAddress
        {
            get { return m_ComfortSetpointCoolAddress; }
            set { m_ComfortSetpointCoolAddress = value; }
        }

        [DeviceConfiguration("EcoSetpointCoolAddress", AttributeTypeEnum.KnxAddress)]
        public string EcoSetpointCoolAddress
        {
            get { return m_EcoSetpointCoolAddress; }
            set { m_EcoSetpointCoolAddress = value; }
        }

        [DeviceConfiguration("StandBySetpointCoolAddress", AttributeTypeEnum.KnxAddress)]
        public string StandBySetpointCoolAddress
        {
            get { return m_StandBySetpointCoolAddress; }
            set { m_StandBySetpointCoolAddress = value; }
        }

        [DeviceConfiguration("BuildingProtectionSetpointCoolAddress", AttributeTypeEnum.KnxAddress)]
        public string BuildProtectionSetpointCoolAddress
        {
            get { return m_BuildProtectionSetpointCoolAddress; }
            set { m_BuildProtectionSetpointCoolAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("ComfortSetpointHeatIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string ComfortSetpointHeatIndicationAddress
        {
            get { return m_ComfortSetpointHeatIndicationAddress; }
            set { m_ComfortSetpointHeatIndicationAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("EcoSetpointHeatIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string EcoSetpointHeatIndicationAddress
        {
            get { return m_EcoSetpointHeatIndicationAddress; }
            set { m_EcoSetpointHeatIndicationAddress = value; }
        }

        [DeviceConfiguration("StandBySetpointHeatIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StandBySetpointHeatIndicationAddress
        {
            get { return m_StandBySetpointHeatIndicationAddress; }
            set { m_StandBySetpointHeatIndicationAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("BuildingProtectionSetpointHeatIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string BuildProtectionSetpointHeatIndicationAddress
        {
            get { return m_BuildProtectionSetpointHeatIndicationAddress; }
            set { m_BuildProtectionSetpointHeatIndicationAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("ComfortSetpointCoolIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string ComfortSetpointCoolIndicationAddress
        {
            get { return m_ComfortSetpointCoolIndicationAddress; }
            set { m_ComfortSetpointCoolIndicationAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("EcoSetpointCoolIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string EcoSetpointCoolIndicationAddress
        {
            get { return m_EcoSetpointCoolIndicationAddress; }
            set { m_EcoSetpointCoolIndicationAddress = value; }
        }

        [DeviceConfiguration("StandBySetpointCoolIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StandBySetpointCoolIndicationAddress
        {
            get { return m_StandBySetpointCoolIndicationAddress; }
            set { m_StandBySetpointCoolIndicationAddress = value; }
        }

        [DeviceConfiguration("BuildingProtectionSetpointCoolIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string BuildProtectionSetpointCoolIndicationAddress
        {
            get { return m_BuildProtectionSetpointCoolIndicationAddress; }
            set { m_BuildProtectionSetpointCoolIndicationAddress = value; }
        }

        /// <summary>
        /// The key writes Setpoint in lower case while the property uses SetPoint.
        /// </summary>
        [DeviceConfiguration("CombinedSetpointHeatAddress", AttributeTypeEnum.KnxAddress)]
        public string CombinedSetPointHeatAddress
        {
            get { return m_CombinedSetPointHeatAddress; }
            set { m_CombinedSetPointHeatAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("CombinedSetpointHeatIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string CombinedSetPointHeatIndicationAddress
        {
            get { return m_CombinedSetPointHeatIndicationAddress; }
            set { m_CombinedSetPointHeatIndicationAddress = value; }
        }

        [DeviceConfiguration("CombinedSetpointCoolAddress", AttributeTypeEnum.KnxAddress)]
        public string CombinedSetPointCoolAddress
        {
            get { return m_CombinedSetPointCoolAddress; }
            set { m_CombinedSetPointCoolAddress = value; }
        }

        [DeviceConfiguration("CombinedSetpointCoolIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string CombinedSetPointCoolIndicationAddress
        {
            get { return m_CombinedSetPointCoolIndicationAddress; }
            set { m_CombinedSetPointCoolIndicationAddress = value; }
        }

        [DeviceConfiguration("CurrentSetpointShiftingAddress", AttributeTypeEnum.KnxAddress)]
        public string CurrentSetpointShiftingAddress
        {
            get { return m_CurrentSetpointShiftingAddress; }
            set { m_CurrentSetpointShiftingAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("CurrentSetpointShiftingIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string CurrentSetpointShiftingIndicationAddress
        {
            get { return m_CurrentSetpointShiftingIndicationAddress; }
            set { m_CurrentSetpointShiftingIndicationAddress = value; }
        }

        [DeviceConfiguration("CurrentSetpointShiftingATCAddress", AttributeTypeEnum.KnxAddress)]
        public string CurrentSetpointShiftingATCAddress
        {
            get { return m_CurrentSetpointShiftingATCAddress; }
            set { m_CurrentSetpointShiftingATCAddress = value; }
        }

        [DeviceConfiguration("CurrentSetpointShiftingATCIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string CurrentSetpointShiftingATCIndicationAddress
        {
            get { return m_CurrentSetpointShiftingATCIndicationAddress; }
            set { m_CurrentSetpointShiftingATCIndicationAddress = value; }
        }

        /// <summary>
        /// The configuration key is TemperatureIndicationAddress although the property is
        /// TemperatureAddress.
        /// </summary>
        [RegisterProperty]
        [DeviceConfiguration("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string TemperatureAddress
        {
            get { return m_TemperatureAddress; }
            set { m_TemperatureAddress = value; }
        }

        [DeviceConfiguration("HeatingIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HeatingIndicationAddress
        {
            get { return m_HeatingIndicationAddress; }
            set { m_HeatingIndicationAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("CoolingIndicationAddress", AttributeTypeEnum.KnxAddress)]
        public string CoolingIndicationAddress
        {
            get { return m_CoolingIndicationAddress; }
            set { m_CoolingIndicationAddress = value; }
        }

        /// <summary>
        /// Integer delay handed unchanged to each outgoing KnxMessage.
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        /// <summary>
        /// Reads and writes m_GroupAggregationExclusion, a field declared in the base class.
        /// </summary>
        [DeviceConfiguration("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        /// <summary>
        /// Carries no DeviceConfiguration attribute. Its setter can swap the list instance, and
        /// UpdateDevice locks whichever instance is current when it runs.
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

        #endregion 

        #region IKnxDevice Members

        /// <summary>
        /// Handles one incoming telegram. Its group address is compared in turn with each
        /// configured incoming address, and the first match decodes the payload, updates state and
        /// returns. A telegram that matches no address is ignored. A null message returns at once,
        /// and a null payload in any branch leaves state untouched. Only an ArgumentException from
        /// decoding is caught; the telegram is then dropped after logging.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;

            try
            {
                // Temperature is tested first. If the same address were configured for temperature
                // and another role, only this branch would see the telegram.
                if (knxMessage.GroupAddress == m_TemperatureAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // EIS5 decodes to a double that is narrowed to float; the event then
                        // reports the base field m_Temperature.
                        TemperatureUpdate = (float)KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                    }

                    return;
                }

                if (knxMessage.GroupAddress == m_StatusModeAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Snapshot of the mode before decoding. It is compared afterwards to
                        // decide on journalling, and in the two-byte layout also on the change
                        // event.
                        HVACMode statusStatusModeTemp = HVACModeUpdate;

                        // StateIndication picks the payload layout. For a value other than OneByte
                        // or TwoBytes neither case runs and no state changes.
                        switch (StateIndication)
                        {
                            case StateIndication.OneByte:
                                // The first byte is cast to HVACMode and accepted only if it is
                                // one of the four listed modes. Any other value leaves the mode
                                // unchanged and is written to the debug log.
                                switch ((HVACMode)knxMessage.MessageObjects[0])
                                {
                                    case HVACMode.Comfort:
                                    case HVACMode.Economy:
                                    case HVACMode.Standby:
                                    case HVACMode.BuildingProtection:
                                        HVACModeUpdate = (HVACMode)knxMessage.MessageObjects[0];
                                        break;
                                    default:
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug(DateTime.Now + " KNXMixedAtcThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                                        }
                                        break;
                                }
                                // In the one-byte layout this event fires for every telegram,
                                // whether or not the mode changed.
                                FirePropertyChangedEvent("StatusHVACMode", HVACMode, knxMessage.MessageType);
                                // A journal entry is written only for a Command telegram that
                                // really changed the mode. An unchanged value, or another message
                                // type, produces none.
                                if (knxMessage.MessageType == FieldBusMessageType.Command && statusStatusModeTemp != HVACMode)
                                {
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now,
                                                                                   JournalCategory.Security, Severity.Alert, m_Urn,
                                                                                   string.Empty, JournalTypeID.ThermostatHVACModeChanged, HVACMode.ToString(), AlertState.Active));
                                }
                                break;
                            case StateIndication.TwoBytes:
                                // The low bits of the first byte select the mode in priority
                                // order: 0x01 Comfort, 0x02 Standby, 0x04 Economy, 0x08
                                // BuildingProtection. For example, 0x06 has both 0x02 and 0x04 set
                                // and yields Standby. If none of the four bits is set, the mode
                                // stays as it was.
                                if ((knxMessage.MessageObjects[0] & 0x01) == 0x01)
                                    HVACModeUpdate = HVACMode.Comfort;
                                else if ((knxMessage.MessageObjects[0] & 0x02) == 0x02)
                                    HVACModeUpdate = HVACMode.Standby;
                                else if ((knxMessage.MessageObjects[0] & 0x04) == 0x04)
                                    HVACModeUpdate = HVACMode.Economy;
                                else if ((knxMessage.MessageObjects[0] & 0x08) == 0x08)
                                    HVACModeUpdate = HVACMode.BuildingProtection;

                                // Unlike the one-byte layout, here the event fires only on an
                                // actual change.
                                if (statusStatusModeTemp != HVACMode)
                                {
                                    FirePropertyChangedEvent("StatusHVACMode", HVACMode, knxMessage.MessageType);
                                }

                                if (knxMessage.MessageType == FieldBusMessageType.Command &&
                                    statusStatusModeTemp != HVACMode)
                                {
                                    // Same journalling rule as the one-byte layout: Command type
                                    // and a changed mode.
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now,
                                                                                   JournalCategory.Security, Severity.Alert, m_Urn,
                                                                                   string.Empty, JournalTypeID.ThermostatHVACModeChanged, HVACMode.ToString(), AlertState.Active));
                                }

                                // The same byte also carries heating or cooling, so this second
                                // snapshot is taken before that part is decoded.
                                HeatingCoolingMode statusHeatingCoolingModeTemp = HeatingCoolingMode;
                                
                                // Bit 0x20 set means Heating and clear means Cooling; there is no
                                // third outcome. For example, 0x21 gives Comfort with Heating, and
                                // 0x01 gives Comfort with Cooling.
                                HeatingCoolingModeUpdate = (knxMessage.MessageObjects[0] & 0x20) == 0x20
                                                               ? HeatingCoolingMode.Heating
                                                               : HeatingCoolingMode.Cooling;

                                // Fires on every two-byte telegram, changed or not. The journal
                                // entry below still needs both Command type and a change.
                                FirePropertyChangedEvent("HeatingCoolingMode", m_HeatingCoolingMode, knxMessage.MessageType);

                                if (knxMessage.MessageType == FieldBusMessageType.Command &&
                                    statusHeatingCoolingModeTemp != HeatingCoolingMode)
                                {
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now,
                                                                                   JournalCategory.Security, Severity.Alert, m_Urn,
                                                                                   string.Empty, JournalTypeID.ThermostatModeChanged, HeatingCoolingMode.ToString(), AlertState.Active));
                                }

                                break;
                        }
                    }

                    return;
                }

                // Both status setpoints share one branch. If the two addresses were configured
                // alike, one telegram would update both from the same value.
                if (knxMessage.GroupAddress == m_StatusHeatingSetpointAddress ||
                    knxMessage.GroupAddress == m_StatusCoolingSetpointAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        if (knxMessage.GroupAddress == m_StatusHeatingSetpointAddress)
                        {
                            StatusHeatingSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                            FirePropertyChangedEvent("StatusHeatingSetpoint", m_StatusHeatingSetpoint, knxMessage.MessageType);
                        }
                        if (knxMessage.GroupAddress == m_StatusCoolingSetpointAddress)
                        {
                            StatusCoolingSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                            FirePropertyChangedEvent("StatusCoolingSetpoint", m_StatusCoolingSetpoint, knxMessage.MessageType);
                        }
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_CurrentSetpointShiftingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The payload is decoded as a signed integer and stored directly in
                        // m_SetpointShifting. That value is the base the next
                        // CurrentSetPointShifting request adds to, and no event is raised here.
                        m_SetpointShifting = KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 1);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_CurrentSetpointShiftingATCIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Decoded from EIS5 and passed to SetpointShiftingATCUpdate; this branch
                        // raises no change event.
                        SetpointShiftingATCUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_HeatingCoolingModeIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        HeatingCoolingMode tempValueHeatingCoolingMode = HeatingCoolingMode;
                        
                        // The first byte is cast directly, so any byte value becomes an enum
                        // value. The event below fires whether or not the value changed.
                        HeatingCoolingModeUpdate = (HeatingCoolingMode)knxMessage.MessageObjects[0];

                        FirePropertyChangedEvent("HeatingCoolingMode", HeatingCoolingMode, knxMessage.MessageType);

                        // Journalled only for Command telegrams that change the mode, as in the
                        // status branch.
                        if (knxMessage.MessageType == FieldBusMessageType.Command &&
                            tempValueHeatingCoolingMode != HeatingCoolingMode)
                        {
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now,
                                                                           JournalCategory.Security, Severity.Alert, m_Urn,
                                                                           string.Empty, JournalTypeID.ThermostatModeChanged, HeatingCoolingMode.ToString(), AlertState.Active));
                        }
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_HeatingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the first payload byte is read; any further bytes are ignored.
                        HeatingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_CoolingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        CoolingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_ComfortSetpointHeatIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Each single setpoint indication replaces one default value and raises
                        // its change event with the field's new value.
                        DefaultComfortSetpointHeatUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultComfortSetpoint", m_DefaultComfortSetpointHeat, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_StandBySetpointHeatIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultStandbySetpointHeatUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultStandbySetpoint", m_DefaultStandbySetpointHeat, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_EcoSetpointHeatIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultEcoSetpointHeatUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultEcoSetpoint", m_DefaultEcoSetpointHeat, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_BuildProtectionSetpointHeatIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultProtectionSetpointHeatUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultProtectionSetpoint", m_DefaultProtectionSetpointHeat, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_ComfortSetpointCoolIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The cooling indications mirror the heating ones above, writing the
                        // cooling defaults instead.
                        DefaultComfortSetpointCoolUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultComfortSetpoint", m_DefaultComfortSetpointCool, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_StandBySetpointCoolIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultStandbySetpointCoolUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultStandbySetpoint", m_DefaultStandbySetpointCool, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_EcoSetpointCoolIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultEcoSetpointCoolUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultEcoSetpoint", m_DefaultEcoSetpointCool, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_BuildProtectionSetpointCoolIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        DefaultProtectionSetpointCoolUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("DefaultProtectionSetpoint", m_DefaultProtectionSetpointCool, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_CombinedSetPointHeatIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {

                        // Datapoint213 decodes into four values: 0 comfort, 1 standby, 2 eco, 3
                        // protection. This is the same order AggregateSetpoint builds for sending,
                        // and all four heating defaults are replaced from this one telegram.
                        double[] setpoints = KnxConverters.Datapoint213ToValue(knxMessage.MessageObjects);
                        DefaultComfortSetpointHeatUpdate = setpoints[0];
                        DefaultStandbySetpointHeatUpdate = setpoints[1];
                        DefaultEcoSetpointHeatUpdate = setpoints[2];
                        DefaultProtectionSetpointHeatUpdate = setpoints[3];

                        // All four change events fire, whether or not each value changed.
                        FirePropertyChangedEvent("DefaultProtectionSetpoint", m_DefaultProtectionSetpointHeat, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultStandbySetpoint", m_DefaultStandbySetpointHeat, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultEcoSetpoint", m_DefaultEcoSetpointHeat, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultComfortSetpoint", m_DefaultComfortSetpointHeat, knxMessage.MessageType);
                    }
                    return;
                }

                if (knxMessage.GroupAddress == m_CombinedSetPointCoolIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {

                        // Cooling counterpart of the combined heating branch; it uses the same
                        // index order and replaces all four cooling defaults.
                        double[] setpoints = KnxConverters.Datapoint213ToValue(knxMessage.MessageObjects);
                        DefaultComfortSetpointCoolUpdate = setpoints[0];
                        DefaultStandbySetpointCoolUpdate = setpoints[1];
                        DefaultEcoSetpointCoolUpdate = setpoints[2];
                        DefaultProtectionSetpointCoolUpdate = setpoints[3];

                        FirePropertyChangedEvent("DefaultProtectionSetpoint", m_DefaultProtectionSetpointCool, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultStandbySetpoint", m_DefaultStandbySetpointCool, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultEcoSetpoint", m_DefaultEcoSetpointCool, knxMessage.MessageType);
                        FirePropertyChangedEvent("DefaultComfortSetpoint", m_DefaultComfortSetpointCool, knxMessage.MessageType);
                    }
                    return;
                }
            }
            catch (ArgumentException e)
            {
                // Anything other than ArgumentException leaves the method. The log line shows the
                // address, the payload as hyphen-separated hex such as 0C-1A, and the exception
                // message.
                if (logger.IsInfoEnabled)
                {
                    string messageStr = String.Empty;
                    if (knxMessage.MessageObjects != null)
                    { 
                        messageStr = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageStr + e.Message, e);
                }
            }

        }
        
        #endregion

        #region ADeviceEngine Members

        /// <summary>
        /// Called from both constructors. Unlike UpdateDevice, it neither clears the registration
        /// list nor reads metadata values.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Stored in this class's private field rather than in base storage.
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Reconfigures a running device. The registration list is emptied, the name is replaced,
        /// the configuration is read again, and then metadata values are read from the new XML.
        /// Because the list is cleared first, it holds only what is added from this point on.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Clearing happens under a lock on the list object, so other code that takes the same
            // lock is held off while the list is emptied.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);

            ReadMetadataValues(config);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Metadata is populated from the document before the KNX configuration reader runs over
        /// the same document.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Only creates the registration list; the constructors call it before any configuration is
        /// read.
        /// </summary>
        private void InitializeDevice()
        {
            m_ListOfAddressToRegister = new List<string>();
        }
        
        /// <summary>
        /// Every outgoing telegram passes through here. With no subscriber the telegram is dropped
        /// without error.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
                KnxMessage(knxMessage);
        }

        #endregion

        #region Abstract device members as needed

        /// <summary>
        /// Sends the requested mode according to m_EncodingHVACMode, then stores it in
        /// m_TargetHVACMode whichever branch ran. The getter therefore returns the request even
        /// when nothing was sent.
        /// </summary>
        public override HVACMode TargetHVACMode
        {
            get { return m_TargetHVACMode; }
            set
            {
                // The enum's numeric value; it is used as the payload only in the KNX_DPT_20_102
                // branch.
                byte tmpHVACMode = Convert.ToByte(value);
                KnxMessage msgKNX = null;
                switch (m_EncodingHVACMode)
                {
                    case EncodingHVACMode.KNX_EIS_14:
                        KnxMessage msgComfortModeAddress;
                        KnxMessage msgEconomyModeAddress;
                        KnxMessage msgStandByModeAddress;
                        KnxMessage msgBuildingProtectionModeAddress;
                        // All four per-mode messages start with payload 0, and the one for the
                        // requested mode is rebuilt with payload 1 below.
                        msgBuildingProtectionModeAddress = new KnxMessage(m_BuildingProtectionModeAddress, 0, true, m_DelayAfterSend);
                        msgComfortModeAddress = new KnxMessage(m_ComfortModeAddress, 0, true, m_DelayAfterSend);
                        msgEconomyModeAddress = new KnxMessage(m_EconomyModeAddress, 0, true, m_DelayAfterSend);
                        msgStandByModeAddress = new KnxMessage(m_StandByModeAddress, 0, true, m_DelayAfterSend);
                        // The message with 1 is sent first, then the three with 0. For example,
                        // Economy sends 1 to the economy address and then 0 to comfort, standby
                        // and protection. A value outside these four cases sends nothing.
                        switch (value)
                        {
                            case HVACMode.BuildingProtection:
                                msgBuildingProtectionModeAddress = new KnxMessage(m_BuildingProtectionModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(msgBuildingProtectionModeAddress);
                                FireKnxMessage(msgComfortModeAddress);
                                FireKnxMessage(msgEconomyModeAddress);
                                FireKnxMessage(msgStandByModeAddress);
                                break;
                            case HVACMode.Comfort:
                                msgComfortModeAddress = new KnxMessage(m_ComfortModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(msgComfortModeAddress);
                                FireKnxMessage(msgEconomyModeAddress);
                                FireKnxMessage(msgStandByModeAddress);
                                FireKnxMessage(msgBuildingProtectionModeAddress);
                                break;
                            case HVACMode.Economy:
                                msgEconomyModeAddress = new KnxMessage(m_EconomyModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(msgEconomyModeAddress);
                                FireKnxMessage(msgComfortModeAddress);
                                FireKnxMessage(msgStandByModeAddress);
                                FireKnxMessage(msgBuildingProtectionModeAddress);
                                break;
                            case HVACMode.Standby:
                                msgStandByModeAddress = new KnxMessage(m_StandByModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(msgStandByModeAddress);
                                FireKnxMessage(msgComfortModeAddress);
                                FireKnxMessage(msgEconomyModeAddress);
                                FireKnxMessage(msgBuildingProtectionModeAddress);
                                break;
                        }
                        break;
                    case EncodingHVACMode.KNX_DPT_20_102:
                        // Sent only when a target address is configured; the whole mode goes out
                        // as one byte.
                        if ((m_TargetModeAddress != null) && (m_TargetModeAddress != ""))
                        {
                            msgKNX = new KnxMessage(m_TargetModeAddress, tmpHVACMode, false, m_DelayAfterSend);
                            FireKnxMessage(msgKNX);
                        }
                        break;
                    case EncodingHVACMode.NotDefined:
                        // nothing to do in this mode!
                        break;
                }
                // Stored after the switch, including the NotDefined case and the EIS_14 case where
                // nothing matched.
                m_TargetHVACMode = value;
            }
        }

        /// <summary>
        /// The getter reads the stored mode. The setter only forwards to TargetHeatingCoolingMode,
        /// which sends a telegram but does not write m_HeatingCoolingMode, so a read right after a
        /// write returns the previous mode.
        /// </summary>
        public override HeatingCoolingMode HeatingCoolingMode
        {
            get { return m_HeatingCoolingMode; }
            set { TargetHeatingCoolingMode = value; }
        }

        public override HeatingCoolingMode TargetHeatingCoolingMode
        {
            set
            {
                if ((m_HeatingCoolingModeAddress != null) && (m_HeatingCoolingModeAddress != ""))
                {
                    // The enum's numeric value goes out as a single byte.
                    KnxMessage msgKNX = new KnxMessage(m_HeatingCoolingModeAddress, (byte)value, true, m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }

        /// <summary>
        /// Chooses a branch by m_SetPointTemperatureType. Standard sends a clamped absolute value,
        /// CurrentSetPointShifting sends an integer shift, and the two ATC types send a decimal
        /// shift. Each branch does nothing when its address is null or empty, and an unlisted type
        /// sends nothing.
        /// </summary>
        public override void SendSetpointTemperature(double val)
        {
            switch (m_SetPointTemperatureType)
            {
                case SetPointTemperatureType.Standard:
                    if ((m_TargetComfortSetpointAddress != null) && (m_TargetComfortSetpointAddress != ""))
                    {
                        // The clamped value, not the original request, is stored in
                        // m_ComfortSetpointTemperature after sending; nothing is stored when the
                        // address is missing.
                        if (val > MAX_SETPOINT_IN_CELSIUS)
                        {
                            val = MAX_SETPOINT_IN_CELSIUS;
                        }
                        else if (val < MIN_SETPOINT_IN_CELSIUS)
                        {
                            val = MIN_SETPOINT_IN_CELSIUS;
                        }
                        KnxMessage msgKNX = null;
                        msgKNX = new KnxMessage(m_TargetComfortSetpointAddress,
                            KnxConverters.ValueToEIS5(val), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                        m_ComfortSetpointTemperature = val;
                    }
                    break;
                case SetPointTemperatureType.CurrentSetPointShifting:
                    if ((m_CurrentSetpointShiftingAddress != null) && (m_CurrentSetpointShiftingAddress != ""))
                    {
                        int shiftingMax;
                        // The limit is twice the number in the range name (Range3 gives 6), and 1
                        // for Range05 or any unlisted range. The requested change is truncated
                        // toward zero before it is added, so 1.7 counts as 1 and -0.4 as 0.
                        switch (ShiftingRange)
                        {
                            case ShiftingRange.Range05:
                                shiftingMax = 1;
                                break;
                            case ShiftingRange.Range1:
                                shiftingMax = 2;
                                break;
                            case ShiftingRange.Range2:
                                shiftingMax = 4;
                                break;
                            case ShiftingRange.Range3:
                                shiftingMax = 6;
                                break;
                            case ShiftingRange.Range4:
                                shiftingMax = 8;
                                break;
                            case ShiftingRange.Range5:
                                shiftingMax = 10;
                                break;
                            case ShiftingRange.Range6:
                                shiftingMax = 12;
                                break;
                            case ShiftingRange.Range7:
                                shiftingMax = 14;
                                break;
                            case ShiftingRange.Range8:
                                shiftingMax = 16;
                                break;
                            case ShiftingRange.Range9:
                                shiftingMax = 18;
                                break;
                            case ShiftingRange.Range10:
                                shiftingMax = 20;
                                break;
                            default:
                                shiftingMax = 1;
                                break;
                        }

                        // The new shift is the last reported shift plus the requested change, so
                        // repeated calls add up. The sum is held within plus or minus shiftingMax.
                        // Example: with ShiftingRange.Range2 the limit is 4; a reported shift of 3
                        // plus a request of 2 gives 5, which is sent as 4.
                        int tempShifting = m_SetpointShifting + (int)val;
                        if (tempShifting > shiftingMax)
                        {
                            tempShifting = shiftingMax;
                        }
                        else if (tempShifting < -shiftingMax)
                        {
                            tempShifting = -shiftingMax;
                        }

                        // The clamped sum is encoded as a signed value. m_SetpointShifting itself
                        // is not changed here; in this class only the indication branch writes it.
                        KnxMessage msgKNX = null;
                        msgKNX = new KnxMessage(m_CurrentSetpointShiftingAddress,
                                KnxConverters.ConvertSignedValueToByte(tempShifting, 1), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                    break;
                case SetPointTemperatureType.SetpointTemperatureATC:
                case SetPointTemperatureType.CombinedHVACSetpointTemperatureATC:
                    if ((m_CurrentSetpointShiftingATCAddress != null) && (m_CurrentSetpointShiftingATCAddress != ""))
                    {
                        double maxThermostatRange;
                        // Here the limit equals the number in the range name: 0.5 for Range05 and
                        // 1 for any unlisted range.
                        switch (ShiftingRange)
                        {
                            case ShiftingRange.Range05:
                                maxThermostatRange = 0.5;
                                break;
                            case ShiftingRange.Range1:
                                maxThermostatRange = 1;
                                break;
                            case ShiftingRange.Range2:
                                maxThermostatRange = 2;
                                break;
                            case ShiftingRange.Range3:
                                maxThermostatRange = 3;
                                break;
                            case ShiftingRange.Range4:
                                maxThermostatRange = 4;
                                break;
                            case ShiftingRange.Range5:
                                maxThermostatRange = 5;
                                break;
                            case ShiftingRange.Range6:
                                maxThermostatRange = 6;
                                break;
                            case ShiftingRange.Range7:
                                maxThermostatRange = 7;
                                break;
                            case ShiftingRange.Range8:
                                maxThermostatRange = 8;
                                break;
                            case ShiftingRange.Range9:
                                maxThermostatRange = 9;
                                break;
                            case ShiftingRange.Range10:
                                maxThermostatRange = 10;
                                break;
                            default:
                                maxThermostatRange = 1;
                                break;
                        }

                        // The request is added to the last ATC shift without truncation and held
                        // within plus or minus the limit. For example, Range3 with a shift of 2.5:
                        // a request of 1 gives 3.5, sent as 3, and a request of -7 gives -4.5,
                        // sent as -3.
                        double tmpShifting = m_SetpointShiftingATC + val;
                        if (tmpShifting > maxThermostatRange)
                        {
                            tmpShifting = maxThermostatRange;
                        }
                        else if (tmpShifting < -maxThermostatRange)
                        {
                            tmpShifting = -maxThermostatRange;
                        }

                        // The shift is encoded as EIS5; m_SetpointShiftingATC is not written here.
                        KnxMessage msgKNX = null;
                        msgKNX = new KnxMessage(m_CurrentSetpointShiftingATCAddress,
                                KnxConverters.ValueToEIS5(tmpShifting), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns an absolute comfort target into the value SendSetpointTemperature expects for the
        /// current type. For the shifting types it subtracts the shift already in place, because
        /// SendSetpointTemperature adds that shift back. An unlisted type sends nothing.
        /// </summary>
        public override double TargetComfortSetpoint
        {
            set
            {
                switch (base.SetPointTemperatureType)
                {
                    case SetPointTemperatureType.SetpointTemperatureATC:
                    case SetPointTemperatureType.CombinedHVACSetpointTemperatureATC:
                        // Example: a target of 22, a current default of 21 and a shift of 0.5 give
                        // 0.5. SendSetpointTemperature adds the 0.5 back and sends a shift of 1,
                        // provided that is within range.
                        SendSetpointTemperature(value - base.GetCurrentDefaultSetpointATC() - m_SetpointShiftingATC);
                        break;
                    case SetPointTemperatureType.CurrentSetPointShifting:
                        // Subtracts the status setpoint of the active direction (heating,
                        // otherwise cooling) and the current integer shift. Example: a target of
                        // 23, a heating status of 21 and a shift of 1 give 1, which becomes a
                        // total shift of 2 after the shift is added back. A fractional difference
                        // is truncated there.
                        SendSetpointTemperature(value -
                            ((HeatingCoolingMode == Braroren.Open.Common.Enumerations.HeatingCoolingMode.Heating) ?
                            m_StatusHeatingSetpoint : m_StatusCoolingSetpoint) - m_SetpointShifting);
                        break;
                    case SetPointTemperatureType.Standard:
                        // Passed through unchanged; the 7–40 clamp is applied inside
                        // SendSetpointTemperature.
                        SendSetpointTemperature(value);
                        break;
                }
            }
        }

        /// <summary>
        /// With SetpointTemperatureATC, the heating comfort default goes alone to its own address
        /// as EIS5. With CombinedHVACSetpointTemperatureATC, the four heating defaults are rebuilt
        /// with this one replaced and sent together. Any other type, or a missing address, sends
        /// nothing.
        /// </summary>
        public override double TargetDefaultComfortSetpointHeat
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_ComfortSetpointHeatAddress != null) && (m_ComfortSetpointHeatAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_ComfortSetpointHeatAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointHeatAddress != null
                        && m_CombinedSetPointHeatAddress != "")
                {

                    // Index 0 is comfort. Example: stored heating defaults of 21, 18, 16 and 7
                    // with a value of 22 send 22, 18, 16, 7. The stored fields are not written
                    // here; they change only when an indication telegram arrives.
                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Heating);
                    setpoints[0] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointHeatAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }

        /// <summary>
        /// Same pattern as the comfort setter, with standby at index 1 of the combined payload.
        /// </summary>
        public override double TargetDefaultStandbySetpointHeat
        {
           set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_StandBySetpointHeatAddress != null) && (m_StandBySetpointHeatAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_StandBySetpointHeatAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointHeatAddress != null
                        && m_CombinedSetPointHeatAddress != "")
                {

                    // Example: 21, 18, 16, 7 with a value of 17 sends 21, 17, 16, 7. A second call
                    // before an indication arrives starts from the same stored values.
                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Heating);
                    setpoints[1] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointHeatAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }
        
        /// <summary>
        /// Same pattern, with eco at index 2 of the combined payload.
        /// </summary>
        public override double TargetDefaultEcoSetpointHeat
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_EcoSetpointHeatAddress != null) && (m_EcoSetpointHeatAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_EcoSetpointHeatAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointHeatAddress != null
                        && m_CombinedSetPointHeatAddress != "")
                {

                    // Example: 21, 18, 16, 7 with a value of 15 sends 21, 18, 15, 7; the other
                    // three values come from the last reported defaults.
                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Heating);
                    setpoints[2] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointHeatAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }
        
        /// <summary>
        /// Same pattern, with protection at index 3 of the combined payload.
        /// </summary>
        public override double TargetDefaultProtectionSetpointHeat
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_BuildProtectionSetpointHeatAddress != null) && (m_BuildProtectionSetpointHeatAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_BuildProtectionSetpointHeatAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointHeatAddress != null
                        && m_CombinedSetPointHeatAddress != "")
                {

                    // Example: 21, 18, 16, 7 with a value of 8 sends 21, 18, 16, 8.
                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Heating);
                    setpoints[3] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointHeatAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }



        /// <summary>
        /// Cooling counterpart of the heating comfort setter. It uses the cooling addresses and the
        /// cooling array from AggregateSetpoint, with comfort at index 0.
        /// </summary>
        public override double TargetDefaultComfortSetpointCool
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_ComfortSetpointCoolAddress != null) && (m_ComfortSetpointCoolAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_ComfortSetpointCoolAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if ( base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                         && m_CombinedSetPointCoolAddress != null
                         && m_CombinedSetPointCoolAddress != "")
                {

                    // Example: stored cooling defaults of 24, 26, 28, 35 with a value of 23 send
                    // 23, 26, 28, 35.
                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Cooling);
                    setpoints[0] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointCoolAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }

        /// <summary>
        /// Cooling standby, index 1 of the combined cooling payload.
        /// </summary>
        public override double TargetDefaultStandbySetpointCool
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_StandBySetpointCoolAddress != null) && (m_StandBySetpointCoolAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_StandBySetpointCoolAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointCoolAddress != null
                        && m_CombinedSetPointCoolAddress != "")
                {

                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Cooling);
                    setpoints[1] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointCoolAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }

        /// <summary>
        /// Cooling eco, index 2 of the combined cooling payload.
        /// </summary>
        public override double TargetDefaultEcoSetpointCool
        {
             set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_EcoSetpointCoolAddress != null) && (m_EcoSetpointCoolAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_EcoSetpointCoolAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointCoolAddress != null
                        && m_CombinedSetPointCoolAddress != "")
                {

                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Cooling);
                    setpoints[2] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointCoolAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }
        
        /// <summary>
        /// Cooling protection, index 3 of the combined cooling payload.
        /// </summary>
        public override double TargetDefaultProtectionSetpointCool
        {
            set
            {
                if (base.SetPointTemperatureType == SetPointTemperatureType.SetpointTemperatureATC)
                {
                    if ((m_BuildProtectionSetpointCoolAddress != null) && (m_BuildProtectionSetpointCoolAddress != ""))
                    {
                        KnxMessage msgKNX = new KnxMessage(m_BuildProtectionSetpointCoolAddress,
                            KnxConverters.ValueToEIS5(value), m_DelayAfterSend);
                        FireKnxMessage(msgKNX);
                    }
                }
                else if (base.SetPointTemperatureType == SetPointTemperatureType.CombinedHVACSetpointTemperatureATC
                        && m_CombinedSetPointCoolAddress != null
                        && m_CombinedSetPointCoolAddress != "")
                {

                    double[] setpoints = this.AggregateSetpoint(HeatingCoolingMode.Cooling);
                    setpoints[3] = value;
                    KnxMessage msgKNX = new KnxMessage(m_CombinedSetPointCoolAddress,
                                            KnxConverters.ValueToDatapoint213(setpoints), m_DelayAfterSend);
                    FireKnxMessage(msgKNX);
                }
            }
        }

        #endregion

        #region Util functions

        /// <summary>
        /// Builds a new four-element array in Datapoint213 order (comfort, standby, eco,
        /// protection) from the last stored defaults. Heating returns the heating set and any other
        /// mode returns the cooling set. Callers may change the result freely, because a new array
        /// is created on every call.
        /// </summary>
        private double[] AggregateSetpoint(HeatingCoolingMode mode)
        {
            return mode == HeatingCoolingMode.Heating
                    ? new double[] { m_DefaultComfortSetpointHeat, m_DefaultStandbySetpointHeat, m_DefaultEcoSetpointHeat, m_DefaultProtectionSetpointHeat }
                    : new double[] { m_DefaultComfortSetpointCool, m_DefaultStandbySetpointCool, m_DefaultEcoSetpointCool, m_DefaultProtectionSetpointCool };
        }
        #endregion
    }

}
