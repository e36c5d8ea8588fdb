/*
 * Drives one on/off light over group telegrams and mirrors what the bus reports back. Orders leave
 * through FireKnxMessage, which raises the KnxMessage event; the power state itself changes only
 * when KNXFieldBusMessage receives a status telegram. The timer is a small state machine in
 * TimerStateTarget. Starting it passes the mode's value to SetTarget and schedules an end message
 * whose id is kept, and stopping it undoes the switch. Changing the timer's duration or mode
 * always forces it back to not running. Configuration is read at construction, and again by
 * UpdateDevice after the address list is cleared.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// On/off light on the bus (the device the Map-X BinaryLight converter names): orders go out on
    /// TargetAddress, the confirmed state comes back on StatusAddress; the timer works as on the
    /// KNX binary output and dimmable light.
    /// </summary>
    public class KnxBinaryLight : ABinaryLight, IKnxDevice
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        public event KnxMessageEventHandler KnxMessage;

        private List<string> m_ListOfAddressToRegister;
        private DeviceReadingIndication m_DeviceReadingIndication;
        protected string m_StatusAddress;
        protected string m_TargetAddress;
        /// <summary>
        /// Passed unchanged into every outgoing order.
        /// </summary>
        protected int m_DelayAfterSend;

        public KnxBinaryLight(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        public KnxBinaryLight(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            ListOfAddressToRegister = new List<string>();
            ReadConfiguration(configuration);
        }

        #region Properties

        /// <summary>
        /// The getter returns the state last reported by the bus; the setter only sends the order.
        /// </summary>
        public override bool PowerStateTarget
        {
            get { return m_Powerstate; }
            set
            {
                // Without a target address the order is dropped silently and nothing is logged.
                if (!string.IsNullOrEmpty(m_TargetAddress))
                {
                    // m_Powerstate is left untouched here, so the getter keeps returning the last
                    // reported state until the status telegram arrives.
                    FireKnxMessage(new KnxMessage(m_TargetAddress, value, m_DelayAfterSend));
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " BinaryLight " + FriendlyName + " URN :  " + Urn + " PowerState Order : " + value);
                }
            }
        }

        [DeviceConfigurationAttribute("TimerDuration", AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            get { return m_TimerConfiguration.TimerDuration; }
            set
            {
                m_TimerConfiguration.TimerDuration = value;
                // Forcing the timer to not running undoes a running timer's switch, clears the
                // end-message id and publishes TimerState. For example, a running TimerON timer
                // whose duration changes passes false to SetTarget at once.
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get { return m_TimerConfiguration.TimerMode; }
            set
            {
                // The mode is assigned first, so the undo in TimerStateTarget is chosen from the
                // new mode, not from the one the timer started with.
                m_TimerConfiguration.TimerMode = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        public override TimerConfigurationData TimerConfiguration
        {
            get { return m_TimerConfiguration; }
            set
            {
                // A null configuration is ignored. Otherwise its values are copied into the
                // existing m_TimerConfiguration through the TimerMode and TimerDuration setters,
                // each of which resets the timer; the passed object itself is not kept.
                if (value != null)
                {
                    TimerMode = value.TimerMode;
                    TimerDuration = value.TimerDuration;
                    StopTimer();
                    // The duration is stored as metadata in TimeSpan's default text form, so five
                    // minutes is stored as 00:05:00.
                    SetMetadata("TimerDuration", value.TimerDuration.ToString());
                }
            }
        }

        /// <summary>
        /// Running switches as the timer mode says and schedules the end; not running undoes a
        /// running timer's switch. The state is published either way.
        /// </summary>
        public override TimerState TimerStateTarget
        {
            get { return m_TimerState; }
            set
            {
                if (value == TimerState.TimerIsRunning)
                {
                    // With the timer Disabled a start request changes nothing, but the current
                    // state is still published below.
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        // TimerON passes true and any other enabled mode passes false. A start
                        // while already running switches again and replaces the scheduled end.
                        SetTarget(m_TimerConfiguration.TimerMode == TimerMode.TimerON);
                        m_TimerState = value;
                        // Any earlier timer is stopped before the new end is scheduled, and the
                        // returned id replaces the stored one.
                        StopTimer();
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // The undo passes the opposite of the start value and happens only when a
                    // timer was actually running. The state and id are cleared in every case.
                    if (m_TimerState == TimerState.TimerIsRunning && m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        SetTarget(m_TimerConfiguration.TimerMode != TimerMode.TimerON);
                    }
                    m_TimerState = TimerState.TimerNotRunning;
                    m_EndOfTimerMessageGuid = Guid.Empty;
                }
                m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }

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

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #endregion Properties

        #region IKnxDevice Members

        /// <summary>
        /// A status telegram updates the power state (every reading is reported).
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;
            try
            {
                if (knxMessage.GroupAddress == m_StatusAddress && knxMessage.MessageObjects != null)
                {
                    // Only the first message object is read. An ArgumentException from the
                    // conversion is logged at Info level and swallowed, leaving the power state
                    // unchanged and firing no event.
                    PowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("Powerstate", m_Powerstate, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + " " + ex.Message, ex);
            }
        }

        #endregion

        #region Configuration

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The lock is on the list instance itself, so it only orders this clear against code
            // that locks the same instance.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber the order is discarded without error.
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        #endregion
    }
}
