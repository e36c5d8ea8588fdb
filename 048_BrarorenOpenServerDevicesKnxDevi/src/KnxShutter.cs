/*
 * Drives a KNX shutter. Open, Close and Stop each become a KnxMessage that is raised through the
 * KnxMessage event. Incoming bus telegrams arrive at KNXFieldBusMessage, which turns the payload
 * on the state group address into a ShutterState. Group addresses and the send delay are plain
 * properties, each tagged with a configuration name and value type. Both constructors and
 * UpdateDevice pass the XML configuration through ConfigureDevice onto those properties.
 * InitializeDevice must create the address list before any UpdateDevice runs, because UpdateDevice
 * locks on that list.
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
    public class KnxShutter : AShutter, IKnxDevice
    {
        /// <summary>
        /// The KNX device classes in this namespace use the same logger name, so their entries
        /// share one log category.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        /// <summary>
        /// InitializeDevice creates this list in each constructor, and UpdateDevice empties it
        /// while holding a lock on the list itself; a null list would make that lock throw
        /// ArgumentNullException.
        /// </summary>
        private List<string> m_ListOfAddressToRegister;
        protected string m_StopAddress = null;
        protected string m_UpDownAddress = null;
        protected string m_StateAddress = null;
        protected string m_PositionTargetAddress = null;
        /// <summary>
        /// Passed unchanged as the last argument of every outgoing KnxMessage; it stays zero until
        /// the configuration sets DelayAfterSend.
        /// </summary>
        protected int m_DelayAfterSend = 0;
        private DeviceReadingIndication m_DeviceReadingIndication = DeviceReadingIndication.Never;
        /// <summary>
        /// Backing delegate for the KnxMessage event; FireKnxMessage invokes it, and with no
        /// handler attached an outgoing message is simply dropped.
        /// </summary>
        private KnxMessageEventHandler KnxMessageEvent;

        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized makes add and remove lock on this instance, so two concurrent
            // subscriptions cannot lose a handler while the delegate is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { KnxMessageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { KnxMessageEvent -= value; }
        }

        #region Properties
        public override int PositionTarget
        {
            get { return base.PositionTarget; }
            // The setter stores nothing itself; the value goes only to SendPosition, while reads
            // come from the base class.
            set { SendPosition(value); }
        }

        public override int CurrentPosition
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }
        }

        public List<string> ListOfAddressToRegister
        {
            set { m_ListOfAddressToRegister = value; }
            get { return m_ListOfAddressToRegister; }
        }


        /// <summary>
        /// Handles only telegrams on the state address that carry at least one payload byte; a null
        /// message, another address or an empty payload leaves the state untouched.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            {
                return;
            }

            // Only ArgumentException is caught below; any other exception from the state update or
            // the property-changed event reaches the caller.
            try
            {

                if ((knxMessage.GroupAddress == m_StateAddress) && (knxMessage.MessageObjects != null) && (knxMessage.MessageObjects.Length > 0))
                {
                    // Only the two low bits of the first byte count, giving 0 to 3. For example,
                    // 0x06 & 0x03 = 2 is cast straight to ShutterState, while 0x07 gives 3 and
                    // becomes Unknown.
                    int tempState = knxMessage.MessageObjects[0] & 0x03;
                    if ((tempState == 1) || (tempState == 2) || (tempState == 0))
                    {
                        CurrentStateUpdate = (ShutterState) tempState;
                    }
                    else
                    {
                        CurrentStateUpdate = ShutterState.Unknown;
                    }
                    // Raised on every matching telegram, even when the state did not change, and
                    // passes the telegram's message type on to listeners.
                    FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                if (logger.IsInfoEnabled)
                {
                    string messageLog = string.Empty;
                    // The payload is logged as hyphenated hex, so bytes 0x01 0x02 appear as 01-02;
                    // it is left out when there is no payload.
                    if (knxMessage.MessageObjects != null)
                        messageLog = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageLog + ex.Message, ex);
                }
                // we're not here to polish Knx message
                // if something goes wrong, i.e. the methos throws, don't modify appState
                // and log message
            }
        }

        /// <summary>
        /// The attribute pairs the property with its configuration key and value kind; the other
        /// address properties and DelayAfterSend follow the same pattern.
        /// </summary>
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
        /// Of the addresses in this class, only StateAddress is marked RegisterProperty, and it is
        /// also the only address KNXFieldBusMessage reacts to.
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
            set { m_GroupAggregationExclusion = value; }
            get { return m_GroupAggregationExclusion; }
        }


        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="KnxShutter"/> class.
        /// <param name="deviceID">Device ID.</param>
        /// <param name="friendlyName">The friendly name.</param>
        /// <param name="configuration">The advanced configuration.</param>
        /// </summary>
        public KnxShutter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            // The state starts as Unknown until a status telegram arrives; the list is created
            // before ReadConfiguration so that it exists whenever UpdateDevice later locks on it.
            m_CurrentState = ShutterState.Unknown;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxShutter"/> class. (With upnp universal referencing name)
        /// </summary>
        /// <param name="deviceID">Device ID.</param>
        /// <param name="urn">Universal referencing name.</param>
        /// <param name="friendlyName">The friendly name.</param>
        /// <param name="configuration">The advanced configuration.</param>
        public KnxShutter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            m_CurrentState = ShutterState.Unknown;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #region IDevice Members
        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="config">Config.</param>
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
            // The list object itself serves as the lock; once it is cleared, the name is replaced
            // and the configuration is applied again from the new document.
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
            // Open sends 0 and Close sends 1 on the up/down address; with no address configured,
            // nothing is sent and nothing is logged.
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
            // Stop uses its own address with value 1, independent of UpDownAddress, so a shutter
            // configured without StopAddress ignores Stop.
            if (m_StopAddress != null && String.Empty != m_StopAddress)
            {
                var knxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " BasicShutter " + FriendlyName + " URN :  " + Urn + " Stop Order");
            }
        }

        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">Config.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // PopulateMetadatas runs first, and then KnxConfigurationReader reads the same
            // document with this device as its target.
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
