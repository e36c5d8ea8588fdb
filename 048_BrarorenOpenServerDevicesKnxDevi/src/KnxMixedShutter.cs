/*
 * Controls a KNX shutter: open, close, stop, position and automation orders are sent as telegrams
 * through the KnxMessage event, and incoming status telegrams update state, position and
 * automation activation. The state has two modes. In OneByte mode the low two bits of one state
 * telegram are used. In TwoBytes mode separate open and closed boolean telegrams are combined by
 * SendTwoBitsState into one ShutterState. Wind and frost alarms are always recorded but published
 * only while UseWindAlarm or UseFrostAlarm is on. Configuration runs PopulateMetadatas, adds a
 * OneByte state-mode default if missing, then lets KnxConfigurationReader fill the attributed
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxMixedShutter : AMixedShutter, IKnxDevice
    {
        #region fields
        
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Outgoing telegrams are raised here; with no subscriber they are dropped silently.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        private List<string> m_ListOfAddressToRegister;

        #region Configuration fields
        protected string m_StopAddress;

        protected string m_UpDownAddress;

        protected string m_StateAddress;

        protected string m_PositionTargetAddress;

        protected string m_PositionStatusAddress;

        protected string m_OpenStateAddress;

        protected string m_CloseStateAddress;

        protected string m_AutomationActivationTargetAddress;

        protected string m_AutomationActivationStatusAddress;

        /// <summary>
        /// Passed unchanged to every outgoing KnxMessage built by this device.
        /// </summary>
        protected int m_DelayAfterSend;


        /// <summary>
        /// The four option fields below are mirrored into metadata or into published alarm
        /// properties by their property setters.
        /// </summary>
        protected Common.Enumerations.Front m_UseSunTracking;
        protected bool m_UseWeatherComfort;
        protected bool m_UseWindAlarm;
        protected bool m_UseFrostAlarm;

        #endregion

        #endregion


        #region constructors

        /// <summary>
        /// The base also receives the configuration; InitializeDevice then runs before
        /// ReadConfiguration so the state and address list exist before configuration is applied.
        /// </summary>
        public KnxMixedShutter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxMixedShutter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        /// <summary>
        /// The setter clamps to 0–100 before sending, e.g. 130 becomes 100 and -5 becomes 0, which
        /// keeps the conversion-table index in SendPosition within that range. Nothing is stored
        /// here; the getter still returns the base value.
        /// </summary>
        public override int PositionTarget
        {
            get
            {
                return base.PositionTarget;
            }
            set
            {
                if (value < 0)
                    value = 0;
                else if (value > 100)
                    value = 100;

                SendPosition(value);
            }
        }

        /// <summary>
        /// Reads and writes m_PositionTarget, the same field reported in the CurrentPosition change
        /// event when a position status telegram arrives.
        /// </summary>
        public override int CurrentPosition
        {
            get
            {
                return m_PositionTarget;
            }
            set
            {
                m_PositionTarget = value;
            }
        }

        public override bool ShutterAutomationActivationTarget
        {
            get
            {
                return m_ShutterAutomationActivation;
            }

            // The bus value is inverted (!value), so true on the bus means automation off;
            // KNXFieldBusMessage inverts the status telegram the same way. The local flag is not
            // changed until the status telegram comes back.
            set
            {
                if (m_AutomationActivationTargetAddress != null && m_AutomationActivationTargetAddress != "")
                {
                    KnxMessage knxMessage = new KnxMessage(m_AutomationActivationTargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " KnxMixedShutter " + FriendlyName + " URN :  " + Urn + " AutomationActivation Order : " + value);
                }
            }
        }

        #region IKnxDevice Members

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set
            {
                m_ListOfAddressToRegister = value;
            }
        }

        /// <summary>
        /// Matches group addresses in order: state, position, open state, closed state, automation
        /// status. The state and open/closed branches also require the matching state mode; if the
        /// address matches but the mode does not, evaluation falls through to the later branches.
        /// Only ArgumentException is caught and logged at Info level.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;
            try
            {
                if (knxMessage.GroupAddress == m_StateAddress && m_ShutterStateMode == ShutterStateMode.OneByte)
                {
                    if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length > 0)
                    {
                        // Masks to the two low bits, e.g. a byte of 0x06 gives 6 & 3 = 2. Any
                        // result that is not Opened, Closed or Intermediate is published as
                        // Unknown.
                        int state = knxMessage.MessageObjects[0] & 0x3;
                        if (state == (int)ShutterState.Opened || state == (int)ShutterState.Closed || state == (int)ShutterState.Intermediate)
                        {
                            CurrentStateUpdate = (ShutterState)state;
                            FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                        }
                        else
                        {
                            CurrentStateUpdate = ShutterState.Unknown;
                            FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_PositionStatusAddress)// It's PositionStatus
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The bus byte is used as an index into the conversion table to obtain the
                        // product's position value; only byte 0 is read.
                        CurrentPositionUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("CurrentPosition", m_PositionTarget, knxMessage.MessageType);
                    }

                }
                else if (knxMessage.GroupAddress == m_OpenStateAddress && m_ShutterStateMode == ShutterStateMode.TwoBytes)// It's OpenStateAddress
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Stores only this half of the pair; SendTwoBitsState recomputes the
                        // combined state from both stored flags.
                        m_OpenState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_CloseStateAddress && m_ShutterStateMode == ShutterStateMode.TwoBytes)// It's CloseStateAddress
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_CloseState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_AutomationActivationStatusAddress)// It's StatusAutomation
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Inverted to match the inversion applied when sending automation orders.
                        ShutterAutomationActivation = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("ShutterAutomationActivation", m_ShutterAutomationActivation, knxMessage.MessageType);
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

        #region device configuration properties

        /// <summary>
        /// Attribute names differ from property names: "AutomationActivationAddress" fills the
        /// target address and "AutomationActivationIndicationAddress" fills the status address.
        /// PopulateMetadatasOverride adds empty defaults under these same names.
        /// </summary>
        [DeviceConfiguration("AutomationActivationAddress", AttributeTypeEnum.KnxAddress)]
        public string AutomationActivationTargetAddress
        {
            get { return m_AutomationActivationTargetAddress; }
            set { m_AutomationActivationTargetAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("AutomationActivationIndicationAddress", AttributeTypeEnum.KnxAddress)]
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

        [DeviceConfiguration("StateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StateAddress
        {
            get { return m_StateAddress; }
            set { m_StateAddress = value; }
        }

        [DeviceConfiguration("PositionTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string PositionTargetAddress
        {
            get { return m_PositionTargetAddress; }
            set { m_PositionTargetAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("PositionStatusAddress", AttributeTypeEnum.KnxAddress)]
        public string PositionStatusAddress
        {
            get { return m_PositionStatusAddress; }
            set { m_PositionStatusAddress = value; }
        }

        [RegisterProperty]
        [DeviceConfiguration("OpenStateAddress", AttributeTypeEnum.KnxAddress)]
        public string OpenStateAddress
        {
            get { return m_OpenStateAddress; }
            set { m_OpenStateAddress = value; }
        }

        [DeviceConfiguration("CloseStateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string CloseStateAddress
        {
            get { return m_CloseStateAddress; }
            set { m_CloseStateAddress = value; }
        }

        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [DeviceConfiguration("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        /// <summary>
        /// Each assignment, including the one made by the configuration reader, also writes the
        /// value as a string into metadata so the two stay equal.
        /// </summary>
        [DeviceConfiguration("UseSunTracking", AttributeTypeEnum.Front)]
        public Common.Enumerations.Front UseSunTracking
        {
            get { return m_UseSunTracking; }
            set
            {
                m_UseSunTracking = value;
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
                m_Properties.ModifyMetadataValue("UseWeatherComfort", m_UseWeatherComfort.ToString());
            }
        }

        [DeviceConfiguration("UseWindAlarm", AttributeTypeEnum.Boolean)]
        public bool UseWindAlarm
        {
            get { return m_UseWindAlarm; }
            // Turning the option off forces the published IsWindAlarm to false. Turning it on
            // republishes m_IsWindAlarm, which SetWindAlarmStatus keeps up to date even while the
            // option is off.
            set
            {
                if (!value)
                    m_Properties.ModifyPropertyValue("IsWindAlarm", false);
                else
                    m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                m_UseWindAlarm = value;
            }
        }

        [DeviceConfiguration("UseFrostAlarm", AttributeTypeEnum.Boolean)]
        public bool UseFrostAlarm
        {
            get { return m_UseFrostAlarm; }
            // Same pattern as UseWindAlarm: off publishes false, on restores the last recorded
            // frost state.
            set
            {
                if (!value)
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", false);
                else
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                m_UseFrostAlarm = value;
            }
        }
        #endregion

        #region overrided ADevice's public methods

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Runs the base first, then adds defaults ("None", "False", empty addresses) for the
        /// options and automation addresses.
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

        private DeviceReadingIndication m_DeviceReadingIndication;
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        override public DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Unlike the constructors, this also calls ReadMetadataValues after reconfiguring. The
        /// address list is cleared under its own lock first.
        /// </summary>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister) { ListOfAddressToRegister.Clear(); }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);
        }

        #endregion

        #region IOpenShutter implementation

        /// <summary>
        /// Open sends 0 and Close sends 1 on the same UpDownAddress; Stop sends 1 on StopAddress.
        /// Each is skipped when its address is null or empty.
        /// </summary>
        public override void Open()
        {
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 0, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " KnxMixedShutter " + FriendlyName + " URN :  " + Urn + " Open Order");
            }
        }

        public override void Close()
        {
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " KnxMixedShutter " + FriendlyName + " URN :  " + Urn + " Close Order");
            }
        }

        public override void Stop()
        {
            if (m_StopAddress != null && m_StopAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " KnxMixedShutter " + FriendlyName + " URN :  " + Urn + " Stop Order");
            }
        }

        /// <summary>
        /// The flag is always recorded, so UseWindAlarm can republish it later; the property update
        /// and Command event happen only when the option is on.
        /// </summary>
        public override void SetWindAlarmStatus(bool isWind)
        {
            m_IsWindAlarm = isWind;
            if (UseWindAlarm) // only impact if UseWindAlarm true
            {
                m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                FirePropertyChangedEvent("IsWindAlarm", m_IsWindAlarm, Common.Enumerations.FieldBusMessageType.Command);
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ####Event KNXMixedShutter IsWindAlarm  : " + m_IsWindAlarm + " urn : " + Urn);
            }
        }

        /// <summary>
        /// Same rule as SetWindAlarmStatus, using UseFrostAlarm and IsFrostAlarm.
        /// </summary>
        public override void SetFrostAlarmStatus(bool isFrost)
        {
            m_IsFrostAlarm = isFrost;
            if (UseFrostAlarm) // only impact if UseFrostAlarm true
            {
                m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                FirePropertyChangedEvent("IsFrostAlarm", m_IsFrostAlarm, Common.Enumerations.FieldBusMessageType.Command);
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ####Event KNXMixedShutter IsFrostAlarm  : " + m_IsFrostAlarm + " urn : " + Urn);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        ///  Replace XML attributes with actual field values.
        /// </summary>
        /// <param name="config"></param>
        private void ConfigureDevice(XmlDocument config)
        {
            // The OneByte default is added only when the metadata lacks the key, and before the
            // reader runs, so the configured mode is in place when the reader applies
            // configuration.
            PopulateMetadatas(config);
            // If aggregation serial of the device is used, the device must be configurated with OneByte state mode.
            if (!m_Properties.Metadata.ContainsKey("ShutterStateMode"))
                this.AddDeviceParametersMetadata("ShutterStateMode", "OneByte", true);

            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null) KnxMessage(knxMessage);
        }

        /// <summary>
        /// Converts the clamped percentage through the table to a byte. Any exception is logged at
        /// Error level and swallowed, so a failed send never reaches the PositionTarget caller.
        /// </summary>
        private void SendPosition(int position)
        {
            try
            {
                if (m_PositionTargetAddress != null && m_PositionTargetAddress != "")
                {
                    KnxMessage knxMessage = new KnxMessage(m_PositionTargetAddress, (byte)KnxConverters.CONVERTDIMVALPRODTODATAPOINT[position], false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " KnxMixedShutter " + FriendlyName + " URN :  " + Urn + " SendPosition " + position);
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " KnxMixedShutter SendPosition " + ex.Message, ex);
            }
        }

        private void InitializeDevice()
        {
            // The state stays Unknown until the first state telegram is decoded.
            this.m_CurrentState = ShutterState.Unknown;
            this.ListOfAddressToRegister = new List<string>();
        }

        /// <summary>
        /// Open only gives Opened and closed only gives Closed; both true or both false give
        /// Intermediate. For example, an open=true telegram arriving while m_CloseState is still
        /// its initial false yields Opened.
        /// </summary>
        private void SendTwoBitsState(KnxMessage knxMessage)
        {
            if (m_ShutterStateMode == ShutterStateMode.TwoBytes)
            {
                if ((m_OpenState && m_CloseState) || (!m_OpenState && !m_CloseState))
                    CurrentStateUpdate = ShutterState.Intermediate;
                else if (m_OpenState && !m_CloseState)
                    CurrentStateUpdate = ShutterState.Opened;
                else
                    CurrentStateUpdate = ShutterState.Closed;

                FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
            }
        }

        #endregion
    }
}
