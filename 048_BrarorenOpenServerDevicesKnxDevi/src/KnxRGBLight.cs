/*
 * Drives an RGB light over KNX. Each colour channel has an on/off group address and a 0–255 value
 * group address, one each for sending and for receiving status. The target setters clamp values
 * and raise the KnxMessage event for every configured address. KNXFieldBusMessage applies incoming
 * on/off status at once. Incoming colour values are staged and released together by a one-shot
 * timer, so SendRGBValues refreshes the colour, recomputes hue, saturation and level, and fires
 * change events once per burst of telegrams. A separate timer state machine switches the light on
 * or off for a configured duration.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;

using Braroren.Framework.Types;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;

using log4net;

#endregion

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxRGBLight : ARGBLight, IKnxDevice
    {
        #region Fields

        /// <summary>
        /// A single named logger is shared by every instance, so all KNX devices log to the same
        /// category.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// UpdateDevice clears this list under a lock taken on the list itself, so any other code
        /// touching it must use the same instance.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Passed unchanged into every KnxMessage this class builds, so one value applies to on/off
        /// and colour orders alike.
        /// </summary>
        protected int m_DelayAfterSend;
        /// <summary>
        /// A status address is compared against incoming group addresses in KNXFieldBusMessage. A
        /// target address is where the setters send. A null or empty target address silently
        /// disables sending for that channel.
        /// </summary>
        protected string m_RedStatusAddress;
        protected string m_RedTargetAddress;
        protected string m_GreenStatusAddress;
        protected string m_GreenTargetAddress;
        protected string m_BlueStatusAddress;
        protected string m_BlueTargetAddress;
        protected string m_RedValueStatusAddress;
        protected string m_RedValueTargetAddress;
        protected string m_GreenValueStatusAddress;
        protected string m_GreenValueTargetAddress;
        protected string m_BlueValueStatusAddress;
        protected string m_BlueValueTargetAddress;
        private DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>
        /// Created disabled in the constructors (due time -1) and armed for a single run by each
        /// colour telegram, which makes it a debounce for SendRGBValues.
        /// </summary>
        private Timer m_Timer;
        /// <summary>
        /// -1 means no pending value for this channel. A received value comes from a single byte,
        /// so it is always between 0 and 255 and can never collide with the sentinel.
        /// </summary>
        private int m_redToSet = -1;
        private int m_greenToSet = -1;
        private int m_blueToSet = -1;
        #endregion

        #region Override methods

        /// <summary>
        /// The getter reports the combined m_GlobalPowerState, while the setter fans the same
        /// boolean out to each channel separately.
        /// </summary>
        public override bool PowerStateTarget
        {
            get
            {
                return (m_GlobalPowerState);
            }
            set
            {
                // Each channel is checked on its own. For example, with only red and blue target
                // addresses configured, setting true fires two messages and green gets nothing.
                if (m_RedTargetAddress != null && "" != m_RedTargetAddress)
                {
                    var knxMessage = new KnxMessage(m_RedTargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " RedPowerState Order : " + value);
                    }
                }

                if (m_GreenTargetAddress != null && "" != m_GreenTargetAddress)
                {
                    var knxMessage = new KnxMessage(m_GreenTargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " GreenPowerState Order : " + value);
                    }
                }

                if (m_BlueTargetAddress != null && "" != m_BlueTargetAddress)
                {
                    var knxMessage = new KnxMessage(m_BlueTargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " BluePowerState Order : " + value);
                    }
                }
            }
        }

        /// <summary>
        /// The value is clamped before the byte cast so the cast cannot wrap: 300 becomes 255, -5
        /// becomes 0, and 128 passes through unchanged.
        /// </summary>
        public override int RedValueTarget
        {
            set
            {
                int tempValue = value;
                if (tempValue > 255)
                {
                    tempValue = 255;
                }
                else if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if ((m_RedValueTargetAddress != null) && ("" != m_RedValueTargetAddress))
                {
                    // The value is logged at Info level unconditionally, and again with device
                    // details only when Debug is enabled.
                    var knxMessage = new KnxMessage(m_RedValueTargetAddress, (byte)tempValue, false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    logger.Info("Send RED value : " + tempValue);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " Red value Order : " + tempValue);
                    }
                }
            }
        }

        /// <summary>
        /// Same clamp-then-send logic as RedValueTarget, using the green value target address.
        /// </summary>
        public override int GreenValueTarget
        {
            set
            {
                int tempValue = value;
                if (tempValue > 255)
                {
                    tempValue = 255;
                }
                else if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if ((m_GreenValueTargetAddress != null) && ("" != m_GreenValueTargetAddress))
                {
                    var knxMessage = new KnxMessage(m_GreenValueTargetAddress, (byte)tempValue, false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    logger.Info("Send GREEN value : " + tempValue);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " Green value Order : " + tempValue);
                    }
                }
            }
        }

        /// <summary>
        /// Same clamp-then-send logic as RedValueTarget, using the blue value target address.
        /// </summary>
        public override int BlueValueTarget
        {
            set
            {
                int tempValue = value;
                if (tempValue > 255)
                {
                    tempValue = 255;
                }
                else if (tempValue < 0)
                {
                    tempValue = 0;
                }

                if ((m_BlueValueTargetAddress != null) && ("" != m_BlueValueTargetAddress))
                {
                    var knxMessage = new KnxMessage(m_BlueValueTargetAddress, (byte)tempValue, false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    logger.Info("Send BLUE value : " + tempValue);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " RGBLight " + FriendlyName + " URN :  " + Urn + " Blue value Order : " + tempValue);
                    }
                }
            }
        }

        #endregion

        #region Timer and scenari management

        /// <summary>
        /// Changing the duration forces the timer state machine back to TimerNotRunning, so a
        /// running countdown never continues under a new duration.
        /// </summary>
        [DeviceConfigurationAttribute("TimerDuration", AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            get
            {
                return base.m_TimerConfiguration.TimerDuration;
            }
            set
            {
                base.m_TimerConfiguration.TimerDuration = value;

                // Force reset of timer action
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Like TimerDuration, a mode change resets the timer state so an in-progress countdown
        /// cannot finish under a different mode.
        /// </summary>
        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get
            {
                return base.m_TimerConfiguration.TimerMode;
            }
            set
            {
                base.m_TimerConfiguration.TimerMode = value;

                // Force reset of timer action
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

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

        /// <summary>
        /// A null value is ignored. Otherwise the mode is set first and then the duration, and each
        /// setter resets the timer state. The duration is also stored as metadata in TimeSpan
        /// string form, for example 00:05:00 for five minutes.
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
        /// Three-state machine: TimerIsRunning starts a countdown, EndOfTimer reverses the output
        /// if a countdown was running, and TimerNotRunning just stops. Every branch ends by
        /// publishing the resulting m_TimerState.
        /// </summary>
        public override TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }
            set
            {
                // When the mode is Disabled, a start request changes nothing, but the current
                // state is still republished at the end of the setter.
                if (value == TimerState.TimerIsRunning)
                {
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        // TimerON turns the light on now and off at the end of the countdown.
                        // TimerOFF does the reverse.
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            SetTarget(true);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            SetTarget(false);
                        }

                        m_TimerState = value;
                        // StopTimer runs before the new start event is fired. The id it returns is
                        // kept so that EndOfTimer can clear it back to Guid.Empty.
                        StopTimer();
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.EndOfTimer)
                {
                    // The output is reversed only if this instance believed a countdown was
                    // running. An EndOfTimer arriving after a reset still leaves the state
                    // TimerNotRunning and does not switch the light.
                    if (m_TimerState == TimerState.TimerIsRunning)
                    {
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            SetTarget(false);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            SetTarget(true);
                        }
                    }

                    m_TimerState = TimerState.TimerNotRunning;
                    m_EndOfTimerMessageGuid = Guid.Empty;
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    m_TimerState = value;
                    StopTimer();
                }

                // Publishes m_TimerState rather than the requested value. For example, a start
                // request in Disabled mode leaves TimerNotRunning visible.
                m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }

        #endregion

        #region Properties

        #region

        /// <summary>
        /// Created empty by InitializeDevice before configuration is read, and emptied again by
        /// UpdateDevice before reconfiguration.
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

        #region Received from KNX

        /// <summary>
        /// Properties carrying RegisterPropertyAttribute are the status addresses this device
        /// listens on. Each one is matched against incoming group addresses in KNXFieldBusMessage.
        /// </summary>
        [DeviceConfigurationAttribute("RedStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string RedStatusAddress
        {
            get
            {
                return m_RedStatusAddress;
            }
            set
            {
                m_RedStatusAddress = value;
            }
        }

        #endregion

        #region Sent to KNX

        /// <summary>
        /// Used by PowerStateTarget. Leaving it null or empty means red on/off orders are not sent.
        /// </summary>
        [DeviceConfigurationAttribute("RedTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string RedTargetAddress
        {
            get
            {
                return m_RedTargetAddress;
            }
            set
            {
                m_RedTargetAddress = value;
            }
        }

        /// <summary>
        /// Telegrams on this address feed the staged red value instead of updating RedValue
        /// directly.
        /// </summary>
        [DeviceConfigurationAttribute("RedValueStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string RedValueStatusAddress
        {
            get
            {
                return m_RedValueStatusAddress;
            }
            set
            {
                m_RedValueStatusAddress = value;
            }
        }

        /// <summary>
        /// Used by RedValueTarget to send the clamped byte.
        /// </summary>
        [DeviceConfigurationAttribute("RedValueTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string RedValueTargetAddress
        {
            get
            {
                return m_RedValueTargetAddress;
            }
            set
            {
                m_RedValueTargetAddress = value;
            }
        }

        #endregion

        #region Received from KNX

        /// <summary>
        /// Incoming telegrams on this address update GreenPowerStateUpdate immediately, with no
        /// timer delay.
        /// </summary>
        [DeviceConfigurationAttribute("GreenStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string GreenStatusAddress
        {
            get
            {
                return m_GreenStatusAddress;
            }
            set
            {
                m_GreenStatusAddress = value;
            }
        }

        #endregion

        #region Sent to KNX

        /// <summary>
        /// Used by PowerStateTarget for green on/off orders.
        /// </summary>
        [DeviceConfigurationAttribute("GreenTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string GreenTargetAddress
        {
            get
            {
                return m_GreenTargetAddress;
            }
            set
            {
                m_GreenTargetAddress = value;
            }
        }

        /// <summary>
        /// Telegrams on this address feed the staged green value.
        /// </summary>
        [DeviceConfigurationAttribute("GreenValueStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string GreenValueStatusAddress
        {
            get
            {
                return m_GreenValueStatusAddress;
            }
            set
            {
                m_GreenValueStatusAddress = value;
            }
        }

        /// <summary>
        /// Used by GreenValueTarget.
        /// </summary>
        [DeviceConfigurationAttribute("GreenValueTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string GreenValueTargetAddress
        {
            get
            {
                return m_GreenValueTargetAddress;
            }
            set
            {
                m_GreenValueTargetAddress = value;
            }
        }

        #endregion

        #region Received from KNX

        /// <summary>
        /// Incoming telegrams on this address update BluePowerStateUpdate immediately.
        /// </summary>
        [DeviceConfigurationAttribute("BlueStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string BlueStatusAddress
        {
            get
            {
                return m_BlueStatusAddress;
            }
            set
            {
                m_BlueStatusAddress = value;
            }
        }

        #endregion

        #region Sent to KNX

        /// <summary>
        /// Used by PowerStateTarget for blue on/off orders.
        /// </summary>
        [DeviceConfigurationAttribute("BlueTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string BlueTargetAddress
        {
            get
            {
                return m_BlueTargetAddress;
            }
            set
            {
                m_BlueTargetAddress = value;
            }
        }

        /// <summary>
        /// Telegrams on this address feed the staged blue value.
        /// </summary>
        [DeviceConfigurationAttribute("BlueValueStatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string BlueValueStatusAddress
        {
            get
            {
                return m_BlueValueStatusAddress;
            }
            set
            {
                m_BlueValueStatusAddress = value;
            }
        }

        /// <summary>
        /// Used by BlueValueTarget.
        /// </summary>
        [DeviceConfigurationAttribute("BlueValueTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string BlueValueTargetAddress
        {
            get
            {
                return m_BlueValueTargetAddress;
            }
            set
            {
                m_BlueValueTargetAddress = value;
            }
        }

        #endregion

        #region

        /// <summary>
        /// Exposed as configuration so the reader can set it. See the m_DelayAfterSend field.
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

        #endregion

        #region Constructors

        /// <summary>
        /// The list is created before ReadConfiguration so that it is non-null while configuration
        /// runs. The debounce timer is created last, disabled.
        /// </summary>
        public KnxRGBLight(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
            m_Timer = new Timer(SendRGBValues, null, -1, -1);
        }

        /// <summary>
        /// Same initialisation order as the other constructor, for devices created without a URN.
        /// </summary>
        public KnxRGBLight(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
            m_Timer = new Timer(SendRGBValues, null, -1, -1);
        }

        #endregion

        #region IKnxDevice interface implementation

        /// <summary>
        /// Null messages are ignored. The group address is matched against each status address in
        /// order, and the first match wins, so an address configured for two roles is handled only
        /// by the earlier branch. Only the first byte of MessageObjects is read.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                if (knxMessage.GroupAddress == m_RedStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // On/off status bypasses the debounce timer and is applied as soon as the
                        // telegram arrives.
                        RedPowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if (knxMessage.GroupAddress == m_GreenStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        GreenPowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if (knxMessage.GroupAddress == m_BlueStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        BluePowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    }
                }
                else if (knxMessage.GroupAddress == m_RedValueStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The byte is only staged here. Change(1000, -1) restarts a single
                        // one-second countdown on each call. For example, red, green and blue
                        // telegrams 200 ms apart produce one SendRGBValues call about one second
                        // after the blue one.
                        m_redToSet = knxMessage.MessageObjects[0];
                        logger.Info("Receive RED value : " + RedValue);
                        // To have only one UI/UX refresh we stack the 3 RGB values before to send. Then utilization of a timer if no following telegram.
                        m_Timer.Change(1000, -1); // Start timer in 1 second.
                    }
                }
                else if (knxMessage.GroupAddress == m_GreenValueStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Staged like red. Receiving green also pushes back the pending release of
                        // any red value already staged.
                        m_greenToSet = knxMessage.MessageObjects[0];
                        logger.Info("Receive GREEN value : " + GreenValue);
                        // To have only one UI/UX refresh we stack the 3 RGB values before to send. Then utilization of a timer if no following telegram.
                        m_Timer.Change(1000, -1); // Start timer in 1 second.
                    }
                }
                else if (knxMessage.GroupAddress == m_BlueValueStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Staged like red and green, restarting the shared countdown.
                        m_blueToSet = knxMessage.MessageObjects[0];
                        logger.Info("Receive BLUE value : " + BlueValue);
                        // To have only one UI/UX refresh we stack the 3 RGB values before to send. Then utilization of a timer if no following telegram.
                        m_Timer.Change(1000, -1); // Start timer in 1 second.
                    }
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    var message = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // Dumps the raw payload as hyphen-separated hex bytes to help diagnose the
                        // conversion failure.
                        message = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + message + ex.Message, ex);
                }
            }
        }
        #endregion

        #region Overrided AProtectedSwitch methods

        /// <summary>
        /// Simply delegates to ConfigureDevice, the same path UpdateDevice uses.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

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
        /// Clears the registered addresses before reconfiguring, then renames and re-reads
        /// configuration. Unlike the constructors, it also calls ReadStepDeltaValue.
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

        #endregion

        /// <summary>
        /// Converts the current RGB fields to HSV. Saturation and value are scaled by 100 into
        /// integer percentages, so 0.5 becomes 50, and Convert.ToInt32 rounds 50.5 to the even 50.
        /// Value is written to LoadLevel.
        /// </summary>
        private void ComputeHSVValues()
        {
            double hue, saturation, value;
            RGBHSVConverter.ColorToHSV(m_RedValue, m_GreenValue, m_BlueValue, out hue, out saturation, out value);
            HueValueUpdate = Convert.ToInt32(hue);
            SaturationValueUpdate = Convert.ToInt32(saturation * 100);
            LoadLevel = Convert.ToInt32(value * 100);
        }

        // Used to update indications on all delay to avoid to have multiple indication change on any color update
        private void SendRGBValues(System.Object p)
        {
            // Disarms the timer first so this one-shot callback does not fire again until a new
            // colour telegram arrives.
            m_Timer.Change(-1, -1); // Dement the timer
            // Only staged channels are applied. A channel with no new telegram keeps its previous
            // value, and that value still takes part in the HSV computation below.
            if (m_redToSet != -1)
            {
                RedValueUpdate = m_redToSet;
            }

            if (m_greenToSet != -1)
            {
                GreenValueUpdate = m_greenToSet;
            }

            if (m_blueToSet != -1)
            {
                BlueValueUpdate = m_blueToSet;
            }

            // HSV is derived only after all staged channels are applied, so it reflects the
            // combined colour rather than an intermediate mix.
            ComputeHSVValues();

            // One combined device-properties event is fired for the whole batch before the
            // per-channel events.
            m_Properties.FireDevicePropertiesChangedEvent();

            // The sentinels are reset only after this second pass, so both passes see the same set
            // of pending channels. The current channel value indexes the
            // CONVERTDIMVALDATAPOINTTOPROD table to produce the published RedValue.
            if (m_redToSet != -1)
            {
                FirePropertyChangedEvent("RedValue",
                                        KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_RedValue],
                                        FieldBusMessageType.Command);
                m_redToSet = -1;
            }

            // Same per-channel publish-and-reset as red, using m_GreenValue.
            if (m_greenToSet != -1)
            {
                FirePropertyChangedEvent("GreenValue",
                                        KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_GreenValue],
                                        FieldBusMessageType.Command);
                m_greenToSet = -1;
            }

            // Same per-channel publish-and-reset as red, using m_BlueValue.
            if (m_blueToSet != -1)
            {
                FirePropertyChangedEvent("BlueValue",
                                        KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_BlueValue],
                                        FieldBusMessageType.Command);
                m_blueToSet = -1;
            }
        }

        /// <summary>
        /// Metadata is populated before KnxConfigurationReader reads the device, and both the
        /// constructors and UpdateDevice go through this order.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// With no subscriber, the message is dropped without any error or log entry.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Called by both constructors before configuration so that ListOfAddressToRegister is
        /// never null afterwards.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
    }
}
