/*
 * Sends mode and comfort-setpoint orders to one heating thermostat, and turns the telegrams on its
 * three status addresses into the reported temperature, mode and setpoint. Orders leave through
 * FireKnxMessage and the KnxMessage event. The target fields record what was sent, not what the
 * device confirmed, and the status fields change only in KNXFieldBusMessage. Configuration is read
 * at construction and again by UpdateDevice, which also rereads the temperature unit that decides
 * the setpoint limits.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Heating thermostat on the bus (the device the Map-X Thermostat converter names): the mode and
    /// comfort setpoint are sent and read back, and the room temperature read, on the addresses and
    /// in the formats of the KNX heating/cooling thermostat (mode 1 byte, setpoint and temperature
    /// EIS5).
    /// </summary>
    public class KnxThermostat : AThermostat, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        /// <summary>
        /// The Fahrenheit limits are the Celsius ones converted: 7 × 1.8 + 32 = 44.6 and 40 × 1.8 +
        /// 32 = 104.
        /// </summary>
        private const double MAX_SETPOINT_IN_CELSIUS = 40.0;
        private const double MIN_SETPOINT_IN_CELSIUS = 7.0;
        private const double MAX_SETPOINT_IN_FAHRENHEIT = 104.0;
        private const double MIN_SETPOINT_IN_FAHRENHEIT = 44.6;

        public event KnxMessageEventHandler KnxMessage;

        private List<string> m_ListOfAddressToRegister;
        private DeviceReadingIndication m_DeviceReadingIndication;
        protected string m_TargetModeAddress;
        protected string m_StatusModeAddress;
        protected string m_TemperatureAddress;
        protected string m_TargetComfortSetpointAddress;
        protected string m_StatusSetpointAddress;
        /// <summary>
        /// Carried unchanged in every outgoing order.
        /// </summary>
        protected int m_DelayAfterSend;

        public KnxThermostat(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // BuildingProtection is the reported mode until the first accepted status telegram
            // replaces it.
            m_StatusHVACMode = HVACMode.BuildingProtection;
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        public KnxThermostat(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_StatusHVACMode = HVACMode.BuildingProtection;
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        #region Orders

        public override HVACMode TargetHVACMode
        {
            get { return m_TargetHVACMode; }
            set
            {
                // With no mode address nothing is sent and m_TargetHVACMode keeps its old value,
                // so the getter never shows a mode order that was not sent.
                if (!string.IsNullOrEmpty(m_TargetModeAddress))
                {
                    // The mode goes out as a single byte holding the enum's numeric value.
                    FireKnxMessage(new KnxMessage(m_TargetModeAddress, Convert.ToByte(value), false, m_DelayAfterSend));
                    m_TargetHVACMode = value;
                }
            }
        }

        /// <summary>
        /// The setpoint is held within 7..40 °C (44.6..104 °F) before it is sent.
        /// </summary>
        public override double TargetComfortSetpoint
        {
            get { return m_TargetComfortSetpoint; }
            set
            {
                // The limits are picked from Units at every set, so a unit change takes effect on
                // the next setpoint.
                double max = Units == TemperatureUnits.Celsius ? MAX_SETPOINT_IN_CELSIUS : MAX_SETPOINT_IN_FAHRENHEIT;
                double min = Units == TemperatureUnits.Celsius ? MIN_SETPOINT_IN_CELSIUS : MIN_SETPOINT_IN_FAHRENHEIT;
                // In Celsius, 45 becomes 40 and 3 becomes 7; in Fahrenheit, 40 becomes 44.6. NaN
                // passes through, as Math.Min and Math.Max return NaN for it.
                double setpoint = Math.Max(min, Math.Min(max, value));
                FireKnxMessage(new KnxMessage(m_TargetComfortSetpointAddress, KnxConverters.ValueToEIS5(setpoint), m_DelayAfterSend));
                // The clamped value, not the requested one, is what the getter returns afterwards.
                m_TargetComfortSetpoint = setpoint;
            }
        }

        #endregion

        #region IKnxDevice Members

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message, or one without objects, is dropped before any of the three addresses
            // is compared.
            if (knxMessage == null || knxMessage.MessageObjects == null)
                return;
            try
            {
                // The addresses are tried in order and the first match wins, so if two addresses
                // are configured alike, only the earlier branch handles the telegram.
                if (knxMessage.GroupAddress == m_TemperatureAddress)
                {
                    TemperatureUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                }
                else if (knxMessage.GroupAddress == m_StatusModeAddress)
                {
                    // The first object is cast straight to HVACMode; only Comfort, Economy,
                    // BuildingProtection and ShortStop are accepted.
                    HVACMode mode = (HVACMode)knxMessage.MessageObjects[0];
                    if (mode == HVACMode.Comfort || mode == HVACMode.Economy || mode == HVACMode.BuildingProtection || mode == HVACMode.ShortStop)
                    {
                        StatusHVACModeUpdate = mode;
                    }
                    // The event fires even when the mode was rejected, reporting the unchanged
                    // previous status. For example, a value outside the four accepted modes
                    // republishes the last accepted one.
                    FirePropertyChangedEvent("StatusHVACMode", m_StatusHVACMode, knxMessage.MessageType);
                }
                else if (knxMessage.GroupAddress == m_StatusSetpointAddress)
                {
                    // Setpoints read from the bus are not clamped to the setpoint limits; only
                    // outgoing orders are.
                    StatusSetpointUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("StatusHeatingSetpoint", m_StatusSetpoint, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from a conversion is logged at Info level and swallowed, so
                // the matched property keeps its value and no event fires.
                if (logger.IsInfoEnabled)
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + " " + ex.Message, ex);
            }
        }

        #endregion

        #region Configuration

        [DeviceConfigurationAttribute("TargetHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetHVACModeAddress
        {
            get { return m_TargetModeAddress; }
            set { m_TargetModeAddress = value; }
        }

        [DeviceConfigurationAttribute("StatusHVACModeAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusHVACModeAddress
        {
            get { return m_StatusModeAddress; }
            set { m_StatusModeAddress = value; }
        }

        [DeviceConfigurationAttribute("TargetComfortSetpointAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetComfortSetpointAddress
        {
            get { return m_TargetComfortSetpointAddress; }
            set { m_TargetComfortSetpointAddress = value; }
        }

        [DeviceConfigurationAttribute("StatusSetpointAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusSetpointAddress
        {
            get { return m_StatusSetpointAddress; }
            set { m_StatusSetpointAddress = value; }
        }

        [DeviceConfigurationAttribute("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string TemperatureAddress
        {
            get { return m_TemperatureAddress; }
            set { m_TemperatureAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The lock covers only code that locks this same list instance.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            // The unit is reread here, after the addresses; the constructors do not call
            // ReadTemperatureUnit themselves.
            ReadTemperatureUnit(config);
        }

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Without a subscriber the order is dropped, yet the setters above still record it as
            // the target.
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        #endregion
    }
}
