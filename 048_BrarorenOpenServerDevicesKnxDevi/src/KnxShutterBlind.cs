/*
 * Drives a KNX shutter blind with the same send and receive paths as the plain shutter. Open and
 * Close send 0 and 1 on the up/down address, and state telegrams on the state address become a
 * ShutterState. StepUp and StepDown also send commands, but they reuse the stop address: StepUp
 * sends 0, and StepDown sends 1, which is the same address and value that Stop sends.
 * Configuration goes through ConfigureDevice from both constructors and from UpdateDevice. The
 * address list must exist before UpdateDevice locks on it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;


namespace Braroren.Open.Server.Devices.KnxDevices
{
	public class KnxShutterBlind : AShutterBlind, IKnxDevice
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
		/// <summary>
		/// Created in every constructor by InitializeDevice; UpdateDevice takes a lock on this
		/// object and clears it, so it must never be null.
		/// </summary>
		private List<string> m_ListOfAddressToRegister;
        protected string m_StopAddress = null;
        protected string m_UpDownAddress = null;
        protected string m_StateAddress = null;
        protected string m_PositionTargetAddress = null;
        protected string m_StepStopAddress = null;
        protected string m_InclinationTargetAddress = null;
        protected string m_InclinationStatusAddress = null;
        /// <summary>
        /// Appended to every KnxMessage this blind sends, including the step commands; defaults to
        /// zero.
        /// </summary>
        protected int m_DelayAfterSend = 0;
		private DeviceReadingIndication m_DeviceReadingIndication = DeviceReadingIndication.Never;
		/// <summary>
		/// Invoked by FireKnxMessage; outgoing commands vanish quietly while no handler is
		/// subscribed.
		/// </summary>
		private KnxMessageEventHandler KnxMessageEvent;

   		 public event KnxMessageEventHandler KnxMessage
        {
            // The Synchronized accessors lock on this instance, so adding and removing handlers
            // from different threads does not lose subscriptions.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { KnxMessageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { KnxMessageEvent -= value; }
        }

        #region Properties
        public override int PositionTarget
        {
            get { return base.PositionTarget; }
            set { SendPosition(value); }
        }


        public List<string> ListOfAddressToRegister
        {
            set { m_ListOfAddressToRegister = value; }
            get { return m_ListOfAddressToRegister; }
        }


	        /// <summary>
	        /// Ignores null messages, other group addresses and empty payloads; only the state
	        /// address with at least one byte updates the state.
	        /// </summary>
	        public void KNXFieldBusMessage(KnxMessage knxMessage) 
    	    {
                if (knxMessage == null)
                {
                    return;
                }

                // Just ArgumentException is handled; other exceptions from the update or the
                // notification propagate out of this method.
                try
                {
                    if ((knxMessage.GroupAddress == m_StateAddress) && (knxMessage.MessageObjects !=null) && (knxMessage.MessageObjects.Length > 0))
                    {
                        // Masking keeps bits 0 and 1 only: 0x05 & 0x03 = 1 maps to ShutterState 1,
                        // while 0x03 gives 3, which is not accepted and becomes Unknown.
                        int tempState = knxMessage.MessageObjects[0] & 0x03;
                        if ((tempState == 1) || (tempState == 2)  || (tempState == 0))
                        {
                            CurrentStateUpdate = (ShutterState)tempState;
                        }
                        else
                        {
                            CurrentStateUpdate = ShutterState.Unknown;
                        }
                          // Fires for every telegram that matches, whether or not the state
                          // changed, and forwards the telegram's message type.
                          FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                    }                    
                }
               catch (ArgumentException ex)
                {
                    if (logger.IsInfoEnabled)
                    {
                        string messageLog = string.Empty;
                        if (knxMessage.MessageObjects != null)
                            messageLog = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                        logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress +  messageLog + ex.Message, ex);
                    }
                    // we're not here to polish Knx message
                    // if something goes wrong, i.e. the methos throws, don't modify appState
                    // and log message
                }	
	        }


		/// <summary>
		/// Reads return the base field m_CurrentInclination, while writes are handed to
		/// SendInclination and are not stored here.
		/// </summary>
		public int InclinationTarget
		{
			get { return m_CurrentInclination; }
			set { SendInclination(value); }
		}


        [DeviceConfigurationAttribute("StopAddress", AttributeTypeEnum.KnxAddress)]
        public string StopAddress
        {
            set { m_StopAddress = value; }
            get { return m_StopAddress; }
        }

        [DeviceConfigurationAttribute("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public string UpDownAddress
        {
            set { m_UpDownAddress = value; }
            get { return m_UpDownAddress; }
        }

        /// <summary>
        /// StateAddress alone carries RegisterProperty among this class's addresses, and it is the
        /// one address KNXFieldBusMessage checks.
        /// </summary>
        [RegisterProperty]
        [DeviceConfigurationAttribute("StateAddress", AttributeTypeEnum.KnxAddress)]
        public string StateAddress
        {
            set { m_StateAddress = value; }
            get { return m_StateAddress; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            set { m_DelayAfterSend = value; }
            get { return m_DelayAfterSend; }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            set {m_GroupAggregationExclusion = value; }
            get { return m_GroupAggregationExclusion; }
        }


        #endregion

        public KnxShutterBlind(int deviceID, string friendlyName, XmlDocument configuration)
            : base (deviceID, friendlyName) 
        {
			// The state begins as Unknown; the list is built before ReadConfiguration so that the
			// configuration step and later updates find it present.
			m_CurrentState = ShutterState.Unknown;
			InitializeDevice();            
			ReadConfiguration(configuration);		
        }

        public KnxShutterBlind(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID,urn, friendlyName)
        {
            m_CurrentState = ShutterState.Unknown;
            InitializeDevice();
            ReadConfiguration(configuration);
        }



#region IDevice Members
		public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }
        
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
		{
			set
			{
				m_DeviceReadingIndication = value;
			}
			get
			{
				return m_DeviceReadingIndication;
			}
		}


		public override void UpdateDevice(string friendlyName, XmlDocument config)
		{
			// The clear happens under a lock on the list itself; the friendly name and
			// configuration are replaced only after the lock is released.
			lock (ListOfAddressToRegister)
			{
				ListOfAddressToRegister.Clear();
			}

			FriendlyName = friendlyName;
            ConfigureDevice(config);
        }
#endregion

        public override void Open()
        {
            // Value 0 on the up/down address opens the blind and value 1 closes it; an address
            // that is null or empty suppresses both the message and the debug log.
            if (m_UpDownAddress != null && String.Empty != m_UpDownAddress)
            {
                var knxMessage = new KnxMessage(m_UpDownAddress, 0, true,m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " BasicShutter " + FriendlyName + " URN :  " + Urn + " Open Order");
            }
        }

        public override void Close()
        {
            if (m_UpDownAddress != null && String.Empty != m_UpDownAddress)
            {
                var knxMessage = new KnxMessage(m_UpDownAddress, 1, true,m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " BasicShutter " + FriendlyName + " URN :  " + Urn + " Close Order");
            }
        }

        public override void Stop()
        {
            // Uses the stop address with value 1; StepDown below sends exactly the same address
            // and value.
            if (m_StopAddress != null && String.Empty != m_StopAddress)
            {
                var knxMessage = new KnxMessage(m_StopAddress, 1, true,m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " BasicShutter " + FriendlyName + " URN :  " + Urn + " Stop Order");
            }
        }

        public override void StepUp()
        {
            // The step commands depend on StopAddress rather than on a separate address, so
            // without StopAddress neither step sends anything.
            if (m_StopAddress != null && String.Empty != m_StopAddress)
            {
                var knxMessage = new KnxMessage(m_StopAddress, 0, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);                
            }
        }

        public override void StepDown()
        {
            if (m_StopAddress != null && String.Empty != m_StopAddress)
            {
                var knxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
            }
        }



        public override void SetInclinationTarget(int inclination)
		{
		}


		protected void SendInclination(int inclination)
		{
		}


		 /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">Config.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is filled from the XML first, and then the KNX reader applies the same
            // document to this blind.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

		 /// <summary>
        /// Fires the knx message.
        /// </summary>
        /// <param name="knxMessage">Knx message.</param>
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

		private void SendPosition(int position)
        {
        }

	}
}
