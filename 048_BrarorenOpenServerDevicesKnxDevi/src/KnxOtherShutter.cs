using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using log4net;
using System;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.Enumerations;
using System.Collections.Generic;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Converters;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Defines a other shutter as a knx device
    /// </summary>
    /// <remarks>
    /// an other shutter is a knx device that is finally other-representating 
    /// a shutter, blind or anything else who goes up and down
    /// </remarks>
    public class KnxOtherShutter : AOtherShutter, IKnxDevice
    {

        #region Variables

        /// <summary>
        /// Field/variable which is used for the log recording Object
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #endregion

        #region Events

        /// <summary>
        /// Event triggered when a Knx message has to be sent to the controller
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        #endregion

        #region Constructors

        #region KnxOtherShutter

        /// <summary>
        /// KnxOtherShutter
        /// </summary>
        /// <param name="deviceID">Tag of the device</param>
        /// <param name="friendlyName">Name of the device</param>
        /// <param name="configuration">Configuration declaration from XML</param>
        public KnxOtherShutter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The state starts as Unknown until the first state message arrives from the bus.
            m_CurrentState = ShutterState.Unknown;
            // The address list must exist before the configuration is read, because reading it may
            // add addresses to the list.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        #region KnxOtherShutter

        /// <summary>
        /// KnxOtherShutter
        /// </summary>
        /// <param name="deviceID">Tag of the device</param>
        /// <param name="urn">Urn of the device</param>
        /// <param name="friendlyName">Name of the device</param>
        /// <param name="configuration">Configuration declaration from XML</param>
        public KnxOtherShutter(int deviceID,string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_CurrentState = ShutterState.Unknown;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        #endregion

        #region Variables

        /// <summary>
        /// Field/Variable which is to contain the value of the property ListOfAddressToRegister implements IKnxDevice.ListOfAddressToRegister
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        /// <summary>
        /// Field/Variable which is to contain the value of the property StopAddress
        /// </summary>
        protected string m_StopAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property UpDownAddress
        /// </summary>
        protected string m_UpDownAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property StateAddress
        /// </summary>
        protected string m_StateAddress;
        /// <summary>
        /// Field/Variable which is to contain the position target address
        /// </summary>
        protected string m_PositionTargetAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property OpenStateAddress
        /// </summary>
        protected string m_OpenStateAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property CloseStateAddress
        /// </summary>
        protected string m_CloseStateAddress;
        //Automation
        /// <summary>
        /// Field/Variable which is to contain the value of the property AutomationActivationTargetAddress
        /// </summary>
        protected string m_AutomationActivationTargetAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property AutomationActivationStatusAddress
        /// </summary>
        protected string m_AutomationActivationStatusAddress;
        /// <summary>
        /// This variable is used to define how the system knows the device powerState 
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>   
        /// This variable is used to define the delay between each consecutive read/write 
        /// </summary>
        protected int m_DelayAfterSend;
        /// <summary>
        /// This variable is used to define how the device is driven by the sun tracking
        /// </summary>
        protected Front m_UseSunTracking;
        /// <summary>
        /// This variable is used to define if the device can use weather comfort
        /// </summary>
        protected bool m_UseWeatherComfort;
        /// <summary>
        /// This variable is used to define if the device can use wind alarm
        /// </summary>
        protected bool m_UseWindAlarm;
        /// <summary>
        /// This variable is used to define if the device can use frost alarm
        /// </summary>
        protected bool m_UseFrostAlarm;

        #endregion

        #region Properties

        #region ShutterTargetPosition

        /// <summary>
        /// Get or set the position should be reached by the device in percent
        /// </summary>
        public override int PositionTarget
        {
            get
            {
                return base.PositionTarget;
            }
            set
            {
                SendPosition(value);
            }
        }

        #endregion

        #region ShutterCurrentPosition

        /// <summary>
        /// Get or set the current position of the device in percent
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

        #endregion

        #region AutomationActivation

        /// <summary>
        /// Gets or sets If automation is activated on the shutter
        /// </summary>
        public override bool ShutterAutomationActivationTarget
        {
            get
            {
                return m_ShutterAutomationActivation;
            }
            // The bus value is the inverse of the requested value. Asking for automation on sends
            // false, and asking for it off sends true.
            set
            {
                // With no automation target address configured, the order is dropped without any
                // message or log entry.
                if (null != m_AutomationActivationTargetAddress && "" != m_AutomationActivationTargetAddress)
                {
                    KnxMessage msg = new KnxMessage(m_AutomationActivationTargetAddress, !value, m_DelayAfterSend);
                    FireKnxMessage(msg);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " KnxOtherShutter " + FriendlyName + " URN :  " + Urn + " AutomationActivation Order : " + value);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region IKnxDevice Members

        #region ListOfAddressToRegister

        /// <summary>
        /// Gets or sets the list of all the addresses which have to be registred in the controller to be 
        /// able to receive the KNX message on desired addresse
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



        #region KNXFieldBusMessage

        /// <summary>
        /// This function is called by the controller when a Knx message has been receive on the bus to this device
        /// </summary>
        /// <param name="knxMessage">KnxMessage</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;

            try
            {
                // The branches form an else-if chain, so a message matches only the first branch
                // whose address and state mode fit. One-byte state messages are used only in
                // OneByte mode, and open/close messages only in TwoByte mode.
                if (knxMessage.GroupAddress == m_StateAddress && m_ShutterStateMode == ShutterStateMode.OneByte)
                {
                    if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length > 0)
                    {
                        // take only the last two bits
                        int temp = (knxMessage.MessageObjects[0] & 0x03);
                        if (temp == 1 || temp == 2 || temp == 0)
                            CurrentStateUpdate = (ShutterState)temp;
                        else
                            CurrentStateUpdate = ShutterState.Unknown;


                        // The event is raised for every state message, even when the state did not
                        // change.
                        FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_OpenStateAddress && m_ShutterStateMode == ShutterStateMode.TwoBytes)
                {
                    // The open and close flags arrive in separate messages. Each one is stored,
                    // and then the state is worked out again from both stored flags.
                    if (knxMessage.MessageObjects != null)
                    {
                        m_OpenState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_CloseStateAddress && m_ShutterStateMode == ShutterStateMode.TwoBytes)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_CloseState = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        SendTwoBitsState(knxMessage);
                    }
                }
                else if (knxMessage.GroupAddress == m_AutomationActivationStatusAddress && knxMessage.MessageObjects != null)
                {
                    // The status value is inverted in the same way as the order sent in
                    // ShutterAutomationActivationTarget, so bus value true means automation off.
                    ShutterAutomationActivation = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("ShutterAutomationActivation", m_ShutterAutomationActivation, knxMessage.MessageType);
                }
            }
            catch (ArgumentException e)
            {
                // A conversion failure is only logged, and only when Info logging is on. No state
                // is changed.
                if (logger.IsInfoEnabled)
                {
                    string messageData = string.Empty;

                    if (knxMessage.MessageObjects != null)
                    {
                        // Gives the raw bytes as dash-separated hex for the log, for example
                        // "01-00".
                        messageData = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageData + e.Message, e);
                }
            }
        }

        #endregion

        #region KnxAutomationActivationTargetAddress

        /// <summary>
        /// Gets or sets the telegram address for automation
        /// </summary>
        [DeviceConfigurationAttribute("AutomationActivationAddress", AttributeTypeEnum.KnxAddress)]
        public string AutomationActivationTargetAddress
        {
            get
            {
                return m_AutomationActivationTargetAddress;
            }
            set
            {
                m_AutomationActivationTargetAddress = value;
            }
        }

        #endregion

        #region KnxAutomationActivationStatusAddress

        /// <summary>
        /// Gets or sets the telegram address to know the automation status of the shutter
        /// </summary>
        [DeviceConfigurationAttribute("AutomationActivationIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string AutomationActivationStatusAddress
        {
            get
            {
                return m_AutomationActivationStatusAddress;
            }
            set
            {
                m_AutomationActivationStatusAddress = value;
            }
        }

        #endregion

        #region KnxStopAddress

        /// <summary>
        /// Get, set the Stop address that allows to stop the shutter when the device is in motion
        /// </summary>
        [DeviceConfigurationAttribute("StopAddress", AttributeTypeEnum.KnxAddress)]
        public string StopAddress
        {
            get
            {
                return m_StopAddress;
            }
            set
            {
                m_StopAddress = value;
            }
        }

        #endregion

        #region KnxUpDownAddress

        /// <summary>
        /// Get, set the UpDownAddress assigned to the device
        /// </summary>
        [DeviceConfigurationAttribute("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public string UpDownAddress
        {
            get
            {
                return m_UpDownAddress;
            }
            set
            {
                m_UpDownAddress=value;
            }
        }

        #endregion

        #region KnxStateAddress

        /// <summary>
        /// Get, Set the StateAddress assigned to the device
        /// </summary>
        [DeviceConfigurationAttribute("StateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StateAddress
        {
            get
            {
               return  m_StateAddress;
            }
            set
            {
                m_StateAddress=value;
            }
        }

        #endregion

        #region KnxOpenStateAddress

        /// <summary>
        /// Get, Set the OpenStateAddress assigned to the device
        /// </summary>
        [DeviceConfigurationAttribute("OpenStateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string OpenStateAddress
        {
            get
            {
                return m_OpenStateAddress;
            }
            set
            {
                m_OpenStateAddress = value;
            }
        }

        #endregion

        #region KnxCloseStateAddress

        /// <summary>
        /// Get, Set the CloseStateAddress assigned to the device
        /// </summary>
        [DeviceConfigurationAttribute("CloseStateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string CloseStateAddress
        {
            get
            {
                return m_CloseStateAddress;
            }
            set
            {
                m_CloseStateAddress = value;
            }
        }

        #endregion

        #region UseSunTracking

        /// <summary>
        /// Gets or sets the UseSunTracking
        /// </summary>
        [DeviceConfigurationAttribute("UseSunTracking", AttributeTypeEnum.Front)]
        public Front UseSunTracking
        {
            get
            {
                return m_UseSunTracking;
            }
            set
            {
                m_UseSunTracking = value;
                // The new value is also written into the metadata as text, so the stored
                // configuration follows the property.
                m_Properties.ModifyMetadataValue("UseSunTracking", m_UseSunTracking.ToString());
            }
        }

        #endregion

        #region UseWeatherComfort

        /// <summary>
        /// Gets or sets if device can use weather comfort
        /// </summary>
        [DeviceConfigurationAttribute("UseWeatherComfort", AttributeTypeEnum.Boolean)]
        public bool UseWeatherComfort
        {
            get
            {
                return m_UseWeatherComfort;
            }
            set
            {
                m_UseWeatherComfort = value;
                // The new value is also written into the metadata as text, for example "True".
                m_Properties.ModifyMetadataValue("UseWeatherComfort", m_UseWeatherComfort.ToString());
            }
        }

        #endregion

        #region UseWindAlarm

        /// <summary>
        /// Gets or sets if device can use wind alarm
        /// </summary>
        [DeviceConfigurationAttribute("UseWindAlarm", AttributeTypeEnum.Boolean)]
        public bool UseWindAlarm
        {
            get
            {
                return m_UseWindAlarm;
            }
            set
            {
                // Turning the wind alarm on shows the last alarm status received, which
                // SetWindAlarmStatus keeps even while the alarm is off. Turning it off always
                // shows false.
                if (value)
                {
                    m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                }
                else
                {
                    m_Properties.ModifyPropertyValue("IsWindAlarm", false);
                }

                // The flag is set after the property is written, so this setter never reads its
                // own new value.
                m_UseWindAlarm = value;
            }
        }

        #endregion

        #region UseFrostAlarm

        /// <summary>
        /// Gets or sets if device can use frost alarm
        /// </summary>
        [DeviceConfigurationAttribute("UseFrostAlarm", AttributeTypeEnum.Boolean)]
        public bool UseFrostAlarm
        {
            get
            {
                return m_UseFrostAlarm;
            }
            set
            {
                // Turning the frost alarm on shows the last alarm status received. Turning it off
                // always shows false.
                if (value)
                {
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                }
                else
                {
                    m_Properties.ModifyPropertyValue("IsFrostAlarm", false);
                }

                m_UseFrostAlarm = value;
            }
        }

        #endregion

        #region KnxDelayAfterSend

        /// <summary>
        /// Get, set the delay after each message sent to the device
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

        #region GroupAggregationExclusion

        /// <summary>
        /// Gets or sets the GroupAggregationExclusion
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

        #endregion

        #region DeviceReadingIndication

        /// <summary>
        /// Gets or sets the DeviceReadingOrderIndication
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

        #endregion

        #endregion

        #region Methods

        #region ReadConfiguration

        /// <summary>
        /// Sets the KnxOtherShutter configuration.
        /// </summary>
        /// <param name="config">Configuration from xml file.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        #endregion

        #region PopulateMetadatas

        /// <summary>
        /// Populates the device specific metadatas.
        /// </summary>
        public override void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            base.PopulateMetadatasOverride(parameters);

            // These are default metadata values for the shutter-only settings. The configuration
            // read afterwards may replace them.
            AddMetadata("UseSunTracking", "None");
            AddMetadata("UseWeatherComfort", "False");
            AddMetadata("UseWindAlarm", "False");
            AddMetadata("UseFrostAlarm", "False");
            AddMetadata("AutomationActivationAddress", string.Empty);
            AddMetadata("AutomationActivationIndicationAddress", string.Empty);
        }


        #endregion

        #region UpdateDevice

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <param name="friendlyName">Friendly name.</param>
        /// <param name="config">Device configuration.</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                // Clearing the list under its own lock lets any other code that locks the same
                // list see it either before or after the clear. The addresses are then rebuilt
                // from the new configuration.
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;

            ConfigureDevice(config);
            // The metadata values are read again after configuring, so the settings stored in
            // metadata match the new configuration.
            ReadMetadataValues(config);
        }

        #endregion

        #region Open

        /// <summary>
        /// Opens the shutter
        /// </summary>
        public override void Open()
        {
            // With no up/down address configured, the order is dropped.
            if (null != m_UpDownAddress && "" != m_UpDownAddress)
            {
                // On the up/down address, 0 means up (open) and 1 means down (Close sends 1).
                KnxMessage msg = new KnxMessage(m_UpDownAddress, Convert.ToByte(0), true, m_DelayAfterSend);
                FireKnxMessage(msg);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " OtherShutter " + FriendlyName + " URN :  " + Urn + " Open Order");
                }
            }
        }

        #endregion

        #region Close
        /// <summary>
        /// Closes the shutter
        /// </summary>
        public override void Close()
        {
            if (null != m_UpDownAddress && "" != m_UpDownAddress)
            {
                // On the up/down address, 1 means down. Open sends 0 on the same address.
                KnxMessage msg = new KnxMessage(m_UpDownAddress, Convert.ToByte(1), true, m_DelayAfterSend);
                FireKnxMessage(msg);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " OtherShutter " + FriendlyName + " URN :  " + Urn + " Close Order");
                }
            }
        }

        #endregion

        #region Stop

        /// <summary>
        /// Send the stop command to the shutter
        /// </summary>
        public override void Stop()
        {
            // Stop uses its own address. With no stop address configured, the order is dropped.
            if (null != m_StopAddress && "" != m_StopAddress)
            {
                KnxMessage msg = new KnxMessage(m_StopAddress, Convert.ToByte(1), true, m_DelayAfterSend);
                FireKnxMessage(msg);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " OtherShutter " + FriendlyName + " URN :  " + Urn + " Stop Order");
                }
            }
        }

        #endregion


        #region SetWindAlarmStatus

        ///<summary>
        /// Set the wind alarm status on the shutter
        ///</summary>
        ///<param name="isWind">Wind alarm status</param>
        public override void SetWindAlarmStatus(bool isWind)
        {
            // The status is always stored, even when wind alarm is off, so enabling UseWindAlarm
            // later shows the latest value.
            m_IsWindAlarm = isWind;
            // The property and the event are updated only while wind alarm is enabled.
            if (UseWindAlarm)
            {
                m_Properties.ModifyPropertyValue("IsWindAlarm", m_IsWindAlarm);
                FirePropertyChangedEvent("IsWindAlarm", m_IsWindAlarm, FieldBusMessageType.Command);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event KNXOtherShutter IsWindAlarm  : " + m_IsWindAlarm + " urn : " + Urn);
                }
            }
        }

        #endregion

        #region SetFrostAlarmStatus

        ///<summary>
        /// Set the frost alarm status on the shutter
        ///</summary>
        ///<param name="isFrost">Frost alarm status</param>
        public override void SetFrostAlarmStatus(bool isFrost)
        {
            // The status is always stored, even when frost alarm is off, so enabling UseFrostAlarm
            // later shows the latest value.
            m_IsFrostAlarm = isFrost;
            // The property and the event are updated only while frost alarm is enabled.
            if (UseFrostAlarm)
            {
                m_Properties.ModifyPropertyValue("IsFrostAlarm", m_IsFrostAlarm);
                FirePropertyChangedEvent("IsFrostAlarm", m_IsFrostAlarm, FieldBusMessageType.Command);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event KNXOtherShutter IsFrostAlarm  : " + m_IsFrostAlarm + " urn : " + Urn);
                }
            }
        }

        #endregion

        #region ConfigureDevice

        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">Configuration from file.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);

            // A device whose configuration has no state mode defaults to OneByte. This is added
            // before the reader runs, so the reader can find and apply the mode.
            if (false == m_Properties.Metadata.ContainsKey("ShutterStateMode"))
            {
                AddDeviceParametersMetadata("ShutterStateMode", ShutterStateMode.OneByte.ToString(), true);
            }

            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        #endregion

        #region FireKnxMessage

        /// <summary>
        /// Fires the knx message event.
        /// </summary>
        /// <param name="knxMessage">Knx Message.</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        #endregion

        #region InitializeDevice

        /// <summary>
        /// Initializes the device.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion

        #region SendPosition

        /// <summary>
        /// Send the wanted position order to the device
        /// </summary>
        /// <param name="position">Wanted position of the device</param>
        private void SendPosition(int position)
        {
        }

        #endregion

        #region SendTwoBitsState

        /// <summary>
        /// Updates the shutter state in the two button mode
        /// </summary>
        private void SendTwoBitsState(KnxMessage knxMessage)
        {
            if (m_ShutterStateMode == ShutterStateMode.TwoBytes)
            {
                // Both flags on or both off mean Stopped. Only open means Opening, and only close
                // means Closing.
                if ((m_OpenState && m_CloseState) || (!m_OpenState && !m_CloseState))
                {
                    CurrentStateUpdate = ShutterState.Intermediate;
                }
                else if (m_OpenState && !m_CloseState)
                {
                    CurrentStateUpdate = ShutterState.Opening;
                }
                else
                {
                    CurrentStateUpdate = ShutterState.Closing;
                }

                // The event is raised after every open or close message, even when the state
                // worked out is the same as before.
                FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
            }
        }

        #endregion

        #endregion

    }
}
