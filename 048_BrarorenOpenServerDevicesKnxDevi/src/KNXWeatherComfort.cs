/*
 * Connects a weather-comfort (sun protection) device to a KNX bus by mapping its
 * weather-protection and up to four sun-tracking-front values onto configured group addresses.
 * Writing a target property builds a KnxMessage with the inverted boolean and raises the
 * KnxMessage event. Incoming frames arrive through KNXFieldBusMessage, which matches the group
 * address against the status addresses, decodes the first EIS1 byte and fires a property-changed
 * event. Construction creates the address list before reading the XML configuration, and
 * UpdateDevice clears that list under a lock before reconfiguring. Lowering NumberOfFronts resets
 * the sun-tracking state of the fronts that are dropped.
 */
using System;
using System.Collections.Generic;
using log4net;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Represent the weather comfort device for KNX protocole
    /// This class inherit from AWeatherComfort and implement the weather comfort interfaces
    /// and KnxDevice interface, with the AWeatherComfort inherit of ADevice
    /// </summary>
    public class KnxWeatherComfort : AWeatherComfort, IKnxDevice, IWeatherComfort, IWeatherComfortService,
                                           IFrostAlarmIndicationService, IWindAlarmIndicationService
    {
        #region Events
        /// <summary>
        /// the Kxn primary message event
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion Events

        #region Fields
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// SunTrackingFront1 target address
        /// </summary>
        protected string m_SunTrackingFront1TargetAddress;
        /// <summary>
        /// SunTrackingFront2 target address
        /// </summary>
        protected string m_SunTrackingFront2TargetAddress;
        /// <summary>
        /// SunTrackingFront3 target address
        /// </summary>
        protected string m_SunTrackingFront3TargetAddress;
        /// <summary>
        /// SunTrackingFront4 target address
        /// </summary>
        protected string m_SunTrackingFront4TargetAddress;
        /// <summary>
        /// SunTrackingFront1 status address
        /// </summary>
        protected string m_SunTrackingFront1StatusAddress;
        /// <summary>
        /// SunTrackingFront2 status address
        /// </summary>
        protected string m_SunTrackingFront2StatusAddress;
        /// <summary>
        /// SunTrackingFront3 status address
        /// </summary>
        protected string m_SunTrackingFront3StatusAddress;
        /// <summary>
        /// SunTrackingFront4 status address
        /// </summary>
        protected string m_SunTrackingFront4StatusAddress;

        /// <summary>
        /// WeatherProtectionActivation target address
        /// </summary>
        protected string m_WeatherProtectionActivationTargetAddress;
        /// <summary>
        /// WeatherProtectionActivation status address
        /// </summary>
        protected string m_WeatherProtectionActivationStatusAddress;
        /// <summary>
        /// WeatherProtectionRunning status adress
        /// </summary>
        protected string m_WeatherProtectionRunningStatusAddress;

        /// <summary>
        /// Delay to have between two KNX orders
        /// </summary>
        protected int m_DelayAfterSend;
        
        /// <summary>
        /// Group addresses for this device. It is created in InitializeDevice and emptied under its
        /// own lock by UpdateDevice, so it must exist before either runs.
        /// </summary>
        List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// State indicating if the device shall read missing states on network
        /// </summary>
        private Braroren.Open.Common.Enumerations.DeviceReadingIndication m_DeviceReadingIndication;

        #endregion Fields


        #region Properties
        #region Configuration Attributes

        /// <summary>
        /// The front names
        /// </summary>
        private string m_FrontName1 = "CLFrontName1";

        /// <summary>
        /// The front name fields hold default strings until configuration or the FrontName setters
        /// replace them. Each setter also writes the new name into the device metadata.
        /// </summary>
        private string m_FrontName2 = "CLFrontName2";

        private string m_FrontName3 = "CLFrontName3";

        private string m_FrontName4 = "CLFrontName4";

        /// <summary>
        /// Changing the count resets the sun tracking of removed fronts, publishes the new count as
        /// a Status message and stores it in the metadata as text.
        /// </summary>
        [DeviceConfiguration("NumberOfFronts", AttributeTypeEnum.Integer)]
        public int NumberOfFronts
        {
            get { return m_NumberOfFronts; }
            set
            {
                // UpdateFrontStates runs before the assignment so that it still sees the previous
                // count as oldValue. Reversing these two lines would make oldValue equal newValue,
                // and no front would be reset.
                UpdateFrontStates(m_NumberOfFronts, value);
                m_NumberOfFronts = value; 
                // The event carries FieldBusMessageType.Status, although the change comes from
                // configuration and not from a bus frame.
                FirePropertyChangedEvent("NumberOfFronts", m_NumberOfFronts,FieldBusMessageType.Status);
                // The metadata stores the count as a string, for example 3 is stored as "3".
                m_Properties.ModifyMetadataValue("NumberOfFronts",m_NumberOfFronts.ToString());
            }
        }

        [DeviceConfiguration("FrontName1", AttributeTypeEnum.String)]
        public string FrontName1
        {
            get { return m_FrontName1; }
            set
            {
                // The name is kept in the field and copied into the metadata under the same key.
                // Nothing is sent on the bus.
                m_FrontName1 = value;
                m_Properties.ModifyMetadataValue("FrontName1", m_FrontName1);
            }
        }

        [DeviceConfiguration("FrontName2", AttributeTypeEnum.String)]
        public string FrontName2
        {
            get { return m_FrontName2; }
            set
            {
                m_FrontName2 = value;
                m_Properties.ModifyMetadataValue("FrontName2", m_FrontName2);
            }
        }

        [DeviceConfiguration("FrontName3", AttributeTypeEnum.String)]
        public string FrontName3
        {
            get { return m_FrontName3; }
            set
            {
                m_FrontName3 = value;
                m_Properties.ModifyMetadataValue("FrontName3", m_FrontName3);
            }
        }

        [DeviceConfiguration("FrontName4", AttributeTypeEnum.String)]
        public string FrontName4
        {
            get { return m_FrontName4; }
            set
            {
                m_FrontName4 = value;
                m_Properties.ModifyMetadataValue("FrontName4",m_FrontName4);
            }
        }
        #endregion

        #region Service Properties
        /// <summary>
        /// Weather comfort sw target
        /// </summary>
        public override Boolean WeatherComfortTarget
        {
            // The getter returns the last state known to the device. The setter never writes this
            // field, so the value changes only when a status frame is handled in
            // KNXFieldBusMessage.
            get { return m_WeatherComfort; }
            set
            {
                // With no target address configured (null or empty), the order is dropped without
                // a message or log entry.
                if (m_WeatherProtectionActivationTargetAddress != null && m_WeatherProtectionActivationTargetAddress != "")
                {
                    // The bus value is the inverse of the requested value: setting true sends
                    // false. KNXFieldBusMessage inverts the activation status again on receipt, so
                    // the two directions match.
                    var msg = new KnxMessage(m_WeatherProtectionActivationTargetAddress, !value, m_DelayAfterSend);
                    // The message goes out only through the KnxMessage event. If nothing is
                    // subscribed, FireKnxMessage drops it.
                    FireKnxMessage(msg);
                    if (LOGGER.IsDebugEnabled)
                    {
                        // The logged order is the inverted value that was sent, not the value that
                        // was assigned.
                        LOGGER.Debug(DateTime.Now + " WeatherComfort " + FriendlyName
                                     + " URN :  " + Urn + " WeatherComfort Order : " + !value);
                    }
                }
            }
        }

        /// <summary>
        /// SunTrackingFront1 target
        /// </summary>
        public override Boolean STFront1Target
        {
            // As with WeatherComfortTarget, this reflects only the last front-1 status received,
            // not what was last requested.
            get { return m_STFront1; }
            set
            {
                // The four sun-tracking setters share one pattern: they send only when their own
                // target address is non-empty.
                if (m_SunTrackingFront1TargetAddress != null && m_SunTrackingFront1TargetAddress != "")
                {
                    // The value is inverted here and inverted again when the front's status frame
                    // is decoded. Setting STFront1Target to true sends false and, once the device
                    // echoes it, STFront1 becomes true.
                    var msg = new KnxMessage(m_SunTrackingFront1TargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(msg);
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " WeatherComfort " + FriendlyName
                                     + " URN :  " + Urn + " SunTrackingFront1 Order : " + !value);
                    }
                }
            }
        }

        /// <summary>
        /// SunTrackingFront2 target
        /// </summary>
        public override Boolean STFront2Target
        {
            get { return m_STFront2; }
            set
            {
                if (m_SunTrackingFront2TargetAddress != null && m_SunTrackingFront2TargetAddress != "")
                {
                    var msg = new KnxMessage(m_SunTrackingFront2TargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(msg);
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " WeatherComfort " + FriendlyName
                                     + " URN :  " + Urn + " SunTrackingFront2 Order : " + !value);
                    }
                }
            }
        }

        /// <summary>
        /// SunTrackingFront3 target
        /// </summary>
        public override Boolean STFront3Target
        {
            get { return m_STFront3; }
            set
            {
                if (m_SunTrackingFront3TargetAddress != null && m_SunTrackingFront3TargetAddress != "")
                {
                    var msg = new KnxMessage(m_SunTrackingFront3TargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(msg);
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " WeatherComfort " + FriendlyName
                                     + " URN :  " + Urn + " SunTrackingFront3 Order : " + !value);
                    }
                }
            }
        }

        /// <summary>
        /// SunTrackingFront4 target
        /// </summary>
        public override Boolean STFront4Target
        {
            get { return m_STFront4; }
            set
            {
                if (m_SunTrackingFront4TargetAddress != null && m_SunTrackingFront4TargetAddress != "")
                {
                    var msg = new KnxMessage(m_SunTrackingFront4TargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(msg);
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " WeatherComfort " + FriendlyName
                                     + " URN :  " + Urn + " SunTrackingFront4 Order : " + !value);
                    }
                }
            }
        }
        #endregion


        #region IKnxDevice interface implementation
        /// <summary>
        /// The setter replaces the list object. UpdateDevice locks whichever list is current at the
        /// time, so a replacement also changes the object being locked.
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// A frame is handled by at most one branch. The group address is compared in this order:
        /// activation status, running status, then fronts 1 to 4. If two status addresses are
        /// configured with the same value, only the earlier branch sees the frame, and unmatched
        /// frames are ignored.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored before any field is read, which lets the catch block below
            // read knxMessage safely.
            if (knxMessage == null) return;
            // Only ArgumentException from the conversion is caught and logged. Any other exception
            // propagates to the caller.
            try
            {
                // Weather comfort
                if (knxMessage.GroupAddress == m_WeatherProtectionActivationStatusAddress)
                {
                    // A frame without payload is skipped: no state changes and no event is fired.
                    // Only the first payload byte is decoded.
                    if (knxMessage.MessageObjects != null)
                    {
                        // The activation status is stored inverted. An EIS1 true on the bus means
                        // weather comfort is off, mirroring the inversion in WeatherComfortTarget.
                        WeatherComfort = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("WeatherComfort", m_WeatherComfort, knxMessage.MessageType);
                    }
                }
                // Weather comfort protection running
                else if (knxMessage.GroupAddress == m_WeatherProtectionRunningStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Unlike the other statuses, the running status is stored as received,
                        // with no inversion.
                        WeatherComfortRunning = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("WeatherComfortRunning", m_WeatherComfortRunning, knxMessage.MessageType);
                    }
                }
                // Sun tracking front1
                else if (knxMessage.GroupAddress == m_SunTrackingFront1StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The front statuses are inverted in the same way as activation. Each
                        // event passes the frame's own MessageType, unlike UpdateFrontStates,
                        // which always uses Status.
                        STFront1 = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("STFront1", m_STFront1, knxMessage.MessageType);
                    }
                }
                // Sun tracking front2
                else if (knxMessage.GroupAddress == m_SunTrackingFront2StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        STFront2 = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("STFront2", m_STFront2, knxMessage.MessageType);
                    }
                }
                // Sun tracking front3
                else if (knxMessage.GroupAddress == m_SunTrackingFront3StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        STFront3 = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("STFront3", m_STFront3, knxMessage.MessageType);
                    }
                }
                // Sun tracking front4
                else if (knxMessage.GroupAddress == m_SunTrackingFront4StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        STFront4 = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("STFront4", m_STFront4, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Conversion errors are written only when Info logging is on; otherwise they are
                // swallowed silently.
                if (LOGGER.IsInfoEnabled)
                {
                    String messageObj = String.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString renders the payload as hyphen-separated hex, for
                        // example bytes 0x00 and 0x01 become "00-01".
                        messageObj = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress
                                + messageObj + ex.Message, ex);
                }
            }
        }
        #endregion

        #region Configuration Attributes
        /// <summary>
        /// SunTrackingFront1TargetAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront1TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront1TargetAddress
        {
            get { return m_SunTrackingFront1TargetAddress; }
            set { m_SunTrackingFront1TargetAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront2TargetAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront2TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront2TargetAddress
        {
            get { return m_SunTrackingFront2TargetAddress; }
            set { m_SunTrackingFront2TargetAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront3TargetAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront3TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront3TargetAddress
        {
            get { return m_SunTrackingFront3TargetAddress; }
            set { m_SunTrackingFront3TargetAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront4TargetAddress
        /// </summary> 
        [DeviceConfiguration("SunTrackingFront4TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string SunTrackingFront4TargetAddress
        {
            get { return m_SunTrackingFront4TargetAddress; }
            set { m_SunTrackingFront4TargetAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront1StatusAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront1StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront1StatusAddress
        {
            // The four front status addresses and both weather-protection status addresses carry
            // RegisterPropertyAttribute. The target addresses do not.
            get { return m_SunTrackingFront1StatusAddress; }
            set { m_SunTrackingFront1StatusAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront2StatusAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront2StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront2StatusAddress
        {
            get { return m_SunTrackingFront2StatusAddress; }
            set { m_SunTrackingFront2StatusAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront3StatusAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront3StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront3StatusAddress
        {
            get { return m_SunTrackingFront3StatusAddress; }
            set { m_SunTrackingFront3StatusAddress = value; }
        }

        /// <summary>
        /// SunTrackingFront4StatusAddress
        /// </summary>
        [DeviceConfiguration("SunTrackingFront4StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string SunTrackingFront4StatusAddress
        {
            get { return m_SunTrackingFront4StatusAddress; }
            set { m_SunTrackingFront4StatusAddress = value; }
        }

        /// <summary>
        /// WeatherProtectionActivation target address
        /// </summary>
        [DeviceConfiguration("WeatherProtectionActivationTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string WeatherProtectionActivationTargetAddress
        {
            get { return m_WeatherProtectionActivationTargetAddress; }
            set { m_WeatherProtectionActivationTargetAddress = value; }
        }

        /// <summary>
        /// WeatherProtectionActivation status address
        /// </summary>
        [DeviceConfiguration("WeatherProtectionActivationStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string WeatherProtectionActivationStatusAddress
        {
            get { return m_WeatherProtectionActivationStatusAddress; }
            set { m_WeatherProtectionActivationStatusAddress = value; }
        }

        /// <summary>
        /// WeatherProtectionRunning status address
        /// </summary>
        [DeviceConfiguration("WeatherProtectionRunningStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string WeatherProtectionRunningStatusAddress
        {
            get { return m_WeatherProtectionRunningStatusAddress; }
            set { m_WeatherProtectionRunningStatusAddress = value; }
        }

        /// <summary>
        /// DelayAfterSend
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            // This value is copied into every KnxMessage built by the target setters, so a change
            // affects only orders sent afterwards.
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }
        #endregion

        #endregion Properties

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">unique device identifier</param>
        /// <param name="urn">urn coded on 20 car</param>
        /// <param name="friendlyName">friendly name of the device</param>
        /// <param name="configuration">Configuration in xml format as defined in the mapping file.</param>
        public KnxWeatherComfort(int deviceId, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceId, urn, friendlyName)
        {
            // The address list is created before the configuration is read, so it already exists
            // while configuration runs and when UpdateDevice later locks it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Constructor, use this constructor when created dynamicaly or the urn is known later
        /// </summary>
        /// <param name="deviceId">unique device identifier</param>
        /// <param name="friendlyName">friendly name of the device</param>
        /// <param name="configuration">Configuration in xml format as defined in the mapping file.</param>
        public KnxWeatherComfort(int deviceId, String friendlyName, XmlDocument configuration)
            : base(deviceId, friendlyName)
        {
            // Same order as the URN constructor; only the base constructor differs.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Read configuration of the weather comfort device
        /// </summary>
        /// <param name="config">Xml node containing configuration.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            // This does the same work as ConfigureDevice. Unlike UpdateDevice, it does not clear
            // the registered address list first.
            ConfigureDevice(config);
        }

        /// <summary>
        /// <b>Device reading management</b>
        /// State indicating if the device shall read missing states on network
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override Braroren.Open.Common.Enumerations.DeviceReadingIndication DeviceReadingIndication
        {
            // This simply stores the configured value; nothing in this class reads it.
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Update a device after it modification from a creation template
        /// </summary>
        /// <param name="friendlyName">the friendlyName</param>
        /// <param name="config">the Xml configuration part</param>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // Clearing under a lock on the list lets other code that locks the same list
            // coordinate with this reset.
            lock (ListOfAddressToRegister)
            {
                // Addresses from the previous configuration are dropped before the new
                // configuration is read, so they do not remain alongside the new ones.
                ListOfAddressToRegister.Clear();
            }
            // The name is changed before reconfiguring, so configuration code that runs afterwards
            // sees the new name.
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        #region Sunprotection behaviour
        /// <summary>
        /// Resets sun tracking for fronts that fall beyond a reduced count. Increases, unchanged
        /// counts and old counts other than 2, 3 or 4 do nothing. Each reset sets the front's state
        /// to false and fires a Status event for it.
        /// </summary>
        private void UpdateFrontStates(int oldValue, int newValue)
        {
            if (newValue < oldValue)
            {
                // The switch starts at the old count, and each check clears one front above the
                // new count. For example, 4 to 2 clears fronts 4 and 3, while 3 to 1 clears fronts
                // 3 and 2.
                switch (oldValue)
                {
                    case 4:
                        // These checks are independent ifs, not else-ifs, so a larger drop clears
                        // several fronts in one call.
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
                        // 0 clears fronts above 2 but leaves front 2, and front 1 is never cleared
                        // here.
                        if (newValue == 1)
                        {
                            STFront2 = false;
                            FirePropertyChangedEvent("STFront2", m_STFront2, FieldBusMessageType.Status);
                        }
                        break;
                    // Starting from 3, front 4 is not touched.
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
                    // Going from 2 to 1 clears only front 2. Going from 2 to 0 clears nothing.
                    case 2:
                        if (newValue == 1)
                        {
                            STFront2 = false;
                            FirePropertyChangedEvent("STFront2", m_STFront2, FieldBusMessageType.Status);
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Configure the device from its xml configuration
        /// </summary>
        /// <param name="config">Configuration in xml format as defined in the mapping file.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before the KNX reader runs. Setters such as NumberOfFronts and
            // FrontName1 write into m_Properties, so their updates apply to the freshly populated
            // metadata.
            PopulateMetadatas(config);
            // The reader receives the device itself, not a copy, together with the XML.
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        ///  Send message on knx network
        /// </summary>
        /// <param name="knxMessage">knx message to send</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // The null check skips raising when no handler is attached, so an order sent then is
            // lost without notice.
            if (KnxMessage != null)
            {
                // Handlers run synchronously on the caller's thread, inside the property setter
                // that built the message.
                KnxMessage(knxMessage);
            }

        }

        #region Initialization

        private void InitializeDevice()
        {
            // This goes through the public setter, giving each device instance its own empty list.
            ListOfAddressToRegister = new List<string>();
        }

        #endregion

    }
}
