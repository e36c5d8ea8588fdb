/*
 * Connects a KNX thermostat on the bus to the server's mixed-thermostat model, in both directions.
 * For outgoing traffic, the property setters and SendComfortSetpoint turn requested values into
 * KnxMessage objects and hand them to FireKnxMessage, which raises the KnxMessage event. For
 * incoming traffic, KNXFieldBusMessage compares each telegram's group address with the configured
 * addresses, decodes the payload and updates the base-class state. It then raises property-changed
 * events and, for changes caused by commands, journal entries. The constructors create the address
 * list before reading configuration, and UpdateDevice empties that list and reads the
 * configuration again.
 */
using System;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary> Mixed type thermostat
    /// </summary>   
    public class KnxMixedThermostat : AMixedThermostat, IKnxDevice
    {

        #region private and internal fields

            /// <summary>
            /// Clamp bounds for absolute comfort setpoints when Units is Celsius; a requested 45 is
            /// sent as 40 and a requested 5 is sent as 7.
            /// </summary>
            private const double MAX_SETPOINT_IN_CELSIUS = 40;
            private const double MIN_SETPOINT_IN_CELSIUS = 7;

            /// <summary>
            /// Clamp bounds used whenever Units is not Celsius; 104 and 44.6 are 40 and 7 degrees
            /// Celsius converted to Fahrenheit (40 × 1.8 + 32 = 104, 7 × 1.8 + 32 = 44.6).
            /// </summary>
            private const double MAX_SETPOINT_IN_FAHRENHEIT = 104;
            private const double MIN_SETPOINT_IN_FAHRENHEIT = 44.6;

        /// <summary>
        /// One logger shared by all instances; this class writes to it only at debug level
        /// (unrecognised status values) and info level (conversion failures).
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        /// <summary>
        /// Created empty by InitializeDevice; UpdateDevice locks on this list and clears it, so it
        /// must exist before any reconfiguration.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        /// <summary>
        /// Written only when TargetHVACMode runs with ENUM_255 encoding; a null or empty value
        /// means no mode telegram is sent.
        /// </summary>
        protected string m_TargetModeAddress;
        /// <summary>
        /// Incoming mode status; its payload is decoded as a bitmask or as a plain mode value
        /// depending on StateIndication.
        /// </summary>
        protected string m_StatusModeAddress;

        /// <summary>
        /// Incoming measured temperature, decoded with EIS5ToValue and stored through
        /// TemperatureUpdate.
        /// </summary>
        protected string m_TemperatureAddress;

        /// <summary>
        /// Outgoing heating-enable address; when it is unset, the HeatingEnable setter does nothing
        /// at all.
        /// </summary>
        protected string m_HeatingEnableAddress;
        /// <summary>
        /// Incoming heating-enable feedback, read from the first payload byte.
        /// </summary>
        protected string m_HeatingEnableIndicationAddress;

        /// <summary>
        /// Outgoing heating/cooling mode address; it is only written to and is never matched on
        /// receive.
        /// </summary>
        protected string m_HeatingCoolingModeAddress;
        /// <summary>
        /// Incoming heating/cooling feedback, whose first byte is cast directly to
        /// HeatingCoolingMode.
        /// </summary>
        protected string m_HeatingCoolingModeIndicationAddress;

        /// <summary>
        /// Outgoing absolute comfort setpoint, used only when SetPointMode is ABSOLUTE.
        /// </summary>
        protected string m_TargetComfortSetpointAddress;
        /// <summary>
        /// Incoming heating setpoint status; it can share its value with the cooling address, and
        /// then one telegram updates both.
        /// </summary>
        protected string m_StatusHeatingSetpointAddress;
        protected string m_StatusCoolingSetpointAddress;

        /// <summary>
        /// The four per-mode addresses take 1 or 0 writes when the HVAC mode encoding is BOOLEAN;
        /// telegrams received on them are matched but leave the state unchanged.
        /// </summary>
        protected string m_ComfortModeAddress;
        protected string m_StandByModeAddress;
        protected string m_EconomyModeAddress;
        protected string m_BuildingProtectionModeAddress;

        /// <summary>
        /// Incoming heating and cooling activity flags; they update state without raising
        /// property-changed events.
        /// </summary>
        protected string m_HeatingIndicationAddress;
        protected string m_CoolingIndicationAddress;

        /// <summary>
        /// Incoming current shift, stored in m_SetpointShifting and used as the base for the next
        /// relative step.
        /// </summary>
        protected string m_CurrentSetpointShiftingAddress;
        /// <summary>
        /// Outgoing shift value, written only when SetPointMode is RELATIVE.
        /// </summary>
        protected string m_PresetSetpointShiftingAddress;
        /// <summary>
        /// Passed to every KnxMessage this class builds; the configuration property documents it in
        /// milliseconds.
        /// </summary>
        protected int m_DelayAfterSend;
        /// <summary>
        /// Backing field for the DeviceReadingIndication configuration property.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        #endregion private and internal fields

        #region events

        /// <summary>
        /// Raised once for every outgoing message; if nothing has subscribed, FireKnxMessage drops
        /// the message.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion events

        #region public properties

        /// <summary> Gets or sets the target HVAC mode.
        ///</summary>
        /// 
        /// <value> A HVAC mode. </value>
        public override HVACMode TargetHVACMode
        {
            // m_EncodingHVACMode decides which telegrams are sent; m_TargetHVACMode is stored at
            // the end whatever was sent.
            set
            {
                // Numeric value of the mode, used only on the ENUM_255 path, where it becomes the
                // single payload byte.
                byte bValue = Convert.ToByte(value);
                KnxMessage kmsg = null;
                switch (m_EncodingHVACMode)
                {
                    case EncodingHVACMode.BOOLEAN:
                        // All four mode messages start out with value 0; the branch for the chosen
                        // mode replaces its own message with one carrying 1.
                        KnxMessage comfortModeMsg = new KnxMessage(m_ComfortModeAddress, 0, true, m_DelayAfterSend);
                        KnxMessage buildingProtectionModeMsg = new KnxMessage(m_BuildingProtectionModeAddress, 0, true, m_DelayAfterSend);
                        KnxMessage ecomodeEconomyModeMsg = new KnxMessage(m_EconomyModeAddress, 0, true, m_DelayAfterSend);
                        KnxMessage standByModeMsg = new KnxMessage(m_StandByModeAddress, 0, true, m_DelayAfterSend);
                        // The chosen mode's 1 is always sent first, followed by the three 0s; for
                        // Economy the order is economy=1, then comfort, standby and building
                        // protection at 0. A value outside these four sends nothing.
                        switch (value)
                        {
                            case HVACMode.BuildingProtection:
                                buildingProtectionModeMsg = new KnxMessage(m_BuildingProtectionModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(buildingProtectionModeMsg);
                                FireKnxMessage(comfortModeMsg);
                                FireKnxMessage(ecomodeEconomyModeMsg);
                                FireKnxMessage(standByModeMsg);
                                break;
                            case HVACMode.Comfort:
                                comfortModeMsg = new KnxMessage(m_ComfortModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(comfortModeMsg);
                                FireKnxMessage(ecomodeEconomyModeMsg);
                                FireKnxMessage(standByModeMsg);
                                FireKnxMessage(buildingProtectionModeMsg);
                                break;
                            case HVACMode.Economy:
                                ecomodeEconomyModeMsg = new KnxMessage(m_EconomyModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(ecomodeEconomyModeMsg);
                                FireKnxMessage(comfortModeMsg);
                                FireKnxMessage(standByModeMsg);
                                FireKnxMessage(buildingProtectionModeMsg);
                                break;
                            case HVACMode.Standby:
                                standByModeMsg = new KnxMessage(m_StandByModeAddress, 1, true, m_DelayAfterSend);
                                FireKnxMessage(standByModeMsg);
                                FireKnxMessage(comfortModeMsg);
                                FireKnxMessage(ecomodeEconomyModeMsg);
                                FireKnxMessage(buildingProtectionModeMsg);
                                break;
                        }
                        break;
                    case EncodingHVACMode.ENUM_255:
                        // With no target mode address configured, nothing is sent, but the mode is
                        // still stored below.
                        if (m_TargetModeAddress != null && !m_TargetModeAddress.Equals(""))
                        {
                            kmsg = new KnxMessage(m_TargetModeAddress, bValue, false, m_DelayAfterSend);
                            FireKnxMessage(kmsg);
                        }
                        break;
                }
                // Stored even when no telegram was sent, for example when the address is missing
                // or the mode did not match any case.
                m_TargetHVACMode = value;
            }
        }

        /// <summary> Gets or sets the target comfort setpoint.
        ///</summary>
        /// 
        /// <value> The target comfort setpoint in temperature units set in the
        /// management flow (m_Units). </value>
        public override double TargetComfortSetpoint
        {
            get
            {
                return m_TargetComfortSetpoint;
            }
            set
            {
                // The getter returns m_TargetComfortSetpoint, which SendComfortSetpoint updates
                // only in ABSOLUTE mode and only after a send; in RELATIVE mode val is treated as
                // a shift step.
                SendComfortSetpoint(value);
            }
        }

        /// <summary>Gets or sets the status heating enable.
        /// </summary>
        /// 
        /// <value>true if the device enables the heating mode, false otherwise.</value>
        public override bool HeatingEnable
        {
            get
            {
                return m_HeatingEnable;
            }
            set
            {
                // When no address is configured, the call is ignored entirely, including the
                // cached m_HeatingEnable.
                if (m_HeatingEnableAddress != null && !m_HeatingEnableAddress.Equals(""))
                {
                    m_HeatingEnable = value;
                    KnxMessage kmsg = new KnxMessage(m_HeatingEnableAddress, value, m_DelayAfterSend);
                    FireKnxMessage(kmsg);
                }
            }
        }

        /// <summary>Gets or sets the heating cooling mode.
        /// </summary>
        /// 
        /// <value>The heating or cooling mode.</value>
        public override HeatingCoolingMode HeatingCoolingMode
        {
            get
            {
                return m_HeatingCoolingMode;
            }
            set
            {
                // Only sends the enum's byte value; m_HeatingCoolingMode changes only when
                // KNXFieldBusMessage receives status or indication telegrams.
                if (m_HeatingCoolingModeAddress != null && !m_HeatingCoolingModeAddress.Equals(""))
                {
                    KnxMessage kmsg = new KnxMessage(m_HeatingCoolingModeAddress, (byte)value, true, m_DelayAfterSend);
                    FireKnxMessage(kmsg);
                }
            }
        }

        /// <summary>
        /// Exposes the list created by InitializeDevice; UpdateDevice locks on this instance, so
        /// replacing it through the setter changes which object is locked.
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }


        /// <summary>
        /// Handles an incoming telegram: the first address in the else-if chain that matches wins,
        /// and unmatched addresses or null payloads are ignored. An ArgumentException from decoding
        /// is caught and logged; any other exception reaches the caller.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }
            try
            {
                // The comparison is plain string equality in chain order, so if two configured
                // addresses are the same, only the earlier branch handles the telegram.
                if (knxMessage.GroupAddress == m_TemperatureAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        TemperatureUpdate = (float)(KnxConverters.EIS5ToValue(knxMessage.MessageObjects));
                        // Fires on every temperature telegram, even an unchanged one, and passes
                        // the message type so listeners can tell commands apart from other
                        // messages.
                        FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusModeAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Snapshot taken before decoding so that changes can be detected for the
                        // event and the journal below.
                        HVACMode oldStatusHVACMode = StatusHVACModeUpdate;

                        switch (StateIndication)
                        {
                            case StateIndication.BITMASK:
                                // The lowest set bit among 0x01 to 0x08 wins: 0x06 gives Standby
                                // because 0x02 is tested before 0x04. If none of these bits is
                                // set, the previous status is kept.
                                if ((knxMessage.MessageObjects[0] & 0x01) == 0x01)
                                {
                                    StatusHVACModeUpdate = HVACMode.Comfort;
                                }
                                else if ((knxMessage.MessageObjects[0] & 0x02) == 0x02)
                                {
                                    StatusHVACModeUpdate = HVACMode.Standby;
                                }
                                else if ((knxMessage.MessageObjects[0] & 0x04) == 0x04)
                                {
                                    StatusHVACModeUpdate = HVACMode.Economy;
                                }
                                else if ((knxMessage.MessageObjects[0] & 0x08) == 0x08)
                                {
                                    StatusHVACModeUpdate = HVACMode.BuildingProtection;
                                }
                                // In bitmask form the mode event fires only on a change, whereas
                                // the ENUM_255 branch below fires it every time.
                                if (oldStatusHVACMode != StatusHVACModeUpdate)
                                {
                                	FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);
                                }
                                // A journal entry is written only when the telegram is a Command
                                // and the mode really changed.
                                if (knxMessage.MessageType == FieldBusMessageType.Command && oldStatusHVACMode != StatusHVACModeUpdate)
                                {
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.None, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatModeChanged, Convert.ToString(StatusHVACModeUpdate), AlertState.Inactive));
                                }

                                // The same byte also carries heating or cooling: bit 0x20 set
                                // means Cooling, otherwise Heating, so 0x21 decodes as Comfort
                                // plus Cooling. The event that follows fires unconditionally.
                                HeatingCoolingMode oldHeatingCoolingMode = HeatingCoolingModeUpdate;
                                HeatingCoolingModeUpdate = ((knxMessage.MessageObjects[0] & 0x20) == 0x20) ? HeatingCoolingMode.Cooling : HeatingCoolingMode.Heating;
                                FirePropertyChangedEvent("HeatingCoolingMode", m_HeatingCoolingMode, knxMessage.MessageType);
                                if (knxMessage.MessageType == FieldBusMessageType.Command && oldHeatingCoolingMode != HeatingCoolingModeUpdate)
                                {
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.None, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatModeChanged, Convert.ToString(HeatingCoolingModeUpdate), AlertState.Inactive));
                                }
                                break;
                            case StateIndication.ENUM_255:
                                // The raw first byte is cast to HVACMode; only the four listed
                                // modes are accepted, and any other value is logged at debug level
                                // and leaves the status as it was.
                                switch ((HVACMode)knxMessage.MessageObjects[0])
                                {
                                    case HVACMode.Comfort:
                                    case HVACMode.BuildingProtection:
                                    case HVACMode.Economy:
                                    case HVACMode.Standby:
                                        StatusHVACModeUpdate = (HVACMode)knxMessage.MessageObjects[0];
                                        break;
                                    default:
                                        if (logger.IsDebugEnabled)
                                        {
                                            logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                                        }
                                        break;
                                }
                                // Fires for every status telegram in this format, including
                                // rejected values.
                                FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);

                                if (knxMessage.MessageType == FieldBusMessageType.Command && oldStatusHVACMode != StatusHVACModeUpdate)
                                {
                                	
                                    FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.None, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatModeChanged, Convert.ToString(StatusHVACModeUpdate), AlertState.Inactive));
                                }
                                break;
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_CurrentSetpointShiftingAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Stored silently with no event; the next RELATIVE setpoint request adds
                        // its step to this value.
                        m_SetpointShifting = KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 1);
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingEnableIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the first payload byte is read.
                        HeatingEnableIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("HeatingEnableIndication", m_HeatingEnableIndication, knxMessage.MessageType);
                    }
                }
                else if ((knxMessage.GroupAddress == m_StatusHeatingSetpointAddress) || (knxMessage.GroupAddress == m_StatusCoolingSetpointAddress))
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Two separate ifs rather than else-if: if the heating and cooling status
                        // addresses are the same, one telegram updates both setpoints.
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
                }
                else if (knxMessage.GroupAddress == m_HeatingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Updates the heating flag only; unlike most branches, no property-changed
                        // event is raised here or for cooling.
                        HeatingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if (knxMessage.GroupAddress == m_CoolingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        CoolingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if ((knxMessage.GroupAddress == m_BuildingProtectionModeAddress) ||
                    (knxMessage.GroupAddress == m_ComfortModeAddress) ||
                    (knxMessage.GroupAddress == m_EconomyModeAddress) ||
                    (knxMessage.GroupAddress == m_StandByModeAddress))
                {
                    // Telegrams on the four per-mode addresses are accepted and change no state.
                    if (knxMessage.MessageObjects != null)
                    {
                        
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingCoolingModeIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        HeatingCoolingMode oldHeatingCoolingMode = HeatingCoolingModeUpdate;
                        // The byte is cast straight to HeatingCoolingMode; values other than
                        // Cooling or Heating are logged and leave the mode unchanged.
                        switch ((HeatingCoolingMode)knxMessage.MessageObjects[0])
                        {
                            case HeatingCoolingMode.Cooling:
                            case HeatingCoolingMode.Heating:
                                HeatingCoolingModeUpdate = (HeatingCoolingMode)knxMessage.MessageObjects[0];
                                break;
                            default:
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage HeatingCoolingModeIndication value " + knxMessage.MessageObjects[0]);
                                }
                                break;
                        }
                        // Fires even when the value was rejected or did not change; the journal
                        // entry below still requires a Command and an actual change.
                        FirePropertyChangedEvent("HeatingCoolingMode", m_HeatingCoolingMode, knxMessage.MessageType);
                        if (knxMessage.MessageType == FieldBusMessageType.Command && oldHeatingCoolingMode != HeatingCoolingModeUpdate)
                        {
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now , JournalCategory.None, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatModeChanged, Convert.ToString(HeatingCoolingModeUpdate), AlertState.Inactive));
                        }
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // Failures are recorded only when info logging is enabled; the payload is shown in
                // BitConverter's dash-separated hex form, such as "0C-1A".
                if (logger.IsInfoEnabled)
                {
                    string payloadMsg = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        payloadMsg = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + payloadMsg + ae.Message, ae);
                }
            }

        }

        
        #region configuration properties

		/// <summary>Gets or sets the target HVAC mode address.
		/// </summary>
		/// 
		/// <value> The target HVAC mode adress. </value>
		[DeviceConfigurationAttribute("TargetHVACModeAddress", AttributeTypeEnum.KnxAddress)]
		public string TargetHVACModeAddress
		{
			// Read only by TargetHVACMode when the encoding is ENUM_255.
			get
			{
				return m_TargetModeAddress;
			}
			set
			{
				m_TargetModeAddress = value;
			}
		}

		/// <summary>Gets or sets the status HVAC mode address.
		/// </summary>
		/// 
		/// <value> The status HVAC mode address. </value>
		[DeviceConfigurationAttribute("StatusHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusHVACModeAddress
		{
			// Like every address that KNXFieldBusMessage matches, this one carries
			// RegisterPropertyAttribute; the write-only addresses in this class do not.
			get
			{
				return m_StatusModeAddress;
			}
			set
			{
				m_StatusModeAddress= value;
			}
		}

		/// <summary>Gets or sets the target comfort setpoint address.
		/// </summary>
		/// 
		/// <value> The target comfort setpoint address. </value>
		[DeviceConfigurationAttribute("TargetComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
		public string TargetComfortSetpointAddress
		{
			get
			{
				return m_TargetComfortSetpointAddress;
			}
			set
			{
				m_TargetComfortSetpointAddress = value;
			}
		}

		/// <summary>Gets or sets the status setpoint address.
		/// </summary>
		/// 
		/// <value> The status heating setpoint address. </value>
		[DeviceConfigurationAttribute("StatusSetpointAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusSetpointAddress
		{
			// Stored under the configuration key StatusSetpointAddress, but it backs the heating
			// setpoint status field.
			get
			{
				return m_StatusHeatingSetpointAddress;
			}
			set
			{
                m_StatusHeatingSetpointAddress = value;
			}
		}

		/// <summary>Gets or sets the measured temperature address.
		/// </summary>
		/// 
		/// <value> The measured temperature address. </value>
		[DeviceConfigurationAttribute("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string TemperatureAddress
		{
			get
			{
				return m_TemperatureAddress;
			}
			set
			{
				m_TemperatureAddress = value;
			}
		}

		/// <summary>Gets or sets the heating enable address.
		/// </summary>
		/// 
		/// <value> The heating enable address. </value>
		[DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
		public string HeatingEnableAddress
		{
			// Stored under the generic configuration key TargetAddress and used by the
			// HeatingEnable setter.
			get
			{
				return m_HeatingEnableAddress;
			}
			set
			{
				m_HeatingEnableAddress = value;
			}
		}

		/// <summary>Gets or sets the heating enable indication address.
		/// </summary>
		/// 
		/// <value> The heating enable indication address. </value>
		[DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatingEnableIndicationAddress
		{
			// Stored under the generic configuration key StatusAddress and matched on receive.
			get
			{
				return m_HeatingEnableIndicationAddress;
			}
			set
			{
				m_HeatingEnableIndicationAddress = value;
			}
		}

		/// <summary>Gets or sets the target heating cooling mode address.
		/// </summary>
		/// 
		/// <value> The target heating cooling mode address. </value>
		[DeviceConfigurationAttribute("HeatingCoolingModeAddress", AttributeTypeEnum.KnxAddress)]
		public string HeatingCoolingModeAddress
		{
			get
			{
				return m_HeatingCoolingModeAddress;
			}
			set
			{
				m_HeatingCoolingModeAddress = value;
			}
		}

		/// <summary>Gets or sets the status heating cooling address.
		/// </summary>
		/// 
		/// <value> The status heating cooling address. </value>
		[DeviceConfigurationAttribute("HeatingCoolingModeIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatingCoolingModeIndicationAddress
		{
			get
			{
				return m_HeatingCoolingModeIndicationAddress;
			}
			set
			{
				m_HeatingCoolingModeIndicationAddress = value;
			}
		}

		/// <summary>Gets or sets the status cooling comfort setpoint address.
		/// </summary>
		/// 
		/// <value> The status cooling comfort setpoint address. </value>
		[DeviceConfigurationAttribute("StatusCoolingComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusCoolingComfortSetpointAddress
		{
			get
			{
				return m_StatusCoolingSetpointAddress;
			}
			set
			{
				m_StatusCoolingSetpointAddress = value;
			}
		}

		/// <summary>Delay after the message sent
		/// </summary>
		/// 
		/// <value> The Delay after the message is sent in milliseconds</value>
		[DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
		public int DelayAfterSend
		{
			// Copied into each new KnxMessage; changing it affects only messages built afterwards.
			get
			{
				return m_DelayAfterSend;
			}
			set
			{
				m_DelayAfterSend = value;
			}
		}

        /// <summary>
        /// Flag to indicate if the device would like to be removed from any group aggregation that occur.
        /// </summary>
        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            // Only stores the flag in the base-class field; nothing in this class reads it.
            get
            {
                return m_GroupAggregationExclusion;
            }
            set
            {
                m_GroupAggregationExclusion = value;
            }
        }

		/// <summary>Gets or sets the comfort mode address.
		/// </summary>
		/// 
		/// <value> The comfort mode address. </value>
		[DeviceConfigurationAttribute("ComfortModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string ComfortModeAddress
		{
			get
			{
				return m_ComfortModeAddress;
			}
			set
			{
				m_ComfortModeAddress = value;
			}
		}

		/// <summary>Gets or sets the stanby mode address.
		/// </summary>
		/// 
		/// <value> The stanby mode address. </value>
		[DeviceConfigurationAttribute("StandByModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StandByModeAddress
		{
			get
			{
				return m_StandByModeAddress;
			}
			set
			{
				m_StandByModeAddress = value;
			}
		}

		/// <summary>Gets or sets the economy mode address.
		/// </summary>
		/// 
		/// <value> The economy mode address. </value>
		[DeviceConfigurationAttribute("EconomyModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string EconomyModeAddress
		{
			get
			{
				return m_EconomyModeAddress;
			}
			set
			{
				m_EconomyModeAddress = value;
			}
		}

		/// <summary>Gets or sets the building protection mode address.
		/// </summary>
		/// 
		/// <value> The building protection mode address. </value>
		[DeviceConfigurationAttribute("BuildingProtectionModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string BuildingProtectionModeAddress
		{
			get
			{
				return m_BuildingProtectionModeAddress;
			}
			set
			{
				m_BuildingProtectionModeAddress = value;
			}
		}

		/// <summary>Gets or sets the heating indication address.
		/// </summary>
		/// 
		/// <value> The heating indication address. </value>
		[DeviceConfigurationAttribute("HeatingIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatingIndicationAddress
		{
			get
			{
				return m_HeatingIndicationAddress;
			}
			set
			{
				m_HeatingIndicationAddress = value;
			}
		}

		/// <summary>Gets or sets the cooling indication address.
		/// </summary>
		/// 
		/// <value> The cooling indication address. </value>
		[DeviceConfigurationAttribute("CoolingIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string CoolingIndicationAddress
		{
			get
			{
				return m_CoolingIndicationAddress;
			}
			set
			{
				m_CoolingIndicationAddress = value;
			}
		}

		/// <summary>Gets or sets the current setpoint shifting address.
		/// </summary>
		/// 
		/// <value> The current setpoint shifting address. </value>
		[DeviceConfigurationAttribute("CurrentSetpointShiftingAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string CurrentSetpointShiftingAddress
		{
			get
			{
				return m_CurrentSetpointShiftingAddress;
			}
			set
			{
				m_CurrentSetpointShiftingAddress = value;
			}
		}

		/// <summary>Gets or sets the preset setpoint shifting adress.
		/// </summary>
		/// 
		/// <value> The preset setpoint shifting address. </value>
		[DeviceConfigurationAttribute("PresetSetpointShiftingAddress", AttributeTypeEnum.KnxAddress)]
		public string PresetSetpointShiftingAdress
		{
			// Used only by SendComfortSetpoint in RELATIVE mode; the property name is spelled
			// differently from its backing field.
			get
			{
				return m_PresetSetpointShiftingAddress;
			}
			set
			{
				m_PresetSetpointShiftingAddress = value;
			}
		}
        #endregion// configuration properties

        #region Constructors

        /// <summary> Constructor.
        /// </summary>
        /// <param name="deviceID">the device ID</param>
        /// <param name="friendlyName">A friendly name</param>
        /// <param name="configuration">
        ///     A configuration containing the necessary settings 
        ///     for the thermostat to be created succesfully.
        /// </param>
        public KnxMixedThermostat(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Starts the status at Standby before any telegram arrives; InitializeDevice must run
            // before ReadConfiguration so the address list exists.
            m_StatusHVACMode = HVACMode.Standby;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        
        /// <summary> Constructor.
        /// </summary>
        /// <param name="deviceID">the device ID</param>
        /// <param name="urn">the device URN</param>
        /// <param name="friendlyName">A friendly name</param>
        /// <param name="configuration">
        ///     A configuration containing the necessary settings 
        ///     for the thermostat to be created succesfully.
        /// </param>
        public KnxMixedThermostat(int deviceID,string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            // Same order as the other constructor: initial status, then the list, then
            // configuration.
            m_StatusHVACMode = HVACMode.Standby;
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion Constructors

        /// <summary>
        /// Runs ConfigureDevice only; UpdateDevice also calls ReadMetadataValues after it.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            // Only stores and returns the configured value; nothing in this class reads it.
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The list is emptied under its own lock before the new configuration is read.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);
        }

        #endregion

        #region private methods
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before KnxConfigurationReader fills the address and
            // configuration properties from the same document.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }


        private void SendComfortSetpoint(double val)
        {
            // Only the ABSOLUTE and RELATIVE modes send anything; any other mode ignores the
            // request.
            switch (m_SetPointMode)
            {
                case SetPointMode.ABSOLUTE:
                    // With no target setpoint address configured, nothing is sent and the cached
                    // setpoint stays as it was.
                    if (m_TargetComfortSetpointAddress != null && !m_TargetComfortSetpointAddress.Equals(""))
                    {
                        // Clamped to the unit's range before encoding; in Celsius, 42.5 is sent
                        // and cached as 40.
                        if (Units == TemperatureUnits.Celsius)
                        {
                            if (val > MAX_SETPOINT_IN_CELSIUS)
                                val = MAX_SETPOINT_IN_CELSIUS;
                            else if (val < MIN_SETPOINT_IN_CELSIUS)
                                val = MIN_SETPOINT_IN_CELSIUS;
						}
						else
						{
							if (val > MAX_SETPOINT_IN_FAHRENHEIT)
								val = MAX_SETPOINT_IN_FAHRENHEIT;
							else if (val < MIN_SETPOINT_IN_FAHRENHEIT)
								val = MIN_SETPOINT_IN_FAHRENHEIT;
						}
                        KnxMessage kmsg = null;

                        kmsg = new KnxMessage(m_TargetComfortSetpointAddress, KnxConverters.ValueToEIS5(val), m_DelayAfterSend);
                        
                        FireKnxMessage(kmsg);
                        // The cache is updated after the message has been fired, and it holds the
                        // clamped value.
                        m_TargetComfortSetpoint = val;
                    }
                    break;

                case SetPointMode.RELATIVE:
                    // Here val is a step to add to the current shift, not an absolute temperature;
                    // nothing is sent without a preset shift address.
                    if (m_PresetSetpointShiftingAddress != null && !m_PresetSetpointShiftingAddress.Equals(""))
                    {
                        int SetpointRange;
                        // The limit is counted in shift steps, twice the number in the range name:
                        // Range05 gives 1, Range3 gives 6 and Range10 gives 20. Any other value
                        // falls back to 1.
                        switch (ShiftingRange)
                        {
                            case ShiftingRange.Range05:
                                SetpointRange = 1;
                                break;
                            case ShiftingRange.Range1:
                                SetpointRange = 2;
                                break;
                            case ShiftingRange.Range2:
                                SetpointRange = 4;
                                break;
                            case ShiftingRange.Range3:
                                SetpointRange = 6;
                                break;
                            case ShiftingRange.Range4:
                                SetpointRange = 8;
                                break;
                            case ShiftingRange.Range5:
                                SetpointRange = 10;
                                break;
                            case ShiftingRange.Range6:
                                SetpointRange = 12;
                                break;
                            case ShiftingRange.Range7:
                                SetpointRange = 14;
                                break;
                            case ShiftingRange.Range8:
                                SetpointRange = 16;
                                break;
                            case ShiftingRange.Range9:
                                SetpointRange = 18;
                                break;
                            case ShiftingRange.Range10:
                                SetpointRange = 20;
                                break;
                            default:
                                SetpointRange = 1;
                                break;
                        }

                        // The cast truncates toward zero, so 1.7 adds 1 and -0.5 adds nothing. For
                        // example, a shift of 3 under Range2 (limit 4) plus a step of 2 gives 5,
                        // which is clamped to 4.
                        m_SetpointShifting += (int)val;
                        if (m_SetpointShifting > SetpointRange)
                            m_SetpointShifting = SetpointRange;
                        else if (m_SetpointShifting < -SetpointRange)
                            m_SetpointShifting = -SetpointRange;

                        KnxMessage kmsg = null;

                        // The clamped shift is encoded as a one-byte signed value;
                        // m_TargetComfortSetpoint is not updated on this path.
                        kmsg = new KnxMessage(m_PresetSetpointShiftingAddress, KnxConverters.ConvertSignedValueToByte(m_SetpointShifting, 1), m_DelayAfterSend);

                        FireKnxMessage(kmsg);
                    }
                    break;
				default:
					break;
            }
        }


        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Checks for a subscriber so that a thermostat with no driver attached does not throw
            // when sending.
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Called by both constructors before configuration is read, so the list is never null
        /// afterwards.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion
    }
}
