using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Defines a other output as a knx device
    /// </summary>
    /// <remarks>
    /// A other output is a knx device that is finally other-representating a simple switch
    /// </remarks>
    public class KnxOtherOutput : AOtherOutput, IKnxDevice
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

        #region KnxOtherOutput

        /// <summary>
        /// KnxOtherOutput
        /// </summary>
        /// <param name="deviceID">Tag of the device</param>
        /// <param name="friendlyName">Name of the device</param>
        /// <param name="configuration">Configuration declaration from XML</param>
        public KnxOtherOutput(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            // The address list must exist before the configuration is read, because reading the
            // configuration may add addresses to it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        #region KnxOtherOutput

        /// <summary>
        /// KnxOtherOutput
        /// </summary>
        /// <param name="deviceID">Tag of the device</param>
        /// <param name="urn">Urn of the device</param>
        /// <param name="friendlyName">Name of the device</param>
        /// <param name="configuration">Configuration declaration from XML</param>
        public KnxOtherOutput(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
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
        /// Field/Variable which is to contain the value of the property StatusAddress
        /// </summary>
        protected string m_StatusAddress;
        /// <summary>
        /// Field/Variable which is to contain the value of the property TargetAddress
        /// </summary>
        protected string m_TargetAddress;
        /// <summary>   
        /// This variable is used to define how the system knows the device powerState 
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        /// <summary>   
        /// This variable is used to define the delay between each consecutive read/write 
        /// </summary>
        protected int m_DelayAfterSend;

        #endregion

        #region Properties

        #region PowerStateTarget

        /// <summary>
        /// The target powerstate of the other output
        /// </summary>
        public override bool PowerStateTarget
        {
            // Returns the last state reported by the device, not the last order sent.
            get
            {
                return m_Powerstate;
            }
            // Setting this only sends an order on the bus and never changes m_Powerstate here. The
            // stored state changes only when a status message comes back in KNXFieldBusMessage.
            set
            {
                // With no target address configured, the order is dropped without any message or
                // log entry.
                if (null != m_TargetAddress && "" != m_TargetAddress)
                {
                    KnxMessage msg = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    FireKnxMessage(msg);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " OtherOutput " + FriendlyName + " URN :  " + Urn + " PowerState Order : " + value);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Get or set a value indicating the duration of the timer.
        /// </summary>
        /// <value>This is a <see cref="System.TimeSpan"/>.</value>
        [DeviceConfigurationAttribute("TimerDuration", AttributeTypeEnum.TimeSpan)]
        public TimeSpan TimerDuration
        {
            // The value comes from the shared timer configuration, so it stays in step with
            // TimerConfiguration.
            get
            {
                return m_TimerConfiguration.TimerDuration;
            }
            // Changing the duration resets the timer state to NotSet, which stops any running
            // timer. A timer already counting never keeps its old length after the duration
            // changes.
            set
            {
                m_TimerConfiguration.TimerDuration = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Get or set a value indicating the current configuration of device timer.
        /// </summary>
        /// <value>This is a <see cref="TimerMode"/>.</value>
        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get
            {
                return m_TimerConfiguration.TimerMode;
            }
            // As with the duration, changing the mode resets the timer to NotSet and stops a
            // running timer, so a timer started under one mode never ends under another.
            set
            {
                m_TimerConfiguration.TimerMode = value;
                TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        /// <summary>
        /// Gets or sets the device timer configuration.
        /// </summary>
        /// <value>This is a <see cref="TimerConfigurationData"/>.</value>
        public override TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }
            // A null configuration is ignored and the current one is kept.
            set
            {
                if (null != value)
                {
                    // The mode and the duration each go through their own setters, so the timer is
                    // reset twice before StopTimer runs. The metadata is written last, after the
                    // timer is stopped.
                    TimerMode = value.TimerMode;
                    TimerDuration = value.TimerDuration;
                    StopTimer();
                    SetMetadata("TimerDuration", value.TimerDuration.ToString());
                }
            }
        }
        
        /// <summary>
        /// Gets or sets The device timer state.
        /// </summary>
        /// <value>This is a <see cref="TimerState"/>.</value>
        public override TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }
            // Starting a timer drives the output to the state its mode asks for. Stopping a
            // running timer drives it back to the opposite state. NotSet only cancels the timer.
            set
            {
                // A timer with mode None never starts. The state then stays as it was, but it is
                // still published at the end of this setter.
                if (value == TimerState.TimerIsRunning)
                {
                    if (m_TimerConfiguration.TimerMode != TimerMode.Disabled)
                    {
                        // ActivationState switches the output on for the timer's length.
                        // DeactivationState switches it off.
                        if (m_TimerConfiguration.TimerMode == TimerMode.TimerON)
                        {
                            SetTarget(true);
                        }
                        else if (m_TimerConfiguration.TimerMode == TimerMode.TimerOFF)
                        {
                            SetTarget(false);
                        }

                        // if started from on the device, that's the only way to know the state changes.
                        m_TimerState = value;

                        // Any timer already running is cancelled before the new one starts, so
                        // only one end-of-timer message is pending at a time.
                        StopTimer();

                        // The returned id is kept so the pending end-of-timer message can be
                        // matched or cancelled later.
                        m_EndOfTimerMessageGuid = FireStartTimerEvent(m_TimerConfiguration.TimerDuration);
                    }
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // The output is reversed only if a timer was actually running. A Stop that
                    // arrives with no active timer changes no output.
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

                    // in any case, no more timer
                    m_TimerState = TimerState.TimerNotRunning;
                    // StopTimer is not called here, because this branch runs when the timer has
                    // already ended.
                    m_EndOfTimerMessageGuid = Guid.Empty;
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    m_TimerState = value;

                    StopTimer();
                }

                // Every branch ends by publishing the resulting timer state, even when nothing
                // changed.
                m_Properties.ModifyPropertyValue("TimerState", m_TimerState);
            }
        }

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
            // A null message is ignored.
            if (knxMessage == null)
                return;

            try
            {
                // Only messages on the status address update the state. Messages on any other
                // group address are ignored.
                if (knxMessage.GroupAddress == m_StatusAddress && knxMessage.MessageObjects != null)
                {
                    // Only the first byte of the message is read as an on/off value.
                    PowerStateUpdate = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                    FirePropertyChangedEvent("Powerstate", m_Powerstate, knxMessage.MessageType);
                }
            }
            catch (ArgumentException e)
            {
                // A conversion failure is only logged, and only when Info logging is on. The
                // device state is left unchanged.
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

        #region KnxStatusAddress

        /// <summary>
        /// Get, set the Group address of the device
        /// </summary>
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterPropertyAttribute]
        public string StatusAddress
        {
            get
            {
                return m_StatusAddress;
            }
            set
            {
                m_StatusAddress = value;
            }
        }

        #endregion

        #region KnxTargetAddress

        /// <summary>
        /// Get, set the SwitchAddress assigned to the device
        /// </summary>
        [DeviceConfigurationAttribute("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            get
            {
                return m_TargetAddress;
            }
            set
            {
                m_TargetAddress = value;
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
        /// Sets the KnxOtherOutput configuration.
        /// </summary>
        /// <param name="config">Configuration from xml file.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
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
            // Clearing the list under its own lock lets any other code that locks the same list
            // see it either before or after the clear, never part-way. The addresses are then
            // rebuilt from the new configuration.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;

            // This is the same path the constructors use, so an updated device ends up configured
            // the same way as a new one.
            ConfigureDevice(config);
        }

        #endregion
        

        #region ConfigureDevice

        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">Configuration from file.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // The metadata must be populated before the reader applies the configuration to the
            // attributed properties.
            PopulateMetadatas(config);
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
            // If no listener is attached, the message is dropped.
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

        #endregion
    }

}
