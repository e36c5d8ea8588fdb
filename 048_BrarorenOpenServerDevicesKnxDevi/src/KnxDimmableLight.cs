/*
 * Drives a dimmable KNX light from this server. Setting LoadLevelTarget, PowerStateTarget or
 * TimerStateTarget builds KnxMessage orders and raises them through the KnxMessage event.
 * Telegrams coming back from the bus enter through KNXFieldBusMessage, are matched by group
 * address against the two status addresses, and update power or level before a property-changed
 * event goes out. Configuration XML reaches the device through PopulateMetadatas and
 * KnxConfigurationReader; the DeviceConfigurationAttribute properties name the settings involved.
 * Timer settings live in m_TimerConfiguration, and any change to them resets the timer state,
 * which can switch the light back.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxDimmableLight : ADimmableLight, IKnxDevice
    {
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Clamps the requested level to 0–100 before sending it, so 150 goes out as 100 and -5 as
        /// 0. The getter returns m_LoadLevel, which changes only when something assigns it, not
        /// when the order is sent.
        /// </summary>
        public override Int32 LoadLevelTarget
        {
            get
            {
                return m_LoadLevel;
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
                SendLevel(value);
            }
        }

        public override bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // With no target address configured, the power order is dropped and nothing is
                // logged.
                if (m_TargetAddress != null && m_TargetAddress != "")
                {
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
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
                // Resetting the timer state after a duration change means a running timer stops
                // and the light reverts, as the TimerStateTarget setter does.
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get { return m_TimerConfiguration.TimerMode; }
            set
            {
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

        /// <summary>
        /// A null value is ignored. Mode and duration are applied one after the other, and each
        /// resets the timer state. The duration is then stored in metadata as a TimeSpan string,
        /// for example "00:05:00" for five minutes.
        /// </summary>
        public override TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }
            set
            {
                if (value != null)
                {
                    TimerMode = value.TimerMode;
                    TimerDuration = value.TimerDuration;
                    StopTimer();
                    this.SetMetadata("TimerDuration", value.TimerDuration.ToString());
                }
            }
        }

        /// <summary>
        /// Starting the timer with mode TimerON switches the light on and arms a timer event for
        /// TimerDuration. TimerOFF switches it off instead. Disabled leaves the state unchanged.
        /// Stopping a running timer applies the opposite power order and clears the end-of-timer
        /// Guid. Whatever the value, the resulting state is always published as the "TimerState"
        /// property.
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
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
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
                        // Any timer already pending is stopped before the new one starts, so the
                        // returned Guid identifies the one live timer.
                        StopTimer();
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // The reverse order is sent only when a timer was actually running, so
                    // resetting an idle timer never changes the light.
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


        /// <summary>
        /// Created in InitializeDevice and emptied in UpdateDevice under a lock on the list itself.
        /// </summary>
        private List<String> m_ListOfAddressToRegister;
        protected Int32 m_DelayAfterSend;
        private DeviceReadingIndication m_DeviceReadingIndication;
        protected String m_StatusAddress;
        protected String m_TargetAddress;
        private String m_LoadLevelStatusAddress;

        public List<String> ListOfAddressToRegister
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
        /// Handles incoming bus telegrams. A message is used only if its group address equals
        /// StatusAddress (power, decoded from the first byte by EIS1ToBoolean) or
        /// LevelStatusAddress (level, first byte looked up in CONVERTDIMVALDATAPOINTTOPROD).
        /// Telegrams for any other address are ignored.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;

            try
            {
                if (knxMessage.GroupAddress == m_StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        PowerstateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        // The event carries m_Powerstate as it stands after PowerstateUpdate has
                        // run, together with the incoming message type.
                        FirePropertyChangedEvent("Powerstate", m_Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_LoadLevelStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        LoadLevelUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("LoadLevel", m_LoadLevel, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Conversion failures are only logged at Info level and never propagate. The
                // payload is dumped in hex, for example "01-FF".
                if (logger.IsInfoEnabled)
                {
                    string infosupp = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        infosupp = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + infosupp + ex.Message, ex);
                }
            }
        }

        [DeviceConfigurationAttribute("LoadLevelTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string LevelTargetAddress
        {
            get { return m_LoadLevelTargetAddress; }
            set { m_LoadLevelTargetAddress = value; }
        }

        private String m_LoadLevelTargetAddress;

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        public String StatusAddress
        {
            get { return m_StatusAddress; }
            set { m_StatusAddress = value; }
        }

        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public String TargetAddress
        {
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public Int32 DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("LoadLevelStatusAddress", AttributeTypeEnum.KnxAddress)]
        public String LevelStatusAddress
        {
            get { return m_LoadLevelStatusAddress; }
            set { m_LoadLevelStatusAddress = value; }
        }

        /// <summary>
        /// ListOfAddressToRegister is created before the configuration is read, so the lock and
        /// Clear in UpdateDevice always find a list. The load level starts at -1, so the getter
        /// reports -1 until a level is assigned.
        /// </summary>
        public KnxDimmableLight(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_Powerstate = false;
            m_LoadLevel = -1;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxDimmableLight(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            m_Powerstate = false;
            m_LoadLevel = -1;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication { get { return m_DeviceReadingIndication; } set { m_DeviceReadingIndication = value; } }

        /// <summary>
        /// Clears the registered addresses and then re-reads the whole configuration with the new
        /// name. ReadStepDeltaValue runs only here, not in the constructors.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadStepDeltaValue(config);
        }

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }
        private void SendLevel()
        {
            SendLevel(m_LoadLevel);
        }
        /// <summary>
        /// Clamps again because this method is also reached through the parameterless overload: an
        /// unset level of -1 is sent as 0. The 0–100 value is mapped through
        /// CONVERTDIMVALPRODTODATAPOINT to the byte written to LevelTargetAddress.
        /// </summary>
        private void SendLevel(int level)
        {
            if (level > 100)
                level = 100;
            else if (level < 0)
                level = 0;
            if (m_LoadLevelTargetAddress != null && m_LoadLevelTargetAddress != "" && level >= 0 && level <= 100)
            {
                KnxMessage knxMessage = new KnxMessage(m_LoadLevelTargetAddress, (byte)KnxConverters.CONVERTDIMVALPRODTODATAPOINT[level], false, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " DimmableLight " + FriendlyName + " URN :  " + Urn + " LoadLevel Order : " + level);
            }
        }
        /// <summary>
        /// If no handler is subscribed, the order is silently lost.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        /// <summary>
        /// Static, so every instance of this class logs to the same KNX category.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
    }
}
