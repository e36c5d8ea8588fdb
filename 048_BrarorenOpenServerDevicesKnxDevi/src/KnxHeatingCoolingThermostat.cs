/*
 * Connects a heating/cooling thermostat to a KNX bus in both directions. Writes to the target
 * properties become KnxMessage objects raised through the KnxMessage event. Bus messages passed to
 * KNXFieldBusMessage are routed by group address into the inherited status values, followed by
 * property-changed events and, for changed command-type modes, journal entries. The constructors
 * create the address list and then configure the device from XML, which fills the attributed
 * address properties, so the list and the addresses must exist before any message traffic or
 * UpdateDevice call.
 */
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
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxHeatingCoolingThermostat : AHeatingCoolingThermostat, IKnxDevice
    {
        // Class attributes
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        /// <summary>
        /// Clamp limits for the comfort setpoint in SendComfortSetpoint; the Fahrenheit pair is the
        /// Celsius pair converted (7 × 1.8 + 32 = 44.6, 40 × 1.8 + 32 = 104).
        /// </summary>
        private const double MAX_SETPOINT_IN_CELSIUS = 40.0;
        private const double MIN_SETPOINT_IN_CELSIUS = 7.0;
        private const double MAX_SETPOINT_IN_FAHRENHEIT = 104.0;
        private const double MIN_SETPOINT_IN_FAHRENHEIT = 44.6;

        /// <summary>
        /// Backing delegate for the KnxMessage event; FireKnxMessage invokes it and does nothing
        /// when it is null.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;

        /// <summary>
        /// Created by InitializeDevice in both constructors and emptied under its own lock in
        /// UpdateDevice, so it must never be null once the object exists.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Outgoing target addresses; a null or empty target address makes the matching setter send
        /// nothing.
        /// </summary>
        protected String m_TargetModeAddress;
        /// <summary>
        /// Incoming status address; KNXFieldBusMessage compares each message's group address
        /// against this field and the other incoming addresses.
        /// </summary>
        protected String m_StatusModeAddress;
        protected string m_TemperatureAddress;
        protected string m_HeatingEnableAddress;
        protected string m_HeatingEnableIndicationAddress;
        protected string m_HeatingCoolingModeAddress;
        protected string m_HeatingCoolingModeIndicationAddress;

        protected string m_TargetComfortSetpointAddress;
        /// <summary>
        /// Filled through the StatusSetpointAddress property, so heating setpoint status arrives on
        /// the address configured under that key.
        /// </summary>
        protected string m_StatusHeatingSetpointAddress;
        protected string m_StatusCoolingSetpointAddress;

        /// <summary>
        /// Passed unchanged into every outgoing KnxMessage built by this class.
        /// </summary>
        protected int m_DelayAfterSend;


        private DeviceReadingIndication m_DeviceReadingIndication;


        /// <summary>
        /// Implementation of the IKnxDevice interface
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized accessors lock the instance, so concurrent subscriptions cannot lose a
            // delegate during the += or -= combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_KnxMessageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_KnxMessageHandler -= value; }
        }

        /// <summary>
        /// Implementation of the parent class's abstract property TargetHVACMode
        /// </summary>
        public override HVACMode TargetHVACMode
        {
            get
            {
                return m_TargetHVACMode;
            }
            set
            {
                // The enum value is converted to a byte before the address check, so the
                // conversion runs even when no message is sent.
                Byte mode = Convert.ToByte(value);
                // Without a configured address the assignment is ignored entirely, and the getter
                // keeps returning the previous mode.
                if ((m_TargetModeAddress != null) && (m_TargetModeAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetModeAddress, mode, false, m_DelayAfterSend);
                    // The message is raised before the local value changes, so subscribers run
                    // while the getter still returns the old mode.
                    FireKnxMessage(knxMessage);

                    // Set the TargetHVACMode
                    m_TargetHVACMode = value;
                }
            }
        }

        /// <summary>
        /// Implementation of the parent class's abstract property TargetComfortSetpoint
        /// </summary>
        public override double TargetComfortSetpoint
        {
            get
            {
                return m_TargetComfortSetpoint;
            }
            set
            {
                // Clamping and storing happen in SendComfortSetpoint; the getter returns the
                // clamped value, not necessarily the one assigned.
                SendComfortSetpoint(value);
            }
        }

        /// <summary>
        /// Implementation of the parent class's abstract property HeatingEnable
        /// </summary>
        public override bool HeatingEnable
        {
            get
            {
                return m_HeatingEnable;
            }
            set
            {
                // Unlike TargetHVACMode, the local value is stored before the message is raised,
                // and only when an address is configured.
                if ((m_HeatingEnableAddress != null) && (m_HeatingEnableAddress != ""))
                {
                    m_HeatingEnable = value;

                    KnxMessage knxMessage = new KnxMessage(m_HeatingEnableAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                }
            }
        }

        /// <summary>
        /// Implementation of the parent class's abstract property HeatingCoolingMode
        /// </summary>
        public override HeatingCoolingMode HeatingCoolingMode
        {
            get
            {
                return m_HeatingCoolingMode;
            }
            set
            {
                // This setter only sends; m_HeatingCoolingMode changes only when a value arrives
                // on the indication address in KNXFieldBusMessage.
                if ((m_HeatingCoolingModeAddress != null) && (m_HeatingCoolingModeAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_HeatingCoolingModeAddress, (byte)value, true, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                }
            }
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
        /// This method will update the peer KnxHeatingCoolingThermostat by taking into account 
        /// the type of message it receives
        /// </summary>
        /// <param name="knxMessage">The KnxMessage</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored silently, with no log entry.
            if (knxMessage == null)
            {
                // Message is null, exit!
                return;
            }

            // Only ArgumentException from the converters is caught and logged; any other exception
            // propagates to the caller.
            try
            {
                // Addresses are compared as strings in this else-if order, so if two properties
                // share one address only the first matching branch runs; unmatched addresses fall
                // through with no effect.
                if (knxMessage.GroupAddress == m_TemperatureAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The whole payload is decoded as an EIS5 value and cast to double before
                        // being stored through the base class's update property.
                        TemperatureUpdate = (double)KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        // The event carries the field value after the update, tagged with the
                        // incoming message type.
                        FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusModeAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The previous status is kept so a journal entry is written only when a
                        // command actually changes it.
                        HVACMode oldStatusHVACModeValue = StatusHVACModeUpdate;

                        // Only the first payload byte is used as the mode; any value outside the
                        // four accepted cases leaves the status unchanged.
                        switch ((HVACMode)knxMessage.MessageObjects[0])
                        {
                            case HVACMode.Comfort:
                            case HVACMode.Economy:
                            case HVACMode.BuildingProtection:
                            case HVACMode.ShortStop:
                                StatusHVACModeUpdate = (HVACMode)knxMessage.MessageObjects[0];
                                break;
                            default:
                                if (logger.IsDebugEnabled)
                                    logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value "
                                                          + knxMessage.MessageObjects[0]);
                                break;
                        }

                        // The event fires even for rejected values, announcing the unchanged
                        // status.
                        FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);
                        // Status-type messages and commands that repeat the current mode produce
                        // no journal entry.
                        if ((knxMessage.MessageType == FieldBusMessageType.Command) &&
                             (oldStatusHVACModeValue != StatusHVACModeUpdate))
                        {
                            // The journal text is the new mode's enum name, and the entry is
                            // attributed to this device through m_Urn.
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status,
                                                                               DateTime.Now,
                                                                               JournalCategory.HVAC,
                                                                               Severity.Informational,
                                                                               m_Urn,
                                                                               string.Empty,
                                                                               JournalTypeID.ThermostatHVACModeChanged,
                                                                               StatusHVACModeUpdate.ToString(),
                                                                               AlertState.Inactive));
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingEnableIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the first payload byte is decoded as an EIS1 boolean; any further
                        // bytes are ignored.
                        HeatingEnableIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("HeatingEnableIndication", m_HeatingEnableIndication, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusHeatingSetpointAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The heating and cooling setpoint branches decode the full payload as
                        // EIS5 in the same way as the temperature branch.
                        StatusHeatingSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);

                        FirePropertyChangedEvent("StatusHeatingSetpoint", m_StatusHeatingSetpoint, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusCoolingSetpointAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        StatusCoolingSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);

                        FirePropertyChangedEvent("StatusCoolingSetpoint", m_StatusCoolingSetpoint, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingCoolingModeIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Captured before the switch so the journal check below can compare old
                        // and new mode.
                        HeatingCoolingMode oldHeatingCoolingModeValue = HeatingCoolingModeUpdate;

                        // Only Automatic, Heating and Cooling are stored. Any other value is logged at
                        // debug level, and the unchanged mode is still announced.
                        switch ((HeatingCoolingMode)knxMessage.MessageObjects[0])
                        {
                            case HeatingCoolingMode.Automatic:
                            case HeatingCoolingMode.Heating:
                            case HeatingCoolingMode.Cooling:
                                HeatingCoolingModeUpdate = (HeatingCoolingMode)knxMessage.MessageObjects[0];

                                break;
                            default:
                                if (logger.IsDebugEnabled)
                                    logger.Debug(DateTime.Now
                                               + " KNXThermostat KNXFieldBusMessage HeatingCoolingModeIndication value "
                                               + knxMessage.MessageObjects[0]);
                                break;
                        }

                        FirePropertyChangedEvent("HeatingCoolingMode", m_HeatingCoolingMode, knxMessage.MessageType);
                        // Same rule as for the HVAC mode: only a command that changes the stored
                        // mode is journaled, under ThermostatModeChanged.
                        if ((knxMessage.MessageType == FieldBusMessageType.Command) &&
                             (oldHeatingCoolingModeValue != HeatingCoolingModeUpdate))
                        {
                            FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status,
                                                                               DateTime.Now,
                                                                               JournalCategory.HVAC,
                                                                               Severity.Informational,
                                                                               m_Urn,
                                                                               string.Empty,
                                                                               JournalTypeID.ThermostatModeChanged,
                                                                               HeatingCoolingModeUpdate.ToString(),
                                                                               AlertState.Inactive));
                        }
                    }
                }
            }
            catch (ArgumentException fe)
            {
                // The exception is swallowed in every case; it is only logged when the Info level
                // is enabled.
                if (logger.IsInfoEnabled)
                {
                    string message = string.Empty;

                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString renders the payload as hyphen-separated hex pairs,
                        // for example two bytes as "0C-1A".
                        message = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }


                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + message + fe.Message, fe);
                }
            }
        }


        /// <summary>
        /// Accessor/Mutator for TargetModeAddress.
        /// </summary>
        [DeviceConfigurationAttribute("TargetHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetHVACModeAddress
        {
            get
            {
                return m_TargetModeAddress;
            }
            set
            {
                // An empty string here disables the TargetHVACMode setter just as null does.
                m_TargetModeAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for StatusModeAddress.
        /// </summary>
        [DeviceConfigurationAttribute("StatusHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusHVACModeAddress
        {
            get
            {
                return m_StatusModeAddress;
            }
            set
            {
                m_StatusModeAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for TargetComfortSetpointAddress.
        /// </summary>
        [DeviceConfigurationAttribute("TargetComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetComfortSetpointAddress
        {
            get
            {
                return m_TargetComfortSetpointAddress;
            }
            set
            {
                // Used by SendComfortSetpoint as the destination of every comfort setpoint write.
                m_TargetComfortSetpointAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for StatusSetpointAddress.
        /// </summary>
        [DeviceConfigurationAttribute("StatusSetpointAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusSetpointAddress
        {
            get
            {
                return m_StatusHeatingSetpointAddress;
            }
            set
            {
                // The configuration key StatusSetpointAddress feeds the heating setpoint status
                // field; cooling setpoint status uses its own key below.
                m_StatusHeatingSetpointAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for TemperatureAddress
        /// </summary>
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
                // Incoming address for room temperature readings, decoded as EIS5 in
                // KNXFieldBusMessage.
                m_TemperatureAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for HeatingEnableAddress.
        /// </summary>
        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string HeatingEnableAddress
        {
            // The configuration key "TargetAddress" is stored as the address that heating-enable
            // commands are sent to.
            get
            {
                return m_HeatingEnableAddress;
            }
            set
            {
                m_HeatingEnableAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for HeatingEnableIndicationAddress
        /// </summary>
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatingEnableIndicationAddress
        {
            // The configuration key "StatusAddress" is stored as the address that heating-enable
            // indications are received on.
            get
            {
                return m_HeatingEnableIndicationAddress;
            }
            set
            {
                m_HeatingEnableIndicationAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for HeatingCoolingModeAddress
        /// </summary>
        [DeviceConfigurationAttribute("HeatingCoolingModeAddress", AttributeTypeEnum.KnxAddress)]
        public string HeatingCoolingModeAddress
        {
            get
            {
                return m_HeatingCoolingModeAddress;
            }
            set
            {
                // Send target for HeatingCoolingMode writes; the mode read back comes only from
                // the indication address below.
                m_HeatingCoolingModeAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for HeatingCoolingModeIndicationAddress
        /// </summary>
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

        /// <summary>
        /// Accessor/Mutator for StatusCoolingComfortSetpointAddress
        /// </summary>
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
                // Matched in KNXFieldBusMessage to update the cooling setpoint status.
                m_StatusCoolingSetpointAddress = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for DelayAfterSend
        /// </summary>
        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get
            {
                return m_DelayAfterSend;
            }
            set
            {
                // Only affects messages built after the change; each outgoing message reads the
                // current value when it is constructed.
                m_DelayAfterSend = value;
            }
        }

        /// <summary>
        /// Stores into an inherited field; nothing in this class reads it.
        /// </summary>
        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get
            {
                return m_GroupAggregationExclusion;
            }
            set
            {
                m_GroupAggregationExclusion = value;
            }
        }


        /// <summary>
        /// The constructor
        /// Each property has a default value.
        /// The default values are located in the device's .xml file
        /// </summary>
        public KnxHeatingCoolingThermostat(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The status mode starts as BuildingProtection until the bus reports otherwise.
            m_StatusHVACMode = HVACMode.BuildingProtection;
            // The address list is created before configuration is read, so the list exists before
            // any configuration or UpdateDevice call runs.
            InitializeDevice();
            // ReadConfiguration is an override called from the constructor, after the base
            // constructor has already run.
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Constructor that takes a URN
        /// </summary>
        public KnxHeatingCoolingThermostat(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            // Same initialization order as the other constructor; only the base call differs by
            // taking the URN.
            m_StatusHVACMode = HVACMode.BuildingProtection;
            InitializeDevice();
            ReadConfiguration(configuration);
        }


        /// <summary>
        /// Implementation of ADevice's abstract ReadConfiguration method.
        /// </summary>
        /// <param name="config">The configuration .xml file as an XmlDocument</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            // Delegates to ConfigureDevice, which UpdateDevice also uses, so the first load and
            // later reloads follow one path.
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
            // The lock is taken on the list object itself; the list must not be null here or
            // entering the lock throws.
            lock (ListOfAddressToRegister)
            {
                // Emptied so the reconfiguration below starts from an empty list rather than
                // adding to the old entries.
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            // Addresses are reassigned from the new document; a key missing from it may leave the
            // old address in place, depending on the reader.
            ConfigureDevice(config);
            // The temperature unit is reread from the same document only on update; the
            // constructor path does not call this here.
            ReadTemperatureUnit(config);
        }


        #region "Private Helper Methods"

        /// <summary>
        /// Helper method to create functional device from Config file.
        /// The device is configured to fire events.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before the KNX reader assigns the attributed properties.
            PopulateMetadatas(config);

            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Helper method to send the comfort setpoint on the bus
        /// </summary>
        /// <param name="setpoint">The new comfort setpoint</param>
        private void SendComfortSetpoint(double setpoint)
        {
            // Any unit other than Celsius is treated as Fahrenheit; for example 45 in Celsius
            // becomes 40, 3 becomes 7, and 50 in Fahrenheit is sent unchanged.
            if (Units == TemperatureUnits.Celsius)
            {
                if (setpoint > MAX_SETPOINT_IN_CELSIUS)
                {
                    setpoint = MAX_SETPOINT_IN_CELSIUS;
                }
                else if (setpoint < MIN_SETPOINT_IN_CELSIUS)
                {
                    setpoint = MIN_SETPOINT_IN_CELSIUS;
                }
            }
            else
            {
                if (setpoint > MAX_SETPOINT_IN_FAHRENHEIT)
                {
                    setpoint = MAX_SETPOINT_IN_FAHRENHEIT;
                }
                else if (setpoint < MIN_SETPOINT_IN_FAHRENHEIT)
                {
                    setpoint = MIN_SETPOINT_IN_FAHRENHEIT;
                }
            }

            KnxMessage knxMessage = null;
            // The clamped value is encoded as EIS5 bytes for the target comfort setpoint address.
            knxMessage = new KnxMessage(m_TargetComfortSetpointAddress, KnxConverters.ValueToEIS5(setpoint), m_DelayAfterSend);

            FireKnxMessage(knxMessage);
            // The clamped value is stored after the message is raised, so the getter reflects what
            // was sent, not what was requested.
            m_TargetComfortSetpoint = setpoint;
        }

        //Event handler

        /// <summary>
        /// Helper method to fire the OnKnxMessage event
        /// </summary>
        /// <param name="knxMessage">The KnxMessage to fire</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber the message is dropped without error, while callers still update
            // their local values.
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
            // Runs in both constructors before configuration; UpdateDevice relies on this list
            // being present.
            ListOfAddressToRegister = new List<string>();
        }

        #endregion
    }
}
