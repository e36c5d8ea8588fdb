/*
 * Drives a KNX shutter or blind from the server's abstract shutter interface. Commands such as
 * open, close, stop, step, position, inclination and automation activation become KnxMessage
 * objects, which are raised through the KnxMessage event on configured group addresses. Incoming
 * bus messages go to KNXFieldBusMessage, which matches them against the status addresses and turns
 * them into state, position, inclination and automation updates plus property-changed events.
 * Construction must call InitializeDevice before ReadConfiguration so the address list exists.
 * ConfigureDevice fills metadata and hands this instance and the XML to KnxConfigurationReader. In
 * OneByte state mode one state address carries the shutter state; in TwoBytes mode separate open
 * and close feedbacks are combined.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;


namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxMixedShutterBlind : AMixedShutterBlind, IKnxDevice
    {
        #region attributes

        /// <summary>
        /// One logger shared by every instance of this class; debug messages are only built when
        /// debug logging is enabled.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Knx message event hanlder
        /// </summary>
        private KnxMessageEventHandler m_KnxMessage;

        /// <summary>
        /// List of address to watch
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Group address used by Stop, StepUp and StepDown; an empty or null value makes those
        /// calls do nothing.
        /// </summary>
        protected string m_StopAddress;

        /// <summary>
        /// Group address for Open (0x00) and Close (0x01).
        /// </summary>
        protected string m_UpDownAddress;

        /// <summary>
        /// Status address read only when m_ShutterStateMode is OneByte.
        /// </summary>
        protected string m_StateAddress;

        protected string m_PositionTargetAddress;

        protected string m_PositionStatusAddress;

        /// <summary>
        /// Open and close feedback addresses, read only in TwoBytes state mode and combined by
        /// SendTwoBitsState.
        /// </summary>
        protected string m_OpenStateAddress;

        protected string m_CloseStateAddress;

        protected string m_StepStopAddress;

        protected string m_InclinationTargetAddress;

        protected string m_InclinationStatusAddress;

        /// <summary>
        /// Automation activation is inverted on the bus in both directions: the target receives the
        /// negated order and the status value is negated on receipt.
        /// </summary>
        protected string m_AutomationActivationTargetAddress;
        protected string m_AutomationActivationStatusAddress;

        /// <summary>
        /// Feature flags are mirrored into m_Properties by their setters; the defaults match the
        /// metadata defaults added in PopulateMetadatasOverride.
        /// </summary>
        protected Front m_UseSunTracking = Front.None;
        protected bool m_UseWeatherComfort = false;
        protected bool m_UseWindAlarm = false;
        protected bool m_UseFrostAlarm = false;

        /// <summary>
        /// Passed unchanged into every KnxMessage this class creates.
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Starts at Never until configuration sets it.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication = DeviceReadingIndication.Never;

        #endregion attributes

        #region events

        /// <summary>
        /// Knx Message event
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            add
            {
                m_KnxMessage += value;
            }
            remove
            {
                m_KnxMessage -= value;
            }
        }

        #endregion events

        #region properties

        /// <summary>
        /// The setter clamps to 0..100 and only sends the value on the bus; it does not assign the
        /// base property, so the getter keeps returning the base value.
        /// </summary>
        public override int PositionTarget
        {
            get
            {
                return base.PositionTarget;
            }
            set
            {
                // Clamping matters because SendPosition uses the value as a table index: -5
                // becomes 0 and 130 becomes 100.
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }
                SendPosition(value);
            }
        }

        /// <summary>
        /// Same clamping as PositionTarget, then SendInclination converts the percentage according
        /// to PositionInclinationMode.
        /// </summary>
        public override int InclinationTarget
        {
            get
            {
                return base.InclinationTarget;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }
                SendInclination(value);
            }
        }

        /// <summary>
        /// Set shutter automation activation target. This is not state but order.
        /// </summary>
        public override Boolean ShutterAutomationActivationTarget
        {
            // Returns the last status received, not the last order sent.
            get
            {
                return m_ShutterAutomationActivation;
            }
            set
            {
                // send the inverse order
                if (m_AutomationActivationTargetAddress != null && m_AutomationActivationTargetAddress != "")
                {
                    // The order is negated before sending: setting true puts false on the bus.
                    // With no target address configured the order is dropped without logging.
                    KnxMessage knxMessage = new KnxMessage(m_AutomationActivationTargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName
                            + " URN :  " + Urn + " AutomationActivation Order : " + value);
                    }
                }
            }
        }

        /// <summary>
        /// List of address to watch
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get
            {
                return m_ListOfAddressToRegister;
            }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// Either a message to send or a message that is received
        /// </summary>
        /// <param name="knxMessage"></param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored. The address branches below are tested in order and only
            // the first match is handled.
            if (knxMessage == null) return;

            try 
            {

                // The state address is honoured only in OneByte mode; in TwoBytes mode a message
                // on it can still fall through to the later branches.
                if (knxMessage.GroupAddress == m_StateAddress 
                    && m_ShutterStateMode == ShutterStateMode.OneByte)
                {
                    //Cont reading message
                    //Shutter Status
                    //ShutterState
                    //Up              = 01
                    //Down             =10
                    //Stop             =11
                    //other values     =00
                    if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length > 0)
                    {
                        // Only the two low bits are kept. For example 0x06 & 3 = 2 is cast
                        // directly to ShutterState, while 0x07 & 3 = 3 maps to Intermediate.
                        int stateBits = knxMessage.MessageObjects[0] & 3;
                        if ((stateBits == 1) || (stateBits == 2) || (stateBits == 0))
                        {
                            CurrentStateUpdate = (ShutterState)stateBits;
                        }
                        else
                        {
                            CurrentStateUpdate = ShutterState.Intermediate;
                        }
                        // The event carries m_CurrentState, which the CurrentStateUpdate
                        // assignment just above is expected to have refreshed.
                        FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_PositionStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The raw bus byte indexes a conversion table, producing the percentage
                        // kept by the device.
                        CurrentPositionUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("CurrentPosition", m_PositionTarget, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_InclinationStatusAddress)                
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The inclination byte is read as a percentage or as an EIS6 angle,
                        // depending on the configured mode.
                        switch (PositionInclinationMode)
                        {
                            case PositionInclinationMode.PositionInclinationPerCent:
                                CurrentInclinationUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                                break;
                            case PositionInclinationMode.PositionPerCentInclinationDegree:
                                int degree =  (int) KnxConverters.EIS6ToAngle(knxMessage.MessageObjects[0]);
                                // Degrees are scaled to percent and truncated: 90° gives 50, 45°
                                // gives 25 and 100° gives 55.
                                CurrentInclinationUpdate = (int)((100.0 / 180.0) * degree);
                                break;
                        }
                        // In mode None the value is not converted and no event is raised.
                        if (PositionInclinationMode != PositionInclinationMode.None)
                        {
                            FirePropertyChangedEvent("CurrentInclination", m_CurrentInclination, knxMessage.MessageType);
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_OpenStateAddress
                    && m_ShutterStateMode == ShutterStateMode.TwoBytes)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Each feedback updates only its own flag, then both flags are
                        // re-evaluated together.
                        m_OpenState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_CloseStateAddress
                    && m_ShutterStateMode == ShutterStateMode.TwoBytes)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_CloseState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_AutomationActivationStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // inverse value for autmoation activation status
                        ShutterAutomationActivation = ! KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("ShutterAutomationActivation",
                                                 m_ShutterAutomationActivation, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // Only ArgumentException raised by the conversions is caught here, and it is
                // logged at info level with the raw bytes in hex; other exceptions reach the
                // caller.
                if (logger.IsInfoEnabled)
                {
                    string log = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        log = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " +
                        knxMessage.GroupAddress + log + ae.Message, ae);
                }
            }
        }

        /// <summary>
        /// The configuration key names differ from the property names here: the target uses
        /// AutomationActivationAddress and the status uses AutomationActivationIndicationAddress.
        /// </summary>
        [DeviceConfiguration("AutomationActivationAddress", AttributeTypeEnum.KnxAddress)]
        public string AutomationActivationTargetAddress
        {
            get { return m_AutomationActivationTargetAddress; }
            set { m_AutomationActivationTargetAddress = value; }
        }

        /// <summary>
        /// Status addresses carry RegisterProperty, while pure command addresses do not.
        /// </summary>
        [DeviceConfiguration("AutomationActivationIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string AutomationActivationStatusAddress
        {
            get { return m_AutomationActivationStatusAddress; }
            set { m_AutomationActivationStatusAddress = value; }
        }

        [DeviceConfiguration("StopAddress", AttributeTypeEnum.KnxAddress)]
        public string StopAddress
        {
            get { return m_StopAddress; }
            set { m_StopAddress = value; }
        }

        [DeviceConfiguration("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public string UpDownAddress
        {
            get { return m_UpDownAddress; }
            set { m_UpDownAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("StateAddress", AttributeTypeEnum.KnxAddress)]
        public string StateAddress
        {
            get { return m_StateAddress; }
            set { m_StateAddress = value; }
        }

        [DeviceConfiguration("OpenStateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string OpenStateAddress
        {
            get { return m_OpenStateAddress; }
            set { m_OpenStateAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("CloseStateAddress", AttributeTypeEnum.KnxAddress)]
        public string CloseStateAddress
        {
            get { return m_CloseStateAddress; }
            set { m_CloseStateAddress = value; }
        }

        [DeviceConfiguration("PositionTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string PositionTargetAddress
        {
            get { return m_PositionTargetAddress; }
            set { m_PositionTargetAddress = value; }
        }

        [DeviceConfiguration("PositionStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string PositionStatusAddress
        {
            get { return m_PositionStatusAddress; }
            set { m_PositionStatusAddress = value; }
        }

        [DeviceConfiguration("InclinationTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string InclinationTargetAddress
        {
            get { return m_InclinationTargetAddress; }
            set { m_InclinationTargetAddress = value; }
        }

        [DeviceConfiguration("InclinationStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string InclinationStatusAddress
        {
            get { return m_InclinationStatusAddress; }
            set { m_InclinationStatusAddress = value; }
        }

        /// <summary>
        /// Configured delay handed to each outgoing KnxMessage.
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [DeviceConfiguration("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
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

        [DeviceConfiguration("UseSunTracking", AttributeTypeEnum.Front)]
        public Front UseSunTracking
        {
            get { return m_UseSunTracking; }
            set
            {
                m_UseSunTracking = value;
                // Besides the field, the setting is written to device metadata as its enum name,
                // for example "None".
                m_Properties.ModifyMetadataValue("UseSunTracking", m_UseSunTracking.ToString());
            }
        }


        [DeviceConfiguration("UseWeatherComfort", AttributeTypeEnum.Boolean)]
        public bool UseWeatherComfort
        {
            get { return m_UseWeatherComfort; }
            set
            {
                m_UseWeatherComfort = value;
                // Stored in metadata as "True" or "False", matching the default added in
                // PopulateMetadatasOverride.
                m_Properties.ModifyMetadataValue("UseWeatherComfort", m_UseWeatherComfort.ToString());
            }
        }

        [DeviceConfiguration("UseWindAlarm", AttributeTypeEnum.Boolean)]
        public bool UseWindAlarm
        {
            get { return m_UseWindAlarm; }
            set
            {
                // Disabling forces the published IsWindAlarm to false but keeps m_IsWindAlarm.
                // Re-enabling publishes the stored value again, so an alarm recorded while
                // disabled shows up immediately.
                if (!value)
                {
                    m_Properties.ModifyPropertyValue("IsWindAlarm", false);
                }
                else
                {
                    m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                }
                m_UseWindAlarm = value;
            }
        }

        [DeviceConfiguration("UseFrostAlarm", AttributeTypeEnum.Boolean)]
        public bool UseFrostAlarm
        {
            get { return m_UseFrostAlarm; }
            set
            {
                // Same rule as UseWindAlarm: the published IsFrostAlarm is false while disabled,
                // and the recorded m_IsFrostAlarm is restored on enable.
                if (!value)
                {
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", false);
                }
                else
                {
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                }
                m_UseFrostAlarm = value;
            }
        }    // boolean

        #endregion properties

        #region constructors


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="friendlyName"></param>
        /// <param name="configuration"></param>
        public KnxMixedShutterBlind(Int32 deviceID, String friendlyName, XmlDocument configuration)
            : base(
            deviceID,
            friendlyName,
            configuration
            )
        {
            //default static value
            m_CurrentState = ShutterState.Intermediate;
            // Init devices
            InitializeDevice();
            //configuration reading
            ReadConfiguration(configuration);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        /// <param name="configuration"></param>
        public KnxMixedShutterBlind(Int32 deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(
            deviceID,
            urn,
            friendlyName,
            configuration
            )
        {
            //default static value
            m_CurrentState = ShutterState.Intermediate;
            // Init devices
            InitializeDevice();
            //configuration reading
            ReadConfiguration(configuration);
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Read configuration
        /// </summary>
        /// <param name="config"></param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Adds defaults for this device's extra settings after the base metadata; the two
        /// automation addresses default to empty, which disables automation orders.
        /// </summary>
        public override void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            base.PopulateMetadatasOverride(parameters);
            AddMetadata("UseSunTracking", "None");
            AddMetadata("UseWeatherComfort", "False");
            AddMetadata("UseWindAlarm", "False");
            AddMetadata("UseFrostAlarm", "False");
            AddMetadata("AutomationActivationAddress", string.Empty);
            AddMetadata("AutomationActivationIndicationAddress", string.Empty);
        }

        /// <summary>
        /// Read target enable for state command.
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            // Plain accessor over m_DeviceReadingIndication, exposed as a configuration attribute
            // so the reader can set it.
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
        /// Reconfigures in place. The address list is cleared under a lock on the list object
        /// itself and the same instance is kept. ConfigureDevice then rereads addresses, and
        /// ReadMetadataValues runs last, once metadata has been repopulated.
        /// </summary>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);
        }

        /// <summary>
        /// Open
        /// </summary>
        public override void Open()
        {
            // Open sends 0x00 and Close sends 0x01 on the up/down address; with no address
            // configured nothing is sent.
            if ((m_UpDownAddress != null) && (m_UpDownAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 0x00, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName + " URN :  " + Urn + " Open Order");
                }
            }
        }

        /// <summary>
        /// Close
        /// </summary>
        public override void Close()
        {
            if ((m_UpDownAddress != null) && (m_UpDownAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 0x01, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName + " URN :  " + Urn + " Close Order");
                }
            }
        }

        /// <summary>
        /// Stop
        /// </summary>
        public override void Stop()
        {
            // Stop sends 0x01 on the stop address and is logged, unlike the step orders below.
            if ((m_StopAddress != null) && (m_StopAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_StopAddress, 0x01, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName + " URN :  " + Urn + " Stop Order");
                }
            }
        }

        /// <summary>
        /// Step up
        /// </summary>
        public override void StepUp()
        {
            // StepUp sends 0x00 and StepDown sends 0x01 on the same stop address that Stop uses.
            if ((m_StopAddress != null) && (m_StopAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_StopAddress, 0x00, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Step down
        /// </summary>
        public override void StepDown()
        {
            if ((m_StopAddress != null) && (m_StopAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_StopAddress, 0x01, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Send inclination
        /// </summary>
        /// <param name="inclination"></param>
        protected void SendInclination(Int32 inclination)
        {
            // Any failure while converting or sending is logged at error level and swallowed, so a
            // bad inclination never throws to the caller.
            try
            {
                if ((m_InclinationTargetAddress != null) && (m_InclinationTargetAddress != ""))
                {
                    // The byte stays 0x00 only in mode None, and in that mode nothing is sent.
                    Byte eis6 = 0x00;
                    switch (PositionInclinationMode)
                    {
                        case PositionInclinationMode.PositionInclinationPerCent:
                            eis6 = KnxConverters.PercentToEIS6(inclination);
                            break;
                        case PositionInclinationMode.PositionPerCentInclinationDegree:
                            // The percentage is scaled to degrees before encoding: 50 becomes
                            // 90.0° and 100 becomes 180.0°.
                            eis6 = KnxConverters.AngleToEIS6((inclination * 180.0) / 100.0);
                            break;
                    }
                    if (PositionInclinationMode != PositionInclinationMode.None)
                    {
                        KnxMessage knxMessage2 = new KnxMessage(m_InclinationTargetAddress, eis6, false, m_DelayAfterSend);
                        FireKnxMessage(knxMessage2);
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName + " URN :  " + Urn
                                + " SendInclination " + inclination);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                logger.Error(DateTime.Now + " KnxMixedShutterBlind SendInclination " + e.Message, e);
            }
                                          }

        /// <summary>
        /// The status is always recorded, but it is published and raised as a Command-type change
        /// only while UseWindAlarm is set; otherwise it waits for UseWindAlarm to be enabled.
        /// </summary>
        public override void SetWindAlarmStatus(bool isWind)
        {
            m_IsWindAlarm = isWind;
            if (UseWindAlarm)
            {
                m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                FirePropertyChangedEvent("IsWindAlarm", m_IsWindAlarm, FieldBusMessageType.Command);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event " + "KNXMixedShutterBlind IsWindAlarm  : "
                        + m_IsWindAlarm.ToString() + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Set Frost alarm status
        /// </summary>
        public override void SetFrostAlarmStatus(bool isFrost)
        {
            // Same pattern as SetWindAlarmStatus: the value is stored always and published only
            // while UseFrostAlarm is true.
            m_IsFrostAlarm = isFrost;
            if (UseFrostAlarm)
            {
                m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                FirePropertyChangedEvent("IsFrostAlarm", m_IsFrostAlarm, FieldBusMessageType.Command);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event " + "KNXMixedShutterBlind IsFrostAlarm  : "
                        + m_IsFrostAlarm.ToString() + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Configure device
        /// </summary>
        /// <param name="config"></param>
        private void ConfigureDevice(XmlDocument config)
        {
            //Reading the parameters sections of the XmlDevice in order to populate the value class
            PopulateMetadatas(config);
            // PopulateMetadatas must run first so the key check sees the parsed parameters.
            // Configurations without ShutterStateMode get OneByte added, so they keep using the
            // single state address.
            if (!m_Properties.Metadata.ContainsKey("ShutterStateMode"))
            {
                //Upward compatibility adding ShutterStateMode to the Device Configuration
                AddDeviceParametersMetadata("ShutterStateMode", "OneByte", true);
            }

            //read configuration
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Fire event KNX message
        /// </summary>
        /// <param name="knxMessage"></param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber the message is silently dropped, so orders sent before anyone
            // subscribes to KnxMessage are lost.
            if (m_KnxMessage != null)
            {
                m_KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Send position
        /// </summary>
        /// <param name="position"></param>
        private void SendPosition(Int32 position)
        {
            // Exceptions are logged at error level and not rethrown, so the PositionTarget setter
            // never fails because of the bus.
            try
            {
                if ((m_PositionTargetAddress != null) && (m_PositionTargetAddress != ""))
                {
                    // The percentage indexes a table that holds the bus byte; callers must keep
                    // position in 0..100, which the PositionTarget setter guarantees, and an
                    // out-of-range index is only logged.
                    KnxMessage knxMessage = new KnxMessage(m_PositionTargetAddress,
                        ((Byte)(KnxConverters.CONVERTDIMVALPRODTODATAPOINT[position])), false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " KnxMixedShutterBlind " + FriendlyName + " URN :  " + Urn
                            + " SendPosition " + position);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(DateTime.Now + " KnxMixedShutterBlind SendPosition " + e.Message, e);
            }
                                              }

        /// <summary>
        /// Initialize device
        /// </summary>
        private void InitializeDevice()
        {
            // Must run before ReadConfiguration in both constructors, and UpdateDevice relies on
            // the list being non-null.
            ListOfAddressToRegister = new List<string>();
        }

        private void SendTwoBitsState(KnxMessage knxMessage)
        {
            // Convert open and close to shutter state
            if (m_ShutterStateMode == ShutterStateMode.TwoBytes)
            {
                // The two flags form a truth table: open only gives Opened, close only gives
                // Closed, and both set or both clear give Unknown.
                if ((m_OpenState && m_CloseState) || (!m_OpenState && !m_CloseState))
                {
                    CurrentStateUpdate = ShutterState.Unknown;
                }
                else if (m_OpenState && !m_CloseState)
                {
                    CurrentStateUpdate = ShutterState.Opened;
                }
                else
                {
                    CurrentStateUpdate = ShutterState.Closed;
                }
                // Raised after every open or close feedback, even when the combined state did not
                // change.
                FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
            }
        }
        #endregion methods
    }
}
