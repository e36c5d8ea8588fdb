namespace Braroren.Open.Server.Devices.KnxDevices
{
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

    /// <summary>
    /// Device handling a ventilation
    /// </summary>
    public class KnxVentilation : AVentilation, IKnxDevice
    {
        /// <summary>
        /// The logger.
        /// </summary>
        static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region Events
        /// <summary>
        /// Handles the KnxMessage event. 
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion

        #region KNXAddresses
        /// <summary>
        /// List of a address from DatapointStatus type.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// DelayAfterSend is the time in milliseconds to wait after a group address write.
        /// </summary>
        protected Int32 m_DelayAfterSend;

        /// <summary>
        /// The _ VentilationSpeed status address
        /// </summary>
        protected String m_VentilationSpeedStatusAddress;

        /// <summary>
        /// The _ VentilationSpeed target address
        /// </summary>
        protected String m_VentilationSpeedTargetAddress;

        /// <summary>
        /// The _ VentilationSpeed1 status address
        /// </summary>
        protected String m_VentilationSpeed1StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed2 status address
        /// </summary>
        protected String m_VentilationSpeed2StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed3 status address
        /// </summary>
        protected String m_VentilationSpeed3StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed4 status address
        /// </summary>
        protected String m_VentilationSpeed4StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed5 status address
        /// </summary>
        protected String m_VentilationSpeed5StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed6 status address
        /// </summary>
        protected String m_VentilationSpeed6StatusAddress;

        /// <summary>
        /// The _ VentilationSpeed1 target address
        /// </summary>
        protected String m_VentilationSpeed1TargetAddress;

        /// <summary>
        /// The _ VentilationSpeed2 target address
        /// </summary>
        protected String m_VentilationSpeed2TargetAddress;

        /// <summary>
        /// The _ VentilationSpeed3 target address
        /// </summary>
        protected String m_VentilationSpeed3TargetAddress;

        /// <summary>
        /// The _ VentilationSpeed4 target address
        /// </summary>
        protected String m_VentilationSpeed4TargetAddress;

        /// <summary>
        /// The _ VentilationSpeed5 target address
        /// </summary>
        protected String m_VentilationSpeed5TargetAddress;

        /// <summary>
        /// The _ VentilationSpeed6 target address
        /// </summary>
        protected String m_VentilationSpeed6TargetAddress;

        /// <summary>
        /// The on/off target address
        /// </summary>
        protected String m_TargetAddress;

        #endregion

        #region member
        /// <summary>
        /// There is one on/off flag per fan level 1 to 6, filled from the per-level status
        /// addresses. Index 0 holds level 1, and index 5 holds level 6.
        /// </summary>
        private Boolean[] m_StatusOnOffStateMode = new bool[6];

        /// <summary>
        /// Timer delaying the evaluation of the level status messages
        /// </summary>
        private System.Threading.Timer m_TimerUpdateOnOff;

        /// <summary>
        /// Last telegram received; its message type is used when the delayed level evaluation reports the new speed
        /// </summary>
        private KnxMessage m_LastStatusMessage;

        #endregion

        /// <summary>
        /// List of addresses to monitor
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

        /// <summary>
        /// Instantiate a new KnxVentilation
        /// </summary>
        /// <param name="deviceID">
        /// The device id.
        /// </param>
        /// <param name="friendlyName">
        /// The friendly name.
        /// </param>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        public KnxVentilation(Int32 deviceID, String friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // The address list must exist before ReadConfiguration runs, because the configuration
            // step can add addresses to it.
            this.InitializeDevice();

            this.ReadConfiguration(configuration);
        }

        /// <summary>
        /// Instantiate a new KnxVentilation
        /// </summary>
        /// <param name="deviceID">
        /// The device id.
        /// </param>
        /// <param name="urn">
        /// The URN.
        /// </param>
        /// <param name="friendlyName">
        /// The friendly name.
        /// </param>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        public KnxVentilation(Int32 deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            this.InitializeDevice();

            this.ReadConfiguration(configuration);
        }

        #region AAction
        /// <summary>
        /// Read the device configuration from xml input
        /// </summary>
        /// <param name="config">
        /// The configuration.
        /// </param>
        public override void ReadConfiguration(XmlDocument config)
        {
            this.ConfigureDevice(config);
        }      
        
        /// <summary>
        /// Gets or sets Device Reading Indication
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication { get; set; }


        #endregion

        /// <summary>
        /// Update device with new name and configuration
        /// </summary>
        /// <param name="friendlyName">
        /// The new friendly name.
        /// </param>
        /// <param name="config">
        /// The new configuration.
        /// </param>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // The list is locked while it is cleared because other code may read it to register
            // addresses. ConfigureDevice below then refills it from the new configuration.
            lock (this.ListOfAddressToRegister)
            {
                this.ListOfAddressToRegister.Clear();
            }

            this.FriendlyName = friendlyName;

            // Metadata is populated before the KNX configuration reader runs.
            this.ConfigureDevice(config);

            this.ReadMetadataValues(config);
        }

        #region ASwitchActor abstract fields
        /// <summary>
        /// Toggle value of power state
        /// </summary>               
        public override bool Powerstate
        {
            get { return this.CurrentVentilationSpeed != 0; }
        }

        /// <summary>
        /// SetTarget for change power state
        /// </summary>
        /// <param name="target">Change power state</param>
        public override void SetTarget(bool target)
        {
            // Nothing happens when the device is already in the requested state, so repeated on
            // commands keep the stored speed.
            if (this.Powerstate != target)
            {
                if (target)
                {
                    // Turning on restores the speed saved by the last turn-off. When no speed was
                    // saved, it falls back to level 1.
                    if(m_OldCurrentVentilationSpeed == 0)
                    {
                        m_OldCurrentVentilationSpeed = 1;
                    }
                  // The true flag routes the command to the on/off target address when the device
                  // is in on/off mode.
                  this.SetVentilationSpeed(m_OldCurrentVentilationSpeed, true);
                }
                else
                {
                    // The current speed is saved before switching off, so that the next turn-on
                    // can return to it.
                    m_OldCurrentVentilationSpeed = this.CurrentVentilationSpeed;
                    this.SetVentilationSpeed(0, true);
                }
            }
        }

        /// <summary>
        /// Toggle the state of the device
        /// </summary>
        public override void Toggle()
        {
            this.SetTarget(!this.Powerstate);
        }
        #endregion

        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress { get { return m_TargetAddress; } set { m_TargetAddress = value; } }
        #region Server -> Device
       
        /// <summary>
        /// Gets or sets the fan speed level status address
        /// </summary>
        [DeviceConfigurationAttribute("FanSpeedLevelStatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeedStatusAddress { get { return m_VentilationSpeedStatusAddress; } set { m_VentilationSpeedStatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan speed level target address
        /// </summary>
        [DeviceConfigurationAttribute("FanSpeedLevelTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeedTargetAddress { get { return m_VentilationSpeedTargetAddress; } set { m_VentilationSpeedTargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 1 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel1StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed1StatusAddress { get { return m_VentilationSpeed1StatusAddress; } set { m_VentilationSpeed1StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 2 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel2StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed2StatusAddress { get { return m_VentilationSpeed2StatusAddress; } set { m_VentilationSpeed2StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 3 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel3StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed3StatusAddress { get { return m_VentilationSpeed3StatusAddress; } set { m_VentilationSpeed3StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 4 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel4StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed4StatusAddress { get { return m_VentilationSpeed4StatusAddress; } set { m_VentilationSpeed4StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 5 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel5StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed5StatusAddress { get { return m_VentilationSpeed5StatusAddress; } set { m_VentilationSpeed5StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 6 status address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel6StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public string VentilationSpeed6StatusAddress { get { return m_VentilationSpeed6StatusAddress; } set { m_VentilationSpeed6StatusAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 1 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel1TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed1TargetAddress { get { return m_VentilationSpeed1TargetAddress; } set { m_VentilationSpeed1TargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 2 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel2TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed2TargetAddress { get { return m_VentilationSpeed2TargetAddress; } set { m_VentilationSpeed2TargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 3 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel3TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed3TargetAddress { get { return m_VentilationSpeed3TargetAddress; } set { m_VentilationSpeed3TargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 4 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel4TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed4TargetAddress { get { return m_VentilationSpeed4TargetAddress; } set { m_VentilationSpeed4TargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 5 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel5TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed5TargetAddress { get { return m_VentilationSpeed5TargetAddress; } set { m_VentilationSpeed5TargetAddress = value; } }

        /// <summary>
        /// Gets or sets the fan level 6 target address
        /// </summary>
        [DeviceConfigurationAttribute("FanLevel6TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string VentilationSpeed6TargetAddress { get { return m_VentilationSpeed6TargetAddress; } set { m_VentilationSpeed6TargetAddress = value; } }

        /// <summary>
        /// Sets a time delay to wait after having send a KNX telegram.
        /// </summary>
        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public Int32 DelayAfterSend { get { return m_DelayAfterSend; } set { m_DelayAfterSend = value; } }
        #endregion      

        #region DelayTimerProperties
        /// <summary>
        /// Gets or sets the time of the timer
        /// </summary>
        [DeviceConfigurationAttribute("TimerDuration", AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            get
            {
                return this.m_TimerConfiguration.TimerDuration;
            }

            set
            {
                // Changing the duration always stops a running timer, so a new duration applies
                // only to the next start.
                this.m_TimerConfiguration.TimerDuration = value;

                this.TimerStateTarget = Common.Enumerations.TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Gets or sets the timer trigger
        /// </summary>
        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get
            {
                return this.m_TimerConfiguration.TimerMode;
            }

            set
            {
                // Deactivated is stored as NONE, and the metadata is rewritten to match. Because
                // of this, the stored mode never holds Deactivated, and the Deactivated branches
                // in TimerStateTarget are not reached through this setter.
                if (value == TimerMode.Disabled)
                {
                    this.m_TimerConfiguration.TimerMode = TimerMode.Disabled;

                    this.SetMetadata("TimerActivation", this.m_TimerConfiguration.TimerMode.ToString());
                }
                else
                {
                    this.m_TimerConfiguration.TimerMode = value;
                }

                // Any change of mode also stops a running timer.
                this.TimerStateTarget = Common.Enumerations.TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Gets or sets the timer state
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
                    // The state is set before the restart, and any running timer is stopped first.
                    // Starting again therefore restarts the countdown from the full duration
                    // instead of stacking a second one.
                    m_TimerState = value;

                    base.StopTimer();

                    // This Guid identifies the pending end-of-timer message and is cleared when
                    // the timer elapses.
                    m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);

                    // With mode NONE, the countdown still runs, but boost is not switched at start
                    // or at expiry.
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            TurnOnOffBoost(true);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.Disabled)
                        {
                            TurnOnOffBoost(false);
                        }
                    }
                }
                else if (value == TimerState.EndOfTimer)
                {
                    // Boost is reverted only if the timer was still running. An elapse that
                    // arrives after StopTimer finds the state already stopped and changes nothing.
                    if (m_TimerState == TimerState.TimerIsRunning && m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                    {
                        TurnOnOffBoost(false);
                    }
                    else if (m_TimerState == TimerState.TimerIsRunning && m_TimerConfiguration.TimerMode == TimerMode.Disabled)
                    {
                        TurnOnOffBoost(true);
                    }

                    // After expiry the state is always StopTimer, whatever value it had before.
                    m_TimerState = TimerState.TimerNotRunning;

                    m_EndOfTimerMessageGuid = Guid.Empty;
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    m_TimerState = value;
                    base.StopTimer();
                }

                // The published property always reflects the resulting state, including when an
                // unrecognised value is passed in and nothing else changes.
                m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }

        /// <summary>
        /// Gets or sets the Timer configuration object
        /// </summary>
        public override TimerConfigurationData TimerConfiguration
        {
            get
            {
                return this.m_TimerConfiguration;
            }

            set
            {
                // A null configuration is ignored and leaves the current timer settings unchanged.
                if (value != null)
                {
                    // The mode is applied before the duration. Both setters stop the timer, and
                    // the explicit StopTimer call below stops it again.
                    this.TimerMode = value.TimerMode;
                    this.TimerDuration = value.TimerDuration;

                    this.StopTimer();

                    // Only the duration is written to metadata here. The mode setter already
                    // writes the metadata for Deactivated.
                    this.SetMetadata("TimerDuration", value.TimerDuration.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Configure the device from the xml configuration
        /// </summary>
        /// <param name="config">
        /// The configuration.
        /// </param>
        private void ConfigureDevice(XmlDocument config)
        {
            this.PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Fire a KNX message if there are subscribers otherwise do nothing
        /// </summary>
        /// <param name="knxMessage">
        /// The knx message.
        /// </param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // The delegate is copied to a local first so that a subscriber removed on another
            // thread between the null check and the call cannot cause a null invocation.
            KnxMessageEventHandler tempKnxMessage = this.KnxMessage;
            if (tempKnxMessage != null)
            {
                tempKnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// The initialize device.
        /// </summary>
        private void InitializeDevice()
        {
            this.ListOfAddressToRegister = new List<string>();
        }

        #region Actor

        /// <summary>
        /// The knx field bus message.
        /// </summary>
        /// <param name="knxMessage">
        /// The knx message.
        /// </param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                this.m_LastStatusMessage = knxMessage;

                // For the combined status address, the MessageObjects bytes are interpreted
                // according to StateMode. In the two on/off modes, this address does not change
                // the speed; those modes rely on the per-level addresses below.
                if (knxMessage.GroupAddress == this.m_VentilationSpeedStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        switch (this.StateMode)
                        {
                            case VentilationStateMode.Percentage:
                                // The percentage is mapped to a fan level, and the cast to int
                                // truncates any fractional level.
                                CurrentVentilationSpeed = ConvertPercentageToFanLevel(KnxConverters.EIS6ToPercent(knxMessage.MessageObjects[0]));
                                break;
                            case VentilationStateMode.Value:
                                // The first byte is taken directly as the level number, without
                                // checking it against MaximumSpeed.
                                CurrentVentilationSpeed = knxMessage.MessageObjects[0];
                                break;
                            case VentilationStateMode.OnOff:
                                //Handled bellow
                                break;
                            case VentilationStateMode.OnOffNStatus:
                                //Handled bellow
                                break;
                            
                        }
                       
                        // The events are fired even in the on/off modes, where the speed was not
                        // changed, so listeners may receive an unchanged value.
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed1StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the flag is stored here, and CurrentVentilationSpeed is not yet
                        // updated. The two events below therefore report the value from before
                        // this telegram; the new level is set and reported about one second later by the timer.
                        m_StatusOnOffStateMode[0] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed2StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_StatusOnOffStateMode[1] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed3StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_StatusOnOffStateMode[2] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed4StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_StatusOnOffStateMode[3] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed5StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_StatusOnOffStateMode[4] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_VentilationSpeed6StatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        m_StatusOnOffStateMode[5] = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        StatusOnOffStateModeUpdateDelay();
                        
                        this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, knxMessage.MessageType);
                        this.FirePropertyChangedEvent("Powerstate", this.Powerstate, knxMessage.MessageType);
                    }
                }

            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    string payloadText = string.Empty;

                    // Without payload bytes, only the group address and the exception text are
                    // logged.
                    if (knxMessage.MessageObjects != null)
                    {
                        payloadText = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    logger.Info(
                        "Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + payloadText + ex.Message, ex);
                }
            }
        }

        #endregion

        #region VentilationSpeed

        /// <summary>
        /// Sets the target fan speed of the ventilation Device.
        /// </summary>
        public override int VentilationSpeedTarget
        {
            set
            {
                this.SetVentilationSpeed(value);
            }
        }

        /// <summary>
        /// Set the fan speed of the ventilation Device.
        /// </summary>
        /// <param name="desiredSpeed">The desired value for the ventilation</param>
        public override void SetVentilationSpeed(int desiredSpeed)
        {
            this.SetVentilationSpeed(desiredSpeed, false);
        }

        /// <summary>
        /// Set the fan speed of the ventilation Device.
        /// </summary>
        /// <param name="desiredSpeed">The desired value for the ventilation</param>
        /// <param name="isPowerStateTarget">In on/off mode, send an on/off message to the target address if True else send the level to the VentilationSpeedTarget address</param>
        public void SetVentilationSpeed(int desiredSpeed, bool isPowerStateTarget)
        {
            // A request is dropped silently when it is outside 0..MaximumSpeed or equal to the
            // current speed. Nothing is sent, and nothing is logged.
            if (desiredSpeed <= this.MaximumSpeed && desiredSpeed >= 0 && desiredSpeed != this.CurrentVentilationSpeed)
            {
                String targetAddress = string.Empty;
                if (CommandType == VentilationCommandType.TenStep)
                {
                    switch (desiredSpeed)
                    {
                        case 0:
                            targetAddress = string.Empty;
                            break;
                        case 1:
                            targetAddress = this.VentilationSpeed1TargetAddress;
                            break;
                        case 2:
                            targetAddress = this.VentilationSpeed2TargetAddress;
                            break;
                        case 3:
                            targetAddress = this.VentilationSpeed3TargetAddress;
                            break;
                        case 4:
                            targetAddress = this.VentilationSpeed4TargetAddress;
                            break;
                        case 5:
                            targetAddress = this.VentilationSpeed5TargetAddress;
                            break;
                        case 6:
                            targetAddress = this.VentilationSpeed6TargetAddress;
                            break;
                    }

                    // Every configured level output is switched off before the one for the desired
                    // level is switched on. This keeps two levels from being commanded at once.
                    // With desiredSpeed 0, only the off telegrams are sent.
                    if (!string.IsNullOrEmpty(this.VentilationSpeed1TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed1TargetAddress, false, m_DelayAfterSend));
                    }

                    if (!string.IsNullOrEmpty(this.VentilationSpeed2TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed2TargetAddress, false, m_DelayAfterSend));
                    }

                    if (!string.IsNullOrEmpty(this.VentilationSpeed3TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed3TargetAddress, false, m_DelayAfterSend));
                    }

                    if (!string.IsNullOrEmpty(this.VentilationSpeed4TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed4TargetAddress, false, m_DelayAfterSend));
                    }

                    if (!string.IsNullOrEmpty(this.VentilationSpeed5TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed5TargetAddress, false, m_DelayAfterSend));
                    }

                    if (!string.IsNullOrEmpty(this.VentilationSpeed6TargetAddress))
                    {
                        this.FireKnxMessage(new KnxMessage(this.VentilationSpeed6TargetAddress, false, m_DelayAfterSend));
                    }

                    // This is empty when desiredSpeed is 0 or when the chosen level has no target
                    // address. In either case only the off telegrams go out.
                    if (!string.IsNullOrEmpty(targetAddress))
                    {
                        KnxMessage message = new KnxMessage(targetAddress, true, this.m_DelayAfterSend);

                        this.FireKnxMessage(message);
                    }
                }
                else if (CommandType == VentilationCommandType.Percentage)
                {
                    // The on/off target address is used only when the device is in on/off mode and
                    // the call comes from the power-state path. A direct speed request still sends
                    // a percentage even in on/off mode.
                    if (m_isOnOffMode && isPowerStateTarget)
                    {
                        targetAddress = this.TargetAddress;
                        
                        if (!string.IsNullOrEmpty(targetAddress))
                        {
                            KnxMessage message = null;
                            // Any nonzero speed becomes a plain "on"; the level itself is not sent
                            // on this address. Negative values cannot reach this point because of
                            // the range check above.
                            if (desiredSpeed == 0)
                            {
                                message = new KnxMessage(targetAddress, false, this.m_DelayAfterSend);
                            }
                            else if (desiredSpeed > 0)
                            {
                                message = new KnxMessage(targetAddress, true, this.m_DelayAfterSend);
                            }

                            if (message != null)
                            {
                                this.FireKnxMessage(message);
                            }
                        }                        
                    }
                    else
                    {
                        targetAddress = this.VentilationSpeedTargetAddress;
                        // The level is converted to a percentage before encoding, whether or not a
                        // target address is configured.
                        double speedPercentage = this.ConvertFanLevelToPercentage(desiredSpeed);
                        if (!string.IsNullOrEmpty(targetAddress))
                        {
                            // The percentage is encoded as the EIS 6 one-byte value expected on
                            // the fan-speed target address.
                            KnxMessage message = new KnxMessage(targetAddress, KnxConverters.PercentToEIS6(speedPercentage), false, this.m_DelayAfterSend);

                            this.FireKnxMessage(message);
                        }
                    }
                }
            }
        }

        #endregion

        #region OnOff State
        
        /// <summary>
        /// The status on off state mode update delay.
        /// </summary>
        private void StatusOnOffStateModeUpdateDelay()
        {
            if (m_TimerUpdateOnOff == null)
            {
                // A one-shot timer with a 1000 ms due time and period 0 fires once. Every further
                // level status re-arms it, so the level is computed only after the status
                // telegrams have been quiet for one second. A burst such as "level 2 off, level 3
                // on" therefore settles into a single result.
                this.m_TimerUpdateOnOff = new System.Threading.Timer(OnStatusOnOffStateMode, null, 1000, 0);
            }
            else
            {
                // Change pushes back the pending evaluation rather than adding a second one. The
                // same timer instance is reused for the life of the device.
                this.m_TimerUpdateOnOff.Change(1000, 0);
            }
        }

        /// <summary>
        /// Computes the current ventilation speed from the level status values.
        /// </summary>
        /// <param name="state">
        /// The timer state.
        /// </param>
        private void OnStatusOnOffStateMode(object state)
        {
            // The highest flag that is set wins. For example, if flags 1 and 3 are true with
            // MaximumSpeed 6, the level is 3. If no flag is set, the level is 0, which Powerstate
            // reports as off.
            int tmpLevel = 0;
            // The loop is bounded by MaximumSpeed, not by the array length. Flags above
            // MaximumSpeed are ignored, and a MaximumSpeed above 6 would index past the six-slot
            // array.
            for (int i = 0; i < this.MaximumSpeed; i++)
            {
                if (this.m_StatusOnOffStateMode[i])
                {
                    tmpLevel = i + 1;
                }
            }

            // This runs on a thread-pool thread, one second after the telegram that triggered it.
            this.CurrentVentilationSpeed = tmpLevel;

            this.FirePropertyChangedEvent("VentilationSpeed", this.CurrentVentilationSpeed, this.m_LastStatusMessage.MessageType);
            this.FirePropertyChangedEvent("Powerstate", this.Powerstate, this.m_LastStatusMessage.MessageType);
        }

        #endregion
    }
}
