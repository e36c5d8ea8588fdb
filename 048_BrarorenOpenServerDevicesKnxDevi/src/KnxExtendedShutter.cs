/*
 * Controls a KNX shutter. Open, Close and Stop send one-bit orders on the up/down and stop
 * addresses, and PositionTarget sends a clamped 0–100 position converted to a bus byte. All
 * outgoing KnxMessage objects leave through the KnxMessage event, and they are dropped when no
 * address is configured. Incoming telegrams reach KNXFieldBusMessage: the state address yields a
 * ShutterState taken from the low two bits of the first byte, and the position status address
 * yields a position through the CONVERTDIMVALDATAPOINTTOPROD lookup. Configuration is read from
 * XML in the constructors and again in UpdateDevice, after the address list has been cleared.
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
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxExtendedShutter : AExtendedShutter, IKnxDevice
    {
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Clamps to 0–100 and sends the result: 120 becomes 100. The getter defers to the base
        /// class, and this setter stores nothing locally.
        /// </summary>
        public override Int32 PositionTarget
        {
            get
            {
                return base.PositionTarget;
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
                SendPosition(value);
            }
        }

        /// <summary>
        /// Backed by m_PositionTarget, the same field reported in the "CurrentPosition" event after
        /// a status telegram.
        /// </summary>
        public override Int32 CurrentPosition
        {
            get
            {
                return m_PositionTarget;
            }
            set
            {
                m_PositionTarget = value;
            }
        }

        private List<String> m_ListOfAddressToRegister;
        protected String m_StopAddress;
        protected String m_UpDownAddress;
        protected String m_StateAddress;
        protected String m_PositionTargetAddress;
        protected String m_PositionStatusAddress;
        protected Int32 m_DelayAfterSend;
        private DeviceReadingIndication m_DeviceReadingIndication;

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
        /// Only telegrams whose group address equals StateAddress or PositionStatusAddress are
        /// used. Anything else is ignored, and an ArgumentException during conversion is logged at
        /// Info level instead of being thrown.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
                return;

            try
            {
                if (knxMessage.GroupAddress == m_StateAddress)
                {
                    if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length > 0)
                    {
                        // Keeps the two low bits. A byte of 0x06 gives 2, which is cast to
                        // ShutterState. Only 3 falls through to Unknown, because every other
                        // masked value is 0, 1 or 2.
                        int shutterState = knxMessage.MessageObjects[0] & 3;
                        if (shutterState == 1 || shutterState == 2 || shutterState == 0)
                        {
                            CurrentStateUpdate = (ShutterState)shutterState;
                            FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                        }
                        else
                        {
                            CurrentStateUpdate = ShutterState.Unknown;
                            FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                        }
                    }
                }
                else if (knxMessage.GroupAddress == m_PositionStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The first byte is looked up in the datapoint-to-percent table. Unlike
                        // the state branch, this one does not check the length.
                        CurrentPositionUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("CurrentPosition", m_PositionTarget, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException ex)
            {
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

        [DeviceConfigurationAttribute("StopAddress", AttributeTypeEnum.KnxAddress)]
        public String StopAddress
        {
            get { return m_StopAddress; }
            set { m_StopAddress = value; }
        }

        [DeviceConfigurationAttribute("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public String UpDownAddress
        {
            get { return m_UpDownAddress; }
            set { m_UpDownAddress = value; }
        }

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("StateAddress", AttributeTypeEnum.KnxAddress)]
        public String StateAddress
        {
            get { return m_StateAddress; }
            set { m_StateAddress = value; }
        }

        [DeviceConfigurationAttribute("PositionTargetAddress", AttributeTypeEnum.KnxAddress)]
        public String PositionTargetAddress
        {
            get { return m_PositionTargetAddress; }
            set { m_PositionTargetAddress = value; }
        }

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("PositionStatusAddress", AttributeTypeEnum.KnxAddress)]
        public String PositionStatusAddress
        {
            get { return m_PositionStatusAddress; }
            set { m_PositionStatusAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public Int32 DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        /// <summary>
        /// The state starts as Unknown until a state telegram arrives. The address list is created
        /// before configuration is read, so UpdateDevice can lock and clear it.
        /// </summary>
        public KnxExtendedShutter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            m_CurrentState = ShutterState.Unknown;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxExtendedShutter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_CurrentState = ShutterState.Unknown;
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
        /// Empties the registered addresses, renames the device, then reconfigures it.
        /// ReadStepDeltaValue is called only on update.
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

        /// <summary>
        /// Open and Close share UpDownAddress and differ only in the value sent: 0 opens and 1
        /// closes.
        /// </summary>
        public override void Open()
        {
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 0, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXExtendedShutter " + FriendlyName + " URN :  " + Urn + " Open Order");
            }
        }

        public override void Close()
        {
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXExtendedShutter " + FriendlyName + " URN :  " + Urn + " Close Order");
            }
        }

        /// <summary>
        /// Stop uses its own address, and the value 1.
        /// </summary>
        public override void Stop()
        {
            if (m_StopAddress != null && m_StopAddress != "")
            {
                KnxMessage knxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXExtendedShutter " + FriendlyName + " URN :  " + Urn + " Stop Order");
            }
        }

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }
        /// <summary>
        /// Any exception while converting or sending is caught and logged at Error level, so a
        /// failed position order never reaches the caller. The position is expected to be already
        /// clamped to 0–100 by PositionTarget.
        /// </summary>
        private void SendPosition(int position)
        {
            try
            {
                if (m_PositionTargetAddress != null && m_PositionTargetAddress != "")
                {
                    KnxMessage knxMessage = new KnxMessage(m_PositionTargetAddress, (byte)KnxConverters.CONVERTDIMVALPRODTODATAPOINT[position], false, m_DelayAfterSend);
                    FireKnxMessage(knxMessage);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " KNXExtendedShutter " + FriendlyName + " URN :  " + Urn + " SendPosition " + position);
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " KNXExtendedShutter SendPosition " + ex.Message, ex);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        /// <summary>
        /// Static and shared by all instances, and it uses the same category name as the other KNX
        /// devices shown.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
    }
}
