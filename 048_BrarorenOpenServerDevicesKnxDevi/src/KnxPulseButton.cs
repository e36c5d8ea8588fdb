/*
 * Sends a timed pulse on a KNX group address. Moving TimerStateTarget to TimerIsRunning writes
 * true to TargetAddress and asks the base class for a timer of PulseDuration milliseconds. Moving
 * it back to TimerNotRunning from running writes false. Changing PulseDuration, TimerMode or
 * TimerConfiguration drives the state to TimerNotRunning, so reconfiguring a running pulse ends it
 * with a false telegram. Telegrams leave through SendOrder and the KnxMessage event, each carrying
 * DelayAfterSend. The constructors and UpdateDevice apply configuration through PopulateMetadatas
 * and KnxConfigurationReader.ReadConfiguration, and incoming bus telegrams change nothing.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxPulseButton : APulseButton, IKnxDevice
    {
        #region Constructors

        /// <summary>
        /// Raised synchronously by FireKnxMessage for each order sent by SendOrder.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Created in InitializeDevice and locked on itself in UpdateDevice, so it must not become
        /// null.
        /// </summary>
        private List<String> m_ListOfAddressToRegister;

        protected int m_DelayAfterSend;                // delay between two consecutive knx message

        private DeviceReadingIndication m_DeviceReadingIndication;

        public KnxPulseButton(int deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            // The list is created before configuration is read so that later UpdateDevice calls
            // can lock and clear it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxPulseButton(int deviceID, String friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        [DeviceConfigurationAttribute("PulseDuration", AttributeTypeEnum.PulseDelay)]
        public PulseDelay PulseDuration
        {
            get { return m_PulseDelay; }
            set
            {
                // Setting a delay ends any running pulse, because the TimerNotRunning transition
                // sends false if the timer was running; the new duration only applies to the next
                // pulse.
                m_PulseDelay = value;
                // Deactivating the timer.
                this.TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        [DeviceConfigurationAttribute("TimerActivation", AttributeTypeEnum.TimerMode)]
        public TimerMode TimerMode
        {
            get { return this.m_TimerConfiguration.TimerMode; }
            set
            {
                // The mode is stored inside m_TimerConfiguration, the object the
                // TimerConfiguration getter returns, and the same stop as for PulseDuration
                // follows.
                this.m_TimerConfiguration.TimerMode = value;
                // Deactivating the timer.
                this.TimerStateTarget = TimerState.TimerNotRunning;
            }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        /// Indique si l'appareil doit toujours envoyer sa commande bien qu'il fasse partie d'un groupe
        public bool GroupAggregationExclusion
        {
            get { return this.m_GroupAggregationExclusion; }
            set { this.m_GroupAggregationExclusion = value; }
        }

        public override TimerConfigurationData TimerConfiguration
        {
            get { return this.m_TimerConfiguration; }
            set
            {
                // A null configuration is ignored. Only TimerMode is copied into the existing
                // m_TimerConfiguration and the duration is stored as text in the TimerDuration
                // metadata entry, so the object passed in is not kept.
                if (value != null)
                {
                    // Through the TimerMode setter this already moves the state to
                    // TimerNotRunning, sending false if a pulse was running, before StopTimer
                    // runs.
                    this.TimerMode = value.TimerMode;
                    // timer configuration is modified, so we stop the current timer if any
                    this.StopTimer();
                    this.SetMetadata("TimerDuration", 
                        value.TimerDuration.ToString());
                }
            }
        }

        /// <summary>
        /// Value of the state of the timer (Stopped, Active or Inactive).
        /// </summary>
        public override TimerState TimerStateTarget
        {
            get { return this.m_TimerState; }
            set
            {
                // The true telegram goes out first, then any previous timer is stopped and a new
                // one is started for m_PulseDelay milliseconds. For example, a delay whose integer
                // value is 500 gives a 500 ms timer, and the returned Guid identifies that timer's
                // end message.
                if (value == TimerState.TimerIsRunning)
                {
                    this.SendOrder(true);
                    this.m_TimerState = value;
                    this.StopTimer();
                    this.m_EndOfTimerMessageGuid = this.FireStartTimerEvent(
                        TimeSpan.FromMilliseconds((Int32)this.m_PulseDelay));
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    // Only a transition out of TimerIsRunning sends false, so repeated stops send
                    // no telegram; the stored end-of-timer Guid is cleared either way.
                    if (this.m_TimerState == TimerState.TimerIsRunning)
                    {
                        this.SendOrder(false);
                    }
                    this.m_TimerState = TimerState.TimerNotRunning;
                    this.m_EndOfTimerMessageGuid = Guid.Empty;
                }
                else if (value == TimerState.TimerNotRunning)
                {
                    this.m_TimerState = value;
                    this.StopTimer();
                }
                // Runs on every assignment, so the TimerState property is republished even when
                // the assigned value left the state unchanged.
                this.m_Properties.ModifyPropertyValue("TimerState", this.m_TimerState);
            }
        }

        #endregion Constructors

        #region IEcoAtDevice Members

        #region properties

        public List<String> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #endregion properties

        #endregion IEcoAtDevice Members

        #region IKnxDevice Members

        /// <summary>
        /// Empty, so values arriving on StatusAddress or any other address are not applied here.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {  
        }

        #endregion

        #region properties

        /// <summary>
        /// Carries RegisterProperty, unlike TargetAddress, which this class only writes to.
        /// </summary>
        [DeviceConfigurationAttribute("StatusAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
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
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion properties

        #region private fields

        #region configuration entries

        protected String m_StatusAddress;

        protected String m_TargetAddress;

        #endregion configuration entries

        #endregion private fields

        #region private methods

        #region IBrarorenDevice Members
        
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Clears addresses from the old configuration under a lock on the list itself before
            // renaming and reconfiguring.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        #endregion

        #region private methods

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);

            #region 230V device
            
            // read device parameters

            KnxConfigurationReader.ReadConfiguration(this, config);

            #endregion
        }

        /// <summary>
        /// With no subscribers, both pulse edges are dropped silently.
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
            // Called before ReadConfiguration in both constructors.
            ListOfAddressToRegister = new List<String>();
        }

        #endregion private methods

        #region inner classes

        #endregion inner classes

        #endregion

        #region IEcoAtDevice Members

        public override void ReadConfiguration(XmlDocument config)
        {
            // Constructors reach configuration through here; UpdateDevice calls ConfigureDevice
            // directly after clearing the address list.
            ConfigureDevice(config);
        }

        #endregion

        #region IPulseButton Members

        /// <summary>
        /// PulseButton.Pulse command. Activates the pulse timer.
        /// </summary>
        public override void Pulse()
        {
            this.SetTimerState(TimerState.TimerIsRunning);
        }

        #endregion

        #region ISendOrderDevice Members

        /// <summary>
        /// Send Order
        /// value = 1 : ON
        /// value = 0 : OFF
        /// </summary>
        /// <param name="value"></param>
        public override void SendOrder(bool value)
        {
            // An empty TargetAddress turns both pulse edges into no-ops, while TimerStateTarget
            // still changes state and starts or clears the timer.
            if ((m_TargetAddress != null) && (m_TargetAddress != ""))
            {
                // The bool is the payload: true when the pulse starts, and false when
                // TimerStateTarget goes from running to TimerNotRunning.
                KnxMessage knxMessage = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);

                FireKnxMessage(knxMessage);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " PulseButton " + FriendlyName + " URN :  " + Urn + " Pulse Order : " + value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Same logger name as the other KNX devices, so pulse orders appear with theirs.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
    }
}
