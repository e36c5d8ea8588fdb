/*
 * Drives a KNX switching output. Writing PowerStateTarget raises the KnxMessage event with a
 * message for the configured target group address. Incoming bus telegrams reach KNXFieldBusMessage
 * and update the power state only when they come from the status address. Both constructors create
 * the address list first and then hand the XML configuration to KnxConfigurationReader, which
 * fills the attributed properties and registers the status address. The timer properties share
 * m_TimerConfiguration and m_TimerState with the base class, and changing the mode or the duration
 * always resets the timer state through TimerStateTarget.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxBinaryOutput : ABinaryOutput, IKnxDevice
    {
        /// <summary>
        /// Uses the same log category as KnxBinarySensor and KnxConfigurationReader, so all KNX
        /// device output goes to one logger.
        /// </summary>
        private static readonly log4net.ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        #region Events Handler
        /// <summary>
        /// Backing delegate for the KnxMessage event; FireKnxMessage invokes it directly.
        /// </summary>
        private KnxMessageEventHandler KnxMessageEvent;

        #endregion

        #region Private Member
        /// <summary>
        /// Group addresses this device wants to receive. KnxConfigurationReader fills it and
        /// UpdateDevice clears it, both while locking on the list itself.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        #endregion Private Member

        #region protected MemberVariable
        /// <summary>
        /// Group address whose telegrams update the power state; KNXFieldBusMessage compares it by
        /// exact string equality.
        /// </summary>
        protected string m_StatusAddress;
        /// <summary>
        /// Group address that orders are sent to; when it is null or empty, writes to
        /// PowerStateTarget are dropped.
        /// </summary>
        protected string m_TargetAddress;
        private DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>
        /// Passed into every outgoing KnxMessage; it is read from the integer parameter
        /// "DelayAfterSend".
        /// </summary>
        protected int m_DelayAfterSend;


        #endregion protected MinmeberVariables

        #region Public EventHandler
        /// <summary>
        /// Subscriptions change under a lock on the instance, so concurrent add and remove calls do
        /// not lose handlers.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            add
            {
                lock (this)
                {
                    KnxMessageEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    KnxMessageEvent -= value;
                }
            }
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// The getter returns m_Powerstate, the status side, not the last order sent. The setter
        /// only builds and raises a message and does not assign m_Powerstate here.
        /// </summary>
        public override bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // With no target address configured, nothing is sent and nothing is logged.
                // Example: TargetAddress "0A01" and value true give new KnxMessage("0A01", true,
                // DelayAfterSend).
                if (m_TargetAddress != null && m_TargetAddress != "")
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " BinaryOutput " + FriendlyName + " URN :  " +
                                     Urn + " PowerState Order : " + value);
                    }
                }
            }
        }

        [DeviceConfigurationAttribute("TimerDuration", AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            get
            {
                return m_TimerConfiguration.TimerDuration;
            }
            set
            {
                m_TimerConfiguration.TimerDuration = value;
                // Any change stops a running timer. The TimerNotRunning branch of TimerStateTarget
                // calls SetTarget(false) when a TimerON timer was running.
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }


        /// <summary>
        /// Bound to the configuration parameter "TimerActivation", not "TimerMode". The reader
        /// matches on that name and parses it ignoring case.
        /// </summary>
        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get
            {
                return m_TimerConfiguration.TimerMode;
            }
            set
            {
                m_TimerConfiguration.TimerMode = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// A null value is ignored. Mode and duration are applied one after the other, each
        /// resetting the timer state, then StopTimer runs. The duration is written back to the
        /// metadata as its TimeSpan text, for example "00:05:00".
        /// </summary>
        public override TimerConfigurationData TimerConfiguration
        {
            get { return m_TimerConfiguration; }
            set
            {
                if (value != null)
                {
                    TimerMode = value.TimerMode;
                    TimerDuration = value.TimerDuration;
                    StopTimer();
                    //Update metadatas
                    SetMetadata("TimerDuration", value.TimerDuration.ToString());
                }
            }
        }

        /// <summary>
        /// Turns a start request into a SetTarget call plus a timer event, and a stop request into
        /// the opposite SetTarget call. Whatever the request, the resulting m_TimerState is
        /// published as the "TimerState" property.
        /// </summary>
        public override TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }
            set
            {

                if (value == TimerState.TimerIsRunning)
                {
                    // Start requests are ignored while the mode is TimerOFF, and m_TimerState
                    // keeps its old value. Example: TimerON with 5 minutes calls SetTarget(true)
                    // and asks for a 5-minute timer event.
                    if (m_TimerConfiguration.TimerMode != TimerMode.TimerOFF)
                    {
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            SetTarget(true);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            SetTarget(false);
                        }
                        m_TimerState = value;
                        // Any earlier timer is stopped before a new one is requested; the Guid
                        // that comes back is kept in m_EndOfTimerMessageGuid.
                        StopTimer();
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // The output is reverted only when a timer was actually running; stopping an
                    // idle timer changes only the state and the stored Guid.
                    if (m_TimerState == TimerState.TimerIsRunning && m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                    {
                        SetTarget(false);
                    }
                    else if (m_TimerState == TimerState.TimerIsRunning && m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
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
                m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }
        #endregion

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

        #region IKnxDevice Members

        /// <summary>
        /// Telegrams whose group address differs from StatusAddress, or that carry no data, are
        /// ignored. Only the first data byte is converted.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }
            try
            {
                if (knxMessage.GroupAddress == m_StatusAddress && knxMessage.MessageObjects != null)
                {
                    // Value from KNX Line must always be processed as the current value and not only when the value has change
                    // This is why we do not use the "PowerState" accessor where behaviors a set specific to switch command processing

                    PowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    // Raised on every matching telegram, whether or not the value changed, so
                    // listeners see each bus reading together with its message type.
                    FirePropertyChangedEvent("Powerstate", m_Powerstate, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                // A conversion ArgumentException is swallowed and the power state keeps its
                // previous value. The telegram is logged, with its bytes in hex, only when info
                // logging is on.
                if (logger.IsInfoEnabled)
                {
                    string strMessage = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        strMessage = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " +
                                 knxMessage.GroupAddress + strMessage + ex.Message, ex);
                }
            }
        }
        #endregion

        #region Public Properties (Knx Device Configuration)


        /// <summary>
        /// RegisterPropertyAttribute makes KnxConfigurationReader add this address to
        /// ListOfAddressToRegister; TargetAddress lacks it and is not registered. The reader stores
        /// the normalized form, in upper case and padded to four characters.
        /// </summary>
        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        public string StatusAddress
        {
            get { return m_StatusAddress; }
            set { m_StatusAddress = value; }
        }

        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }



        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        /// <summary>
        /// InitializeDevice must run before ReadConfiguration. The reader locks on
        /// ListOfAddressToRegister and adds to it, so a null list would make it fail and leave the
        /// status address unregistered.
        /// </summary>
        public KnxBinaryOutput(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Only stored here. The reader parses it ignoring case and falls back to BusConnection
        /// when parsing fails.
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
        /// Same order as the other constructor, with the URN passed to the base class.
        /// </summary>
        public KnxBinaryOutput(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion


        #region Public Methods (Factory require)
        /// <summary>
        /// Used at construction; unlike UpdateDevice, it does not clear the address list first.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }
        #endregion

        #region Config Update
        /// <summary>
        /// The list is cleared first so addresses from the old configuration do not stay
        /// registered. Properties whose parameter is missing from the new XML keep their old
        /// values.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// PopulateMetadatas runs first. The reader then assigns each attributed property through
        /// its setter, which also triggers the timer resets above.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            //Populate General Metadatas
            PopulateMetadatas(config);

            // Populate "DeviceConfiguration" attribute type values and "ListOfAddressToRegister"
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// With no subscriber, the message is dropped silently.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessageEvent != null)
            {
                KnxMessageEvent(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion
    }
}
