/*
 * Drives a KNX dimmable light in both directions. Outbound, PowerStateTarget sends a boolean
 * switch telegram to the target address, and StepUp, StepDown and Stop send one relative-dimming
 * byte to the dimming control address, all through the KnxMessage event. Inbound,
 * KNXFieldBusMessage maps status-address telegrams to the power state and load-level-status
 * telegrams to the load level, then raises property-changed events. A timer layer switches the
 * light for a configured duration and reverses the switch when the timer stops. Changing the timer
 * mode or duration resets the timer state first, and so does setting a non-null timer
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Framework.Types;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// KNX binding for ARelativeDimmableLight. It keeps three group addresses: status, load-level
    /// status and dimming control. Switching orders go to the target address.
    /// </summary>
    public class KnxRelativeDimmableLight : ARelativeDimmableLight, IKnxDevice
    {
        /// <summary>
        /// consumer log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region Fields

        /// <summary>
        /// list of Address to register
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Group address that reports on/off; telegrams on it update the power state.
        /// </summary>
        protected string m_StatusAddress;

        /// <summary>
        /// adress for peripherique to access
        /// </summary>
        protected string m_TargetAddress;

        /// <summary>
        /// Delay handed to every outgoing telegram, 0 unless configured.
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Backing field for DeviceReadingIndication, which this class only stores and returns.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Group address that reports the load level; the first payload byte of its telegrams is
        /// looked up in a converter table.
        /// </summary>
        private string m_LoadLevelStatusAddress;

        /// <summary>
        /// Group address for the relative dimming bytes sent by StepUp, StepDown and Stop; with no
        /// address set, those three send nothing.
        /// </summary>
        private string m_DimmingControlAddress;

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [knx message].
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion

        #region Properties Device Instance
        #region Target value
        /// <summary>
        /// Reading returns the stored power state. Writing only sends the order and leaves
        /// m_Powerstate to be updated by a later status telegram.
        /// </summary>
        public override bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // With a null or empty target address, nothing is sent and nothing is logged.
                if ((m_TargetAddress != null) && (string.Empty != m_TargetAddress))
                {
                    KnxMessage knxmessage =
                            new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxmessage);

                    // log a debug message
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + 
                                     " RelativeDimmableLight " + FriendlyName +
                                     " URN :  " + Urn + 
                                     " PowerState Order : " + value);
                    }
                }
            }
        }
        #endregion
        #region Device Configuration Atributes
        /// <summary>
        /// Sets the duration of the timer
        /// </summary>
        /// <value>The duration of the timer.</value>
        [DeviceConfigurationAttribute("TimerDuration", 
        AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            get
            {
                return m_TimerConfiguration.TimerDuration;
            }
            // Storing a new duration also sets the timer state to not running. If a timer was
            // running, its switching is undone at once (see TimerStateTarget).
            set
            {
                m_TimerConfiguration.TimerDuration = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Sets the timer mode.
        /// </summary>
        /// <value>The timer mode.</value>
        [DeviceConfigurationAttribute("TimerActivation", 
        AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get
            {
                return m_TimerConfiguration.TimerMode;
            }
            set
            {
                // The mode is stored before the reset, so the reset undoes the running timer
                // according to the new mode. For example, changing from TimerON to TimerOFF
                // mid-run switches the light on instead of off.
                m_TimerConfiguration.TimerMode = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [group aggregation exclusion].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [group aggregation exclusion]; otherwise, <c>false</c>.
        /// </value>
        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        /// <summary>
        /// Gets or sets the timer configuration.
        /// </summary>
        /// <value>The timer configuration.</value>
        public override TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }
            set
            {
                // A null value is ignored and the current configuration stays.
                if (value != null)
                {
                    // Each of these setters resets the timer state, so a running timer ends before
                    // the new values take effect.
                    TimerMode = value.TimerMode;
                    TimerDuration = value.TimerDuration;
                    StopTimer();

                    // the configurationManager does not trigger the Update metadata 3rd part in the property bag,
                    // so I added this to trigger the update of the metadata to be canged in xml
                    SetMetadata("TimerDuration", value.TimerDuration.ToString());

                }
            }
        }


        /// <summary>
        /// Gets or sets the timer state.
        /// </summary>
        /// <value>The state of the timer.</value>
        public override TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }
            set
            {
                // A start in Disabled mode changes nothing. In the other modes the light is
                // switched first, then the timer is restarted.
                if (value == TimerState.TimerIsRunning)
                {
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            // TimerON switches the light on for the duration, and TimerOFF
                            // switches it off.
                            SetTarget(true);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            SetTarget(false);
                        }
                        m_TimerState = value;
                        // Any earlier timer is stopped before the new one starts, so a second
                        // start restarts the countdown with the full duration.
                        StopTimer();
                        // Keeps the Guid returned for the started timer; the stop branch resets it
                        // to Guid.Empty.
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // Stopping reverses the timed action only if a timer was running. A TimerON
                    // run switches the light off and a TimerOFF run switches it back on. In any
                    // other case no telegram is sent.
                    if (m_TimerState == TimerState.TimerIsRunning &&
                        m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                    {
                        SetTarget(false);
                    }
                    else if (m_TimerState == TimerState.TimerIsRunning &&
                        m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                    {
                        SetTarget(true);
                    }
                    m_TimerState = TimerState.TimerNotRunning;
                    m_EndOfTimerMessageGuid = Guid.Empty;
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    m_TimerState = value;
                    StopTimer();
                }
                // Publishes the resulting state in every case, including a start in Disabled mode
                // that changed nothing.
                this.m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }
        #endregion
        #region Generic Device methods


        #endregion

        #endregion

        #region IKNXDevice Members

        /// <summary>
        /// Gets or sets the list of address to register.
        /// </summary>
        /// <value>The list of address to register.</value>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// treatment of incoming knx message
        /// </summary>
        /// <param name="knxMessage">incomming message</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message returns without logging.
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                // The status address is compared first. If both status addresses were configured
                // identically, only the power state would be updated.
                if (knxMessage.GroupAddress == m_StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                        {
                            // The first payload byte is read as a 1-bit EIS1 switch value.
                            PowerstateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                            FirePropertyChangedEvent("Powerstate", m_Powerstate, knxMessage.MessageType);
                        }
                }

                else if (knxMessage.GroupAddress == m_LoadLevelStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The raw first byte is used as the key into KnxConverters' conversion
                        // table, and the entry found becomes the load level.
                        LoadLevelUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("LoadLevel", m_LoadLevel, knxMessage.MessageType);
                        
                    }
                }
            }
            catch (ArgumentException argumentException)
            {
                // The exception is swallowed whether or not Info logging is enabled; only the log
                // line depends on the level.
                if (logger.IsInfoEnabled)
                {
                    string knxMessageData = string.Empty;

                    // message objects may be null (ex : PDU Read)
                    if (null != knxMessage.MessageObjects)
                    {
                        knxMessageData = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";

                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + knxMessageData + argumentException.Message, argumentException);
                }
            }
        }

        #endregion
        #region Device Configuration Atributes
        /// <summary>
        /// RegisterProperty is set here and on LevelStatusAddress, the two addresses this device
        /// listens on.
        /// </summary>
        [DeviceConfigurationAttribute("StatusAddress",
        AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StatusAddress
        {
            get { return m_StatusAddress; }
            set { m_StatusAddress = value; }
        }


        [DeviceConfigurationAttribute("TargetAddress",
        AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }

        /// <summary>
        /// The configuration entry is named LoadLevelStatusAddress, although the property is
        /// LevelStatusAddress.
        /// </summary>
        [DeviceConfigurationAttribute("LoadLevelStatusAddress",
        AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string LevelStatusAddress
        {
            get { return m_LoadLevelStatusAddress; }
            set { m_LoadLevelStatusAddress = value; }
        }

        [DeviceConfigurationAttribute("DimmingControlAddress",
        AttributeTypeEnum.KnxAddress)]
        public string DimmingControlAddress
        {
            get { return m_DimmingControlAddress; }
            set { m_DimmingControlAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend",
        AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// These defaults are assigned after the base constructor and before configuration is read,
        /// so they override whatever the base set.
        /// </summary>
        public KnxRelativeDimmableLight(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // default state is off
            m_Powerstate = false;

            // default load level is unknown
            m_LoadLevel = -1;

            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxRelativeDimmableLight(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            // default state is off
            m_Powerstate = false;

            // default load level is unknown
            m_LoadLevel = -1;

            InitializeDevice();
            ReadConfiguration(configuration);

        }
        #endregion

        #region Configuration

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Gets or sets the device reading indication.
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication",
        AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Unlike the constructors, this path also rereads the dimming step from the new
        /// configuration after the KNX settings are applied.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadDimmingStepValue(config);
        }

        public override void StepUp()
        {
            if ((m_DimmingControlAddress != null) && (string.Empty != m_DimmingControlAddress))
            {
                // In the KNX 4-bit relative dimming format, bit 3 (value 8) selects upward and the
                // low bits carry the step code. A DimmingStep of 3 sends 8 + 3 = 11.
                byte datasend = (byte)(8 + (byte)DimmingStep);
                KnxMessage knxmessage = new KnxMessage(m_DimmingControlAddress, datasend, true
                    , this.m_DelayAfterSend);
                FireKnxMessage(knxmessage);

                // log a debug message
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + 
                                 " RelativeDimmableLight " + FriendlyName +
                                 " URN :  " + Urn + 
                                 " Step UP Order");
                }
            }
        }

        public override void StepDown()
        {
            if ((m_DimmingControlAddress != null) && (string.Empty != m_DimmingControlAddress))
            {
                // Without bit 3 the same step code means downward, so a DimmingStep of 3 sends 3.
                KnxMessage knxmessage = new KnxMessage(m_DimmingControlAddress, (byte)DimmingStep, true, this.m_DelayAfterSend);
                FireKnxMessage(knxmessage);

                // log a debug message
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + 
                                 " RelativeDimmableLight " + FriendlyName +
                                 " URN :  " + Urn + 
                                 " Step DOWN Order");
                }
            }
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public override void Stop()
        {
            if ((m_DimmingControlAddress != null) && (string.Empty != m_DimmingControlAddress))
            {
                // Byte 0 carries step code 0, which in the KNX 4-bit dimming format means stop
                // dimming.
                KnxMessage knxmessage = new KnxMessage(m_DimmingControlAddress, 0, true, this.m_DelayAfterSend);
                FireKnxMessage(knxmessage);

                // log a debug message
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + 
                                 " RelativeDimmableLight " + FriendlyName +
                                 " URN :  " + Urn +
                                 " Stop Order");
                }
            }
        }

        /// <summary>
        /// Metadata is populated first, then KnxConfigurationReader applies the KNX settings.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Fire KNX message event
        /// </summary>
        /// <param name="knxMessage">KNX message</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // if event subscribers exist
            if (KnxMessage != null)
            {
                // Subscribers run synchronously, so their exceptions surface in StepUp, StepDown,
                // Stop or the PowerStateTarget setter.
                KnxMessage(knxMessage);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only creates the empty address list. Both constructors call it before reading
        /// configuration.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion

    }

}
