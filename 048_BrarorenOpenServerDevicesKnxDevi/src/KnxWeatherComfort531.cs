/*
 * Bridges a weather comfort device model to a KNX bus in two directions. Outgoing orders are sent
 * by the Target setters, which wrap the value, a configured group address and the send delay in a
 * KnxMessage and raise the KnxMessage event. Incoming telegrams arrive through KNXFieldBusMessage,
 * which matches their group address against the configured status addresses, converts the first
 * payload byte with EIS1ToBoolean, updates the matching state and fires a property-changed event.
 * Both constructors create the address list and then read the XML configuration, and UpdateDevice
 * clears that list before reading a new configuration. Changes to the front statuses or the number
 * of fronts also recompute the derived sun-tracking flag.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using log4net;
using System.Xml;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// The state fields read and written here, such as m_STFront1 to m_STFront4, m_PresenceAbsence,
    /// m_HeatProtection, m_HeatRecovery, m_NumberOfFronts and m_SunTrackingActivated, are inherited
    /// from AWeatherComfort531; this class maps them to KNX group addresses.
    /// </summary>
    public class KnxWeatherComfort531 : AWeatherComfort531, IKnxDevice
    {
        #region Attributes
        /// <summary>
        /// Default display names for the four fronts, kept until configuration or a caller sets the
        /// FrontName properties; they are only stored here and in metadata, and never sent on the
        /// bus.
        /// </summary>
        private string m_FrontName1 = "CLFrontName1";
        private string m_FrontName2 = "CLFrontName2";
        private string m_FrontName3 = "CLFrontName3";
        private string m_FrontName4 = "CLFrontName4";

        /// <summary>
        /// Raised only through FireKnxMessage, once for each outgoing order; whatever subscribes is
        /// responsible for actually putting the telegram on the bus.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Created empty by InitializeDevice before any configuration is read; UpdateDevice locks
        /// on this same instance while clearing it.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Group addresses for outgoing sun-tracking orders, one per front; a null or empty address
        /// makes the matching Target setter do nothing.
        /// </summary>
        protected string m_SunTrackingFront1TargetAddress;
        protected string m_SunTrackingFront2TargetAddress;
        protected string m_SunTrackingFront3TargetAddress;
        protected string m_SunTrackingFront4TargetAddress;
        /// <summary>
        /// Group addresses whose incoming telegrams update STFront1 to STFront4 in
        /// KNXFieldBusMessage.
        /// </summary>
        protected string m_SunTrackingFront1StatusAddress;
        protected string m_SunTrackingFront2StatusAddress;
        protected string m_SunTrackingFront3StatusAddress;
        protected string m_SunTrackingFront4StatusAddress;

        /// <summary>
        /// The target address carries outgoing presence/absence orders; the status address carries
        /// the reported state back in.
        /// </summary>
        protected string m_PresenceAbsenceTargetAddress;
        protected string m_PresenceAbsenceStatusAddress;

        /// <summary>
        /// Heat protection and heat recovery have only status addresses, so this class reads them
        /// from the bus but never sends orders for them.
        /// </summary>
        protected string m_HeatProtectionStatusAddress;

        protected string m_HeatRecoveryStatusAddress;

        private DeviceReadingIndication m_DeviceReadingIndication;
        // overall delay for sending of commands 
        protected int m_DelayAfterSend = 0;

        /// <summary>
        /// The DeviceConfigurationAttribute on each property pairs it with a configuration key and
        /// a value type, and those keys match the property names.
        /// </summary>
        [DeviceConfigurationAttribute("NumberOfFronts", AttributeTypeEnum.Integer)]
        public int NumberOfFronts
        {
            get
            {
                return m_NumberOfFronts;
            }

            set
            {
                // UpdateFrontStates needs the previous count, so it must run before
                // m_NumberOfFronts is overwritten; after that the old value is lost.
                UpdateFrontStates(m_NumberOfFronts, value);
                m_NumberOfFronts = value;
                // The new count is announced as a Status change and written to metadata as a
                // string, for example 3 becomes "3".
                FirePropertyChangedEvent("NumberOfFronts", m_NumberOfFronts, FieldBusMessageType.Status);
                m_Properties.ModifyMetadataValue("NumberOfFronts", m_NumberOfFronts.ToString());
            }
        }

        /// <summary>
        /// Like the other three front names, the setter stores the value and mirrors it into
        /// metadata under the same key.
        /// </summary>
        [DeviceConfigurationAttribute("FrontName1", AttributeTypeEnum.String)]
        public string FrontName1
        {
            get
            {
                return m_FrontName1;
            }

            set
            {
                m_FrontName1 = value;
                m_Properties.ModifyMetadataValue("FrontName1", m_FrontName1);
            }
        }

        [DeviceConfigurationAttribute("FrontName2", AttributeTypeEnum.String)]
        public string FrontName2
        {
            get
            {
                return m_FrontName2;
            }

            set
            {
                m_FrontName2 = value;
                m_Properties.ModifyMetadataValue("FrontName2", m_FrontName2);
            }
        }

        [DeviceConfigurationAttribute("FrontName3", AttributeTypeEnum.String)]
        public string FrontName3
        {
            get
            {
                return m_FrontName3;
            }

            set
            {
                m_FrontName3 = value;
                m_Properties.ModifyMetadataValue("FrontName3", m_FrontName3);
            }
        }

        [DeviceConfigurationAttribute("FrontName4", AttributeTypeEnum.String)]
        public string FrontName4
        {
            get
            {
                return m_FrontName4;
            }

            set
            {
                m_FrontName4 = value;
                m_Properties.ModifyMetadataValue("FrontName4", m_FrontName4);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Presence/absence order
        /// </summary>
        public override bool PresenceAbsenceTarget
        {
            set
            {
                // Without a configured target address the order is dropped quietly: no message is
                // created and nothing is logged.
                if ((m_PresenceAbsenceTargetAddress != null) && (m_PresenceAbsenceTargetAddress != ""))
                {
                    // The boolean is sent as given, together with the shared send delay.
                    KnxMessage knxMessage = new KnxMessage(m_PresenceAbsenceTargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " WeatherComfort531 " + FriendlyName + " URN :  " + Urn + " WeatherComfort531 Order : " + value);
                }
            }

            // Reading returns the last reported presence state, set from the status address, and
            // not the last order written to the setter.
            get
            {
                return m_PresenceAbsence;
            }
        }

        /// <summary>
        ///  Front 1 status
        /// </summary>
        public override bool STFront1
        {
            get
            {
                return m_STFront1;
            }

            set
            {
                // Repeated telegrams carrying the same value are ignored, so the property value is
                // not rewritten and sun tracking is not recomputed.
                if (m_STFront1 != value)
                {
                    m_STFront1 = value;
                    m_Properties.ModifyPropertyValue("STFront1", m_STFront1);
                    // GetSunTrackingState comes from the base class; sun tracking counts as active
                    // when its result contains "T". Because both sides are booleans that differ at
                    // this point, negating the flag is the same as assigning the new result. For
                    // example, if the flag is false and the front turning on makes the result
                    // contain "T", the flag becomes true and "SunTracking" is fired.
                    if(m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                    {
                        m_SunTrackingActivated = !m_SunTrackingActivated;
                        FirePropertyChangedEvent("SunTracking", m_SunTrackingActivated, FieldBusMessageType.Status);
                    }                   
                }
            }
        }

        /// <summary>
        /// Front 2 status
        /// </summary>
        public override bool STFront2
        {
            get
            {
                return m_STFront2;
            }

            set
            {
                if (m_STFront2 != value)
                {
                    m_STFront2 = value;
                    m_Properties.ModifyPropertyValue("STFront2", m_STFront2);
                    // Same front-status handling as STFront1, applied to front 2.
                    if (m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                    {
                        m_SunTrackingActivated = !m_SunTrackingActivated;
                        FirePropertyChangedEvent("SunTracking", m_SunTrackingActivated, FieldBusMessageType.Status);
                    }
                }
            }
        }

        /// <summary>
        /// Front 3 status
        /// </summary>
        public override bool STFront3
        {
            get
            {
                return m_STFront3;
            }

            set
            {
                if (m_STFront3 != value)
                {
                    m_STFront3 = value;
                    m_Properties.ModifyPropertyValue("STFront3", m_STFront3);
                    // Same front-status handling as STFront1, applied to front 3.
                    if (m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                    {
                        m_SunTrackingActivated = !m_SunTrackingActivated;
                        FirePropertyChangedEvent("SunTracking", m_SunTrackingActivated, FieldBusMessageType.Status);
                    }
                }
            }
        }

        /// <summary>
        /// Front 4 status
        /// </summary>
        public override bool STFront4
        {
            get
            {
                return m_STFront4;
            }

            set
            {
                if (m_STFront4 != value)
                {
                    m_STFront4 = value;
                    m_Properties.ModifyPropertyValue("STFront4", m_STFront4);
                    // Same front-status handling as STFront1, applied to front 4.
                    if (m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                    {
                        m_SunTrackingActivated = !m_SunTrackingActivated;
                        FirePropertyChangedEvent("SunTracking", m_SunTrackingActivated, FieldBusMessageType.Status);
                    }   
                }
            }
        }

        /// <summary>
        /// Cut off Sun Tracking Front1Target
        /// </summary>
        public override bool STFront1Target
        {
            // Sends the sun-tracking order for front 1 when its target address is configured; with
            // no address the write has no effect.
            set
            {
                if ((m_SunTrackingFront1TargetAddress != null) && (m_SunTrackingFront1TargetAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_SunTrackingFront1TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " WeatherComfort531 " + FriendlyName + " URN :  " + Urn + " SunTrackingFront1 Order : " + !value);
                }
            }

            // Reading the target returns the reported status of front 1, which only changes when a
            // status telegram arrives.
            get
            {
                return m_STFront1;
            }
        }

        /// <summary>
        /// Front 2 counterpart of STFront1Target: it sends on the front 2 target address and reads
        /// back the front 2 status.
        /// </summary>
        public override bool STFront2Target
        {
            set
            {
                if ((m_SunTrackingFront2TargetAddress != null) && (m_SunTrackingFront2TargetAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_SunTrackingFront2TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " WeatherComfort531 " + FriendlyName + " URN :  " + Urn + " SunTrackingFront2 Order : " + !value);
                }
            }

            get
            {
                return m_STFront2;
            }
        }

        /// <summary>
        /// Front 3 counterpart of STFront1Target: it sends on the front 3 target address and reads
        /// back the front 3 status.
        /// </summary>
        public override bool STFront3Target
        {
            set
            {
                if ((m_SunTrackingFront3TargetAddress != null) && (m_SunTrackingFront3TargetAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_SunTrackingFront3TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " WeatherComfort531 " + FriendlyName + " URN :  " + Urn + " SunTrackingFront3 Order : " + !value);
                }
            }

            get
            {
                return m_STFront3;
            }

        }

        /// <summary>
        /// Front 4 counterpart of STFront1Target: it sends on the front 4 target address and reads
        /// back the front 4 status.
        /// </summary>
        public override bool STFront4Target
        {
            set
            {
                if ((m_SunTrackingFront4TargetAddress != null) && (m_SunTrackingFront4TargetAddress != ""))
                {
                    KnxMessage knxMessage = new KnxMessage(m_SunTrackingFront4TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " WeatherComfort531 " + FriendlyName + " URN :  " + Urn + " SunTrackingFront4 Order : " + !value);
                }
            }

            get
            {
                return m_STFront4;
            }
        }

        /// <summary>
        /// UpdateDevice locks on the instance that this property returns, so it must be non-null
        /// before UpdateDevice is called.
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #endregion

        /// <summary>
        /// InitializeDevice runs before ReadConfiguration so the address list exists before
        /// configuration is read and before any later UpdateDevice.
        /// </summary>
        public KnxWeatherComfort531(int deviceId, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceId, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Same set-up order as the constructor that takes a URN, but using the base constructor
        /// without one.
        /// </summary>
        public KnxWeatherComfort531(int deviceId, string friendlyName, XmlDocument configuration)
            : base(deviceId, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Shares ConfigureDevice with UpdateDevice, so the first configuration and later
        /// reconfigurations follow the same steps.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        #region Xml config parser properties   
        /// <summary>
        /// Stored as given, with no bus traffic and no metadata update.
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
        /// Only the outgoing target addresses lack RegisterPropertyAttribute; all the status
        /// addresses below carry it.
        /// </summary>
        [DeviceConfigurationAttribute("SunTrackingFront1TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront1TargetAddress
        {
            get
            {
                return m_SunTrackingFront1TargetAddress;
            }

            set
            {
                m_SunTrackingFront1TargetAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront2TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront2TargetAddress
        {
            get
            {
                return m_SunTrackingFront2TargetAddress;
            }

            set
            {
                m_SunTrackingFront2TargetAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront3TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront3TargetAddress
        {
            get
            {
                return m_SunTrackingFront3TargetAddress;
            }

            set
            {
                m_SunTrackingFront3TargetAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront4TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront4TargetAddress
        {
            get
            {
                return m_SunTrackingFront4TargetAddress;
            }

            set
            {
                m_SunTrackingFront4TargetAddress = value;
            }
        }

        /// <summary>
        /// Each status address property is marked with RegisterPropertyAttribute, and these are the
        /// addresses that KNXFieldBusMessage compares against incoming telegrams.
        /// </summary>
        [DeviceConfigurationAttribute("SunTrackingFront1StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront1StatusAddress
        {
            get
            {
                return m_SunTrackingFront1StatusAddress;
            }

            set
            {
                m_SunTrackingFront1StatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront2StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront2StatusAddress
        {
            get
            {
                return m_SunTrackingFront2StatusAddress;
            }

            set
            {
                m_SunTrackingFront2StatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront3StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront3StatusAddress
        {
            get
            {
                return m_SunTrackingFront3StatusAddress;
            }

            set
            {
                m_SunTrackingFront3StatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("SunTrackingFront4StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront4StatusAddress
        {
            get
            {
                return m_SunTrackingFront4StatusAddress;
            }

            set
            {
                m_SunTrackingFront4StatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("PresenceAbsenceTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string PresenceAbsenceTargetAddress
        {
            get
            {
                return m_PresenceAbsenceTargetAddress;
            }

            set
            {
                m_PresenceAbsenceTargetAddress = value;
            }
        }

        [DeviceConfigurationAttribute("PresenceAbsenceStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string PresenceAbsenceStatusAddress
        {
            get
            {
                return m_PresenceAbsenceStatusAddress;
            }

            set
            {
                m_PresenceAbsenceStatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("HeatProtectionStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatProtectionStatusAddress
        {
            get
            {
                return m_HeatProtectionStatusAddress;
            }

            set
            {
                m_HeatProtectionStatusAddress = value;
            }
        }

        [DeviceConfigurationAttribute("HeatRecoveryStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string HeatRecoveryStatusAddress
        {
            get
            {
                return m_HeatRecoveryStatusAddress;
            }

            set
            {
                m_HeatRecoveryStatusAddress = value;
            }
        }

        /// <summary>
        /// Changing this affects only messages created afterwards; messages already created keep
        /// the delay they were given.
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
        #endregion

        /// <summary>
        /// Entry point for telegrams from the bus. Every check is independent, so one telegram
        /// whose group address matches several configured status addresses updates each of them.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null telegram is ignored quietly and raises no events.
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                // KNXType.EIS1
                if ((knxMessage.GroupAddress == m_PresenceAbsenceStatusAddress) && (knxMessage.MessageObjects != null))
                {
                    // The first payload byte is read as an EIS1 boolean, then the change is
                    // announced with the telegram's own message type rather than a fixed Status
                    // type.
                    PresenceAbsence = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("PresenceAbsence", m_PresenceAbsence, knxMessage.MessageType);
                }

                // KNXType.EIS1
                if ((knxMessage.GroupAddress == m_HeatProtectionStatusAddress) && (knxMessage.MessageObjects != null))
                {
                    HeatProtection = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("HeatProtection", m_HeatProtection, knxMessage.MessageType);
                }

                // KNXType.EIS1
                if ((knxMessage.GroupAddress == m_HeatRecoveryStatusAddress) && (knxMessage.MessageObjects != null))
                {
                    HeatRecovery = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("HeatRecovery", m_HeatRecovery, knxMessage.MessageType);
                }

                // Assigning STFront1 goes through its setter, which also recomputes sun tracking.
                // The STFront1 event below is fired even when the value did not change.
                if ((knxMessage.GroupAddress == m_SunTrackingFront1StatusAddress) && (knxMessage.MessageObjects != null))
                {
                    STFront1 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("STFront1", m_STFront1, knxMessage.MessageType);
                }

                if ((knxMessage.GroupAddress == m_SunTrackingFront2StatusAddress) && (knxMessage.MessageObjects != null))
                {
                    STFront2 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("STFront2", m_STFront2, knxMessage.MessageType);
                }

                if ((knxMessage.GroupAddress == m_SunTrackingFront3StatusAddress) && (knxMessage.MessageObjects != null))
                {
                    STFront3 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("STFront3", m_STFront3, knxMessage.MessageType);
                }

                if ((knxMessage.GroupAddress == m_SunTrackingFront4StatusAddress) && (knxMessage.MessageObjects != null))
                {
                    STFront4 = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("STFront4", m_STFront4, knxMessage.MessageType);
                }
                
            }

            catch (ArgumentException ex)
            {
                // An ArgumentException from any step stops the remaining address checks for this
                // telegram. It is logged only when Info logging is enabled and is never rethrown.
                if (LOGGER.IsInfoEnabled)
                {
                    string binMessage = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString writes each byte as hex separated by dashes, for
                        // example the bytes 0x00 and 0x01 become "00-01".
                        binMessage = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + binMessage + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Reconfigures a device that already exists: it empties the address list, renames the
        /// device and then runs the same configuration steps as the constructors.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The lock uses the list instance itself, so other code that locks on the same list
            // cannot overlap with this clear.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;

            // update properties
            ConfigureDevice(config);
        }

        /// <summary>
        /// Turns off the status of fronts that fall outside a smaller front count; an increase, or
        /// an old count not in 2 to 4, changes nothing. Example: going from 4 to 2 sets STFront4
        /// and STFront3 to false and fires both events, and leaves fronts 1 and 2 alone. Front 1 is
        /// never reset here.
        /// </summary>
        private void UpdateFrontStates(int oldValue, int newValue)
        {
            if (newValue < oldValue)
            {
                switch (oldValue)
                {
                    case 4:
                        // The checks are cumulative rather than exclusive, so a larger reduction
                        // clears every front above the new count.
                        if (newValue <= 3)
                        {
                            STFront4 = false;
                            FirePropertyChangedEvent("STFront4", m_STFront4, FieldBusMessageType.Status);
                        }
                        if (newValue <= 2)
                        {
                            STFront3 = false;
                            FirePropertyChangedEvent("STFront3", m_STFront3, FieldBusMessageType.Status);
                        }
                        // Front 2 is cleared only when the new count is exactly 1. A new count of
                        // 0 or below clears fronts 3 and 4 from 4, or front 3 from 3, and leaves
                        // front 2 as it is.
                        if (newValue == 1)
                        {
                            STFront2 = false;
                            FirePropertyChangedEvent("STFront2", m_STFront2, FieldBusMessageType.Status);
                        }
                        break;

                    case 3:
                        if (newValue <= 2)
                        {
                            STFront3 = false;
                            FirePropertyChangedEvent("STFront3", m_STFront3, FieldBusMessageType.Status);
                        }
                        if (newValue == 1)
                        {
                            STFront2 = false;
                            FirePropertyChangedEvent("STFront2", m_STFront2, FieldBusMessageType.Status);
                        }
                        break;

                    case 2:
                        if (newValue == 1)
                        {
                            STFront2 = false;
                            FirePropertyChangedEvent("STFront2", m_STFront2, FieldBusMessageType.Status);
                        }
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Metadata is filled from the XML first, and then KnxConfigurationReader reads the same
        /// document for this device.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);            
        }

        /// <summary>
        /// With no subscriber the message is discarded without any error or log.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Only creates the empty address list; all other state comes from the base class or from
        /// the configuration.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();            
        }

        /// <summary>
        /// One logger shared by every instance, named by category rather than by type; debug and
        /// info output are checked before messages are built.
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
    }   
}
