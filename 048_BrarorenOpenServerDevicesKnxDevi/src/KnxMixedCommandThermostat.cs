namespace Braroren.Open.Server.Devices.KnxDevices
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using System.Xml;

    using log4net;

    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Common.Converters.KnxConverters;
    using Braroren.Open.Server.Controllers.KnxTapkoDriver;

    /// <summary>
    /// Represent a KNX mixed command thermostat device.
    /// </summary>
    public class KnxMixedCommandThermostat : AbstractDevices.ADevices.AMixedCommandThermostat, IKnxDevice
    {
        /// <summary>
        /// Max setpoint (in celcius)
        /// </summary>
        private const double MAX_SETPOINT_IN_CELSIUS = 40;
        /// <summary>
        /// Min setpoint (in celcius)
        /// </summary>
        private const double MIN_SETPOINT_IN_CELSIUS = 7;
        /// <summary>
        /// Max setpoint (in fahrenheit)
        /// </summary>
        private const double MAX_SETPOINT_IN_FAHRENHEIT = 104;
        /// <summary>
        /// Min setpoint (in fahrenheit)
        /// </summary>
        private const double MIN_SETPOINT_IN_FAHRENHEIT = (7 * 1.8) + 32;

        /// <summary>
        /// Use to trace device informations with log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Event raised when we need to send a message thru KNXNet/IP or KNXNet/TP
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;

        /// <summary>
        /// List of address to register.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Knx target HVAC Mode address.
        /// </summary>
        protected string m_TargetModeAddress;

        /// <summary>
        /// Knx status HVAC Mode address.
        /// </summary>
        protected string m_StatusModeAddress;

        /// <summary>
        /// Knx temperature address.
        /// </summary>
        protected string m_TemperatureAddress;

        /// <summary>
        /// Enable heating address.
        /// </summary>
        protected string m_HeatingEnableAddress;

        /// <summary>
        /// Enable heating indication address.
        /// </summary>
        protected string m_HeatingEnableIndicationAddress;

        /// <summary>
        /// Heating mode address
        /// </summary>
        protected string m_HeatingCoolingModeAddress;

        /// <summary>
        /// Heating mode indication address.
        /// </summary>
        protected string m_HeatingCoolingModeIndicationAddress;

        /// <summary>
        /// Knx target comfort setpoint address.
        /// </summary>
        protected string m_TargetComfortSetpointAddress;

        /// <summary>
        /// Knx status heating setpoint address.
        /// </summary>
        protected string m_StatusHeatingSetpointAddress;

        /// <summary>
        /// Knx status cooling setpoint address.
        /// </summary>
        protected string m_StatusCoolingSetpointAddress;

        /// <summary>
        /// Knx comfort mode address.
        /// </summary>
        protected string m_ComfortModeAddress;

        /// <summary>
        /// Knx stand by mode address.
        /// </summary>
        protected string m_StandByModeAddress;

        /// <summary>
        /// Knx economy mode address.
        /// </summary>
        protected string m_EconomyModeAddress;

        /// <summary>
        /// Knx building protection mode address.
        /// </summary>
        protected string m_BuildingProtectionModeAddress;

        /// <summary>
        /// Knx heating indication address.
        /// </summary>
        protected string m_HeatingIndicationAddress;

        /// <summary>
        /// Knx cooling indication address.
        /// </summary>
        protected string m_CoolingIndicationAddress;

        /// <summary>
        /// Delay after sending the action
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Use at the time of device configuration
        /// for switch tread detect
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Event raised when we need to send a message thru KNXNet/IP or KNXNet/TP
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler during the delegate combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_KnxMessageHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_KnxMessageHandler -= value;
            }
        }

        /// <summary>
        /// Gets or sets the target HAVC mode
        /// </summary>
        public override HVACMode TargetHVACMode
        {
            get
            {
                return m_TargetHVACMode;
            }

            set
            {
                // The enum's numeric value goes on the bus as one byte. Convert.ToByte throws
                // OverflowException for an underlying value above 255.
                byte dataValue = Convert.ToByte(value);
                KnxMessage message = null;

                // The one-byte mode telegram goes to a single target address. The four-bit
                // variant, in the else branch, uses one address per mode instead.
                if (!m_FourBitsHVACMode)
                {
                    if ((m_TargetModeAddress != null) && (m_TargetModeAddress != ""))
                    {
                        message = new KnxMessage(m_TargetModeAddress, dataValue, false, m_DelayAfterSend);
                        FireKnxMessage(message);
                    }
                }
                else
                {
                    // In four-bit mode each of the four mode objects is its own on/off group. All
                    // four telegrams start at 0, and only the one for the requested mode is
                    // switched to 1 below, so the bus ends with exactly one mode object set.
                    KnxMessage messageBuildingProtection = new KnxMessage(m_BuildingProtectionModeAddress, 0x00, true, m_DelayAfterSend);
                    KnxMessage messageComfort = new KnxMessage(m_ComfortModeAddress, 0x00, true, m_DelayAfterSend);
                    KnxMessage messageEconomy = new KnxMessage(m_EconomyModeAddress, 0x00, true, m_DelayAfterSend);
                    KnxMessage messageStandBy = new KnxMessage(m_StandByModeAddress, 0x00, true, m_DelayAfterSend);

                    switch (value)
                    {
                        case HVACMode.BuildingProtection:
                            messageBuildingProtection = new KnxMessage(m_BuildingProtectionModeAddress, 0x01, true, m_DelayAfterSend);
                            break;
                        case HVACMode.Comfort:
                            messageComfort = new KnxMessage(m_ComfortModeAddress, 0x01, true, m_DelayAfterSend);
                            break;
                        case HVACMode.Economy:
                            messageEconomy = new KnxMessage(m_EconomyModeAddress, 0x01, true, m_DelayAfterSend);
                            break;
                        case HVACMode.Standby:
                            messageStandBy = new KnxMessage(m_StandByModeAddress, 0x01, true, m_DelayAfterSend);
                            break;
                    }

                    // All four telegrams are always sent, including the zeros, so the previously
                    // active mode object is cleared. If the value matches none of the four cases,
                    // all four go out as 0.
                    FireKnxMessage(messageComfort);
                    FireKnxMessage(messageEconomy);
                    FireKnxMessage(messageStandBy);
                    FireKnxMessage(messageBuildingProtection);
                }

                // The local target mode is stored even when no telegram was sent because the
                // target address is empty. It reflects the request, not confirmed bus state.
                m_TargetHVACMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the target comfort setpoint.
        /// </summary>
        public override double TargetComfortSetpoint
        {
            get
            {
                return m_TargetComfortSetpoint;
            }

            set
            {
                // Writes go through SendComfortSetpoint so the value is clamped to the unit's
                // limits before it reaches the bus or the stored target.
                SendComfortSetpoint(value);
            }
        }

        /// <summary>
        /// Gets or sets the enable heating.
        /// </summary>
        public override bool HeatingEnable
        {
            get
            {
                return m_HeatingEnable;
            }

            set
            {
                if ((m_HeatingEnableAddress != null) && (m_HeatingEnableAddress != ""))
                {
                    // The local value is stored only when a send address is configured. Without
                    // one, both the state and the bus stay unchanged.
                    m_HeatingEnable = value;
                    KnxMessage message = new KnxMessage(m_HeatingEnableAddress, value, m_DelayAfterSend);
                    FireKnxMessage(message);
                }
            }
        }

        /// <summary>
        /// Gets or sets the heating cooling mode.
        /// </summary>
        public override HeatingCoolingMode HeatingCoolingMode
        {
            get
            {
                return m_HeatingCoolingMode;
            }

            set
            {
                if ((m_HeatingCoolingModeAddress != null) && (m_HeatingCoolingModeAddress != ""))
                {
                    // The setter only sends the request and leaves the local heating/cooling value
                    // alone. The local value changes only when a status telegram is decoded.
                    KnxMessage message = new KnxMessage(m_HeatingCoolingModeAddress, (byte)value, true, m_DelayAfterSend);
                    FireKnxMessage(message);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of group address to registrer. Use to listen update.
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
        /// Receive a new message.
        /// </summary>
        /// <param name="knxMessage">Message received.</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored. Every branch below also skips a null payload, so an empty
            // telegram never changes state.
            if (knxMessage == null)
            {
                return;
            }

            // It's time to convert the knxMessage.MessageObject
            try
            {
                // Incoming addresses are matched in this order and the first match wins. If two
                // configured addresses are equal, only the earlier branch ever handles telegrams
                // for them.
                if (knxMessage.GroupAddress == m_TemperatureAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The payload is decoded as a two-byte EIS5 float and narrowed to float
                        // for the temperature update.
                        TemperatureUpdate = (float)KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusModeAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        var currentHVACMode = this.StatusHVACModeUpdate;
                        // Bits are tested from lowest to highest and the first set bit wins. For
                        // example, 0x03 gives Comfort, not StandBy. If none of the four low bits
                        // is set, the status mode keeps its previous value.
                        if ((knxMessage.MessageObjects[0] & 0x01) == 0x01)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Comfort;
                        }
                        else if ((knxMessage.MessageObjects[0] & 0x02) == 0x02)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Standby;
                        }
                        else if ((knxMessage.MessageObjects[0] & 0x04) == 0x04)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Economy;
                        }
                        else if ((knxMessage.MessageObjects[0] & 0x08) == 0x08)
                        {
                            this.StatusHVACModeUpdate = HVACMode.BuildingProtection;

                        }

                        // The mode change event fires only when the decoded mode differs from the
                        // one before the telegram, so repeated status telegrams stay silent.
                        if (currentHVACMode != this.StatusHVACModeUpdate)
                        {
                            FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);
                        }

                        // Only CLASSIC telegrams are journaled, so other message types update
                        // state without adding activity entries.
                        if ((knxMessage.MessageType == FieldBusMessageType.Command) && (currentHVACMode != this.StatusHVACModeUpdate))
                        {
                            this.FireAddJournalMessageRequested(new AbstractDevices.ADataContract.JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, this.StatusHVACModeUpdate.ToString(), AlertState.Inactive));
                        }

                        var currentHeatingCooling = this.HeatingCoolingModeUpdate;
                        // Bit 0x20 of the same status byte carries heating or cooling: set means
                        // Cooling, clear means Heating. It is decoded on every status telegram,
                        // whatever the mode bits say.
                        this.HeatingCoolingModeUpdate = ((knxMessage.MessageObjects[0] & 0x20) == 0x20) ? HeatingCoolingMode.Cooling : HeatingCoolingMode.Heating;
                        // Unlike the mode event above, this event fires on every status telegram
                        // even when the heating/cooling value has not changed. Only the journal
                        // entry below is gated on a change.
                        this.FirePropertyChangedEvent("HeatingCoolingMode", m_HeatingCoolingMode, knxMessage.MessageType);

                        if ((knxMessage.MessageType == FieldBusMessageType.Command) && (currentHeatingCooling != this.HeatingCoolingModeUpdate))
                        {
                            this.FireAddJournalMessageRequested(new AbstractDevices.ADataContract.JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatModeChanged, this.HeatingCoolingModeUpdate.ToString(), AlertState.Inactive));
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingEnableIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        HeatingEnableIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("HeatingEnableIndication", m_HeatingEnableIndication, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_StatusHeatingSetpointAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        StatusHeatingSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("StatusHeatingSetpoint", m_StatusHeatingSetpoint, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_HeatingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The heating and cooling indications update state without raising a
                        // property changed event here.
                        this.HeatingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if (knxMessage.GroupAddress == m_CoolingIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        this.CoolingIndicationUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if ((knxMessage.GroupAddress == m_BuildingProtectionModeAddress) ||
                         (knxMessage.GroupAddress == m_ComfortModeAddress) ||
                         (knxMessage.GroupAddress == m_EconomyModeAddress) ||
                         (knxMessage.GroupAddress == m_StandByModeAddress))
                {
                    // Only a telegram carrying 1 selects the mode of its address; the 0 sent to
                    // the modes switched off is ignored.
                    if (knxMessage.MessageObjects != null && KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]))
                    {
                        var currentHVACMode = this.StatusHVACModeUpdate;

                        if (knxMessage.GroupAddress == m_BuildingProtectionModeAddress)
                        {
                            this.StatusHVACModeUpdate = HVACMode.BuildingProtection;
                        }
                        else if (knxMessage.GroupAddress == m_ComfortModeAddress)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Comfort;
                        }
                        else if (knxMessage.GroupAddress == m_EconomyModeAddress)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Economy;
                        }
                        else if (knxMessage.GroupAddress == m_StandByModeAddress)
                        {
                            this.StatusHVACModeUpdate = HVACMode.Standby;
                        }
                        else if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                        }

                        // This event fires on every per-mode telegram carrying 1, even if the
                        // mode is unchanged. Only the journal entry below depends on an actual change.
                        FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);

                        if ((knxMessage.MessageType == FieldBusMessageType.Command) && (currentHVACMode != this.StatusHVACModeUpdate))
                        {
                            this.FireAddJournalMessageRequested(new AbstractDevices.ADataContract.JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, this.StatusHVACModeUpdate.ToString(), AlertState.Inactive));
                        }
                    }                    
                }
            }
            catch(ArgumentException e)
            {
                if(logger.IsInfoEnabled)
                {
                    string messageObjectString = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // The payload is logged as hex bytes separated by dashes, for example
                        // "0C-1A".
                        messageObjectString = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    // Only ArgumentException from the conversions is caught and logged. Any other
                    // exception propagates to the caller.
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageObjectString + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the target HVAC mode address.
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
                m_TargetModeAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the status HVAC mode address.
        /// </summary>
        [DeviceConfigurationAttribute("StatusHVACModeAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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
        /// Gets or sets the target comfort setpoint address.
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
                m_TargetComfortSetpointAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the status setpoint address.
        /// </summary>
        [DeviceConfigurationAttribute("StatusSetpointAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string StatusSetpointAddress
        {
            get
            {
                return m_StatusHeatingSetpointAddress;
            }

            set
            {
                m_StatusHeatingSetpointAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the temperature address.
        /// </summary>
        [DeviceConfigurationAttribute("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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

        /// <summary>
        /// Gets or sets the heating enable address.
        /// </summary>
        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string HeatingEnableAddress
        {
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
        /// Gets or sets the heating enable indication address.
        /// </summary>
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string HeatingEnableIndicationAddress
        {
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
        /// Gets or sets the heating cooling mode address.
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
                m_HeatingCoolingModeAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the heating cooling mode indication address.
        /// </summary>
        [DeviceConfigurationAttribute("HeatingCoolingModeIndicationAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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
        /// Gets or sets the cooling comfort setpoint address.
        /// </summary>
        [DeviceConfigurationAttribute("StatusCoolingComfortSetpointAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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

        /// <summary>
        /// Gets or sets the delay after send.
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
                m_DelayAfterSend = value;
            }
        }

        /// <summary>
        /// Gets or sets whether aggregation of group setting commands applies.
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
        /// Gets or sets the comfort mode address.
        /// </summary>
        [DeviceConfigurationAttribute("ComfortModeAddress", AttributeTypeEnum.KnxAddress)]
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

        /// <summary>
        /// Gets or sets the stand by mode address.
        /// </summary>
        [DeviceConfigurationAttribute("StandByModeAddress", AttributeTypeEnum.KnxAddress)]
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

        /// <summary>
        /// Gets or sets the economy mode address.
        /// </summary>
        [DeviceConfigurationAttribute("EconomyModeAddress", AttributeTypeEnum.KnxAddress)]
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

        /// <summary>
        /// Gets or sets the building protection mode address.
        /// </summary>
        [DeviceConfigurationAttribute("BuildingProtectionModeAddress", AttributeTypeEnum.KnxAddress)]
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

        /// <summary>
        /// Gets or sets the heating indication address.
        /// </summary>
        [DeviceConfigurationAttribute("HeatingIndicationAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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

        /// <summary>
        /// Gets or sets the cooling indication address.
        /// </summary>
        [DeviceConfigurationAttribute("CoolingIndicationAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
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

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxMixedCommandThermostat"/> class.
        /// </summary>
        /// <param name="deviceID">The device id.</param>
        /// <param name="friendlyName">The friendly name.</param>
        /// <param name="configuration">Device configuration section.</param>
        public KnxMixedCommandThermostat(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The status mode starts as StandBy until the first status telegram arrives.
            m_StatusHVACMode = HVACMode.Standby;
            // The address list is created before the configuration is read, so it already exists
            // while configuration runs.
            this.InitializeDevice();
            this.ReadConfiguration(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxMixedCommandThermostat"/> class.
        /// </summary>
        /// <param name="deviceID">The device id.</param>
        /// <param name="urn">Device URN.</param>
        /// <param name="friendlyName">The friendly name.</param>
        /// <param name="configuration">The configuration.</param>
        public KnxMixedCommandThermostat(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_StatusHVACMode = HVACMode.Standby;
            this.InitializeDevice();
            this.ReadConfiguration(configuration);
        }

        /// <summary>
        /// Read the configuration of the device
        /// </summary>
        /// <param name="config">Configuration section.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Gets or sets a value indicating how the reading of the source value of this device is.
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
        /// Updates the device from configuration
        /// </summary>
        /// <param name="friendlyName">Device friendlyname.</param>
        /// <param name="config">Configuration section.</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The registration list is emptied before reconfiguring, so addresses from the old
            // configuration are not kept alongside the new ones. It is locked because other
            // threads may read it.
            lock (this.ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            // The name is set before the configuration is applied, and metadata values are read
            // after it.
            this.FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);
        }

        /// <summary>
        /// Configure the device.
        /// </summary>
        /// <param name="config">Configuration section.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before the KNX-specific reader runs on the same configuration.
            this.PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Handle the sending of the comfort setpoint
        /// </summary>
        /// <param name="setpoint">Value to send.</param>
        private void SendComfortSetpoint(double setpoint)
        {
            // Any unit other than Celsius is clamped with the Fahrenheit limits. A value of 45 in
            // Celsius becomes 40, and 3 becomes 7.
            if (Units == TemperatureUnits.Celsius)
            {
                // Correct setpoint if out of limit  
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
                // Correct setpoint if out of limit  
                if (setpoint > MAX_SETPOINT_IN_FAHRENHEIT)
                {
                    setpoint = MAX_SETPOINT_IN_FAHRENHEIT;
                }
                else if (setpoint < MIN_SETPOINT_IN_FAHRENHEIT)
                {
                    setpoint = MIN_SETPOINT_IN_FAHRENHEIT;
                }
            }

            KnxMessage message = null;

            // The setpoint is encoded as a two-byte EIS5 float before sending.
            message = new KnxMessage(m_TargetComfortSetpointAddress, KnxConverters.ValueToEIS5(setpoint), m_DelayAfterSend);
            FireKnxMessage(message);

            // The stored target is the clamped value, so reading the property returns what was
            // actually sent, not what the caller asked for.
            m_TargetComfortSetpoint = setpoint;
        }

        /// <summary>
        /// Raise event when we need to send a message thru KNXNet/IP or KNXNet/TP
        /// </summary>
        /// <param name="knxMessage">The KNX message.</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber, the message is dropped silently and nothing reaches the bus.
            if (m_KnxMessageHandler != null)
            {
                m_KnxMessageHandler(knxMessage);
            }
        }

        /// <summary>
        /// Initialize the device.
        /// </summary>
        private void InitializeDevice()
        {
            // The list starts empty. UpdateDevice clears it again before each reconfiguration.
            ListOfAddressToRegister = new List<string>();
        }
    }
}
