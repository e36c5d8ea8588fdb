/*
 * Converts between a KNX group-address value and this device's string state, in both directions.
 * Incoming bus messages reach KNXFieldBusMessage. It ignores anything not sent to StatusAddress,
 * decodes the payload according to DataFormat, stores RawReadState and a rounded ReadState through
 * SetReadState, then calls FirePropertyChangedEvent for ReadState. Writes go through the
 * WriteState setter to FormatAndSendKnxValue. That method parses the string for the same
 * DataFormat and builds a KnxMessage for TargetAddress. In Active mode it raises KnxMessage; in
 * Passive mode it feeds the message back into KNXFieldBusMessage. CommunicationMode gates both
 * address setters, so a non-empty address is only kept while the mode is Active.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Text.RegularExpressions;
using log4net;
using Braroren.Framework.Types;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    #region KnxGenericDevice
    /// <summary>
    /// Generic device for KNX interfaces
    /// </summary>
    public class KnxGenericDevice : AGenericDevice, IKnxDevice
    {
        #region Constants
        /// <summary>
        /// Uses the same logger name as the KNX battery device, so messages from both device types
        /// go to one log4net logger.
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        #endregion
        #region Private fields
        private ReadWriteMode m_ReadWriteMode;
        private DatapointType m_DataFormat;
        private string m_Unit;
        private RoundMode m_RoundMode;
        /// <summary>
        /// Backing delegate for the custom KnxMessage event accessors below; FireKnxMessage invokes
        /// it directly.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;
        /// <summary>
        /// Milliseconds passed into every KnxMessage that FormatAndSendKnxValue builds.
        /// </summary>
        protected int m_DelayAfterSend;
        /// <summary>
        /// Compared with the GroupAddress of each incoming message; only a message with a matching
        /// address is decoded.
        /// </summary>
        protected string m_StatusAddress;
        protected string m_TargetAddress;
        private DeviceReadingIndication m_DeviceReadingIndication;
        #endregion

        #region Events
        /// <summary>
        /// Event command for KNX messages
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized accessors lock on this instance, so two threads subscribing at once
            // cannot lose a handler in the read-modify-write of +=.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_KnxMessageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_KnxMessageHandler -= value; }
        }
        #endregion
        #region Properties

        #region Read/Write properties


        #region Active Mode
        /// <summary>
        /// Specify the method to access the value of the KNX device for the setter of ReadState
        /// </summary>
        [DeviceConfiguration("ReadWriteMode", AttributeTypeEnum.ReadWriteMode)]
        public ReadWriteMode ReadWriteMode
        {
            get { return m_ReadWriteMode; }
            set { m_ReadWriteMode = value; }
        }
        #endregion
        #region Communication Mode
        /// <summary>
        /// Specify the  method to communicate (passive/Active)
        /// </summary>
        [DeviceConfiguration("CommunicationMode", AttributeTypeEnum.CommunicationMode)]
        public override CommunicationMode CommunicationMode
        {
            get { return m_CommunicationMode; }
            set
            {
                m_CommunicationMode = value;
                // Switching to Passive empties both addresses and the read state. The empty string
                // is the one value the address setters accept in any mode, so this clear always
                // takes effect.
                if (m_CommunicationMode == CommunicationMode.Passive)
                {
                    StatusAddress = String.Empty;
                    TargetAddress = String.Empty;
                    RawReadState = string.Empty;
                    ReadState = string.Empty;
                }
            }
        }
        #endregion
        #region Data Format
        /// <summary>
        /// Specify the dataFormat of the field bus message used 
        /// </summary>
        [DeviceConfiguration("DataFormat", AttributeTypeEnum.DatapointType)]
        public DatapointType DataFormat
        {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }
        #endregion
        #region Unit
        /// <summary>
        /// Specify the unit of the value from the knx device
        /// </summary>
        [DeviceConfiguration("Unit", AttributeTypeEnum.String)]
        public String Unit 
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }
        #endregion
        #region Round mode
        /// <summary>
        /// Specify the rounding value format of the value to be retrived []
        /// </summary>
        /// 
        [DeviceConfiguration("RoundMode", AttributeTypeEnum.RoundMode)]
        public RoundMode RoundMode
        {
            get { return m_RoundMode; }
            set { m_RoundMode = value; }
        }
        #endregion

        #region Extend Setter


        /// <summary>
        /// Get/Set the  device state
        /// </summary>
        public override string WriteState
        {
            get
            {
                return m_WriteState;
            }
            set
            {
                // In Active mode, a write with no target address is dropped before any parsing or
                // logging happens.
                if (string.IsNullOrEmpty(TargetAddress) && CommunicationMode == CommunicationMode.Active)
                {
                    return;
                }
                // Passive mode forwards every write. Active mode forwards a write unless
                // ReadWriteMode is Read, which makes the device read-only.
                if (ReadWriteMode != ReadWriteMode.Read || CommunicationMode == CommunicationMode.Passive)
                {
                    FormatAndSendKnxValue(value);
                }
            }
        }
        #endregion

        #endregion
        #endregion
        /// <summary>
        /// The list of knx address to register
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get;
            set;
        }

        /// <summary>
        /// Method call when receiving a knx message
        /// </summary>
        /// <param name="knxMessage"></param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is dropped before the try block, because the catch handler below
            // reads knxMessage.GroupAddress.
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                // Messages for other group addresses, and messages with no payload, leave the
                // state untouched and raise no event.
                if (knxMessage.GroupAddress != m_StatusAddress || knxMessage.MessageObjects == null)
                {
                    return;
                }

                double val;

                // Each case decodes MessageObjects for the configured datapoint type. A DataFormat
                // with no case leaves the state as it was, but the event after the switch is still
                // raised.
                switch (DataFormat)
                {
                    case DatapointType.DatapointType1:
                        { // One bit 0 or 1
                            // The first payload byte is widened to a double for SetReadState, so
                            // byte 1 becomes RawReadState "1", and RoundMode decides ReadState.
                            SetReadState(knxMessage.MessageObjects[0]);
                            break;
                        }
                    case DatapointType.DatapointType5_Angle:   // 1 byte 0 à 360                                    
                        {
                            val = KnxConverters.EIS6ToAngle(knxMessage.MessageObjects[0]);
                            // The decoded angle is rounded to a whole number before SetReadState,
                            // so RawReadState also holds an integer; for example, 89.6 becomes 90.
                            SetReadState((int) Math.Round(val, 0));
                            break;
                        }
                    case DatapointType.DatapointType5_Percent: //Scaling
                        {
                            val = KnxConverters.EIS6ToPercent(knxMessage.MessageObjects[0]);
                            // As with the angle, the decoded percentage is rounded to an integer
                            // first.
                            SetReadState((int)Math.Round(val, 0));
                            break;
                        }
                    case DatapointType.DatapointType6: // 1 byte -> -128 to 127
                        {
                            SetReadState(KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 1));
                            break;
                        }
                    case DatapointType.DatapointType7: // 2 bytes -> frame 0: 2 bytes (unsigned) 0 to 65535
                        {
                            SetReadState(KnxConverters.Datapoint7ToValue(knxMessage.MessageObjects));
                            break;
                        }
                    case DatapointType.DatapointType8: // 2 bytes -> frame 0: 2 bytes (signed) -32768 to 32767
                        {
                            SetReadState(KnxConverters.Datapoint8ToValue(knxMessage.MessageObjects));
                            break;
                        }
                    case DatapointType.DatapointType9: // 2 bytes -> frame 0: 4 bytes float (EIS5)
                        {
                            SetReadState(KnxConverters.EIS5ToValue(knxMessage.MessageObjects));                             
                            break;
                        }
                    case DatapointType.DatapointType10: // 3 bytes -> frame 0: 3 bytes (time of day)
                        {
                            // Time-of-day and string payloads bypass SetReadState, so RoundMode
                            // does not apply and ReadState is set to the same text as
                            // RawReadState.
                            RawReadState = KnxConverters.EIS3ToString(knxMessage.MessageObjects);
                            ReadState = RawReadState;
                            break;
                        }
                    case DatapointType.DatapointType12: // 4 bytes -> frame 0: (4 bytes counter) 0 .. (2exp32 - 1)
                        {
                            SetReadState(KnxConverters.Datapoint12ToValue(knxMessage.MessageObjects));
                            break;
                        }
                    case DatapointType.DatapointType13: // 4 bytes frame 0: (4 bytes) 0xFFFFFFFF to 0x7FFFFFFF
                        {
                            SetReadState(KnxConverters.Datapoint13ToValue(knxMessage.MessageObjects));
                            break;
                        }
                    case DatapointType.DatapointType14: // 4 bytes -> frame 0: (4bytes)  0 ... (2exp32 - 1)
                        {
                            SetReadState(KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects));
                            break;
                        }
                    case DatapointType.DatapointType16: // data format -> frame 2: 14 char string
                        {
                            RawReadState = KnxConverters.EIS15ToString(knxMessage.MessageObjects);
                            ReadState = RawReadState;
                            break;
                        }
                }
                // Raised after every decoded message for the status address, whether or not the
                // value changed, and passes m_ReadState as the new value.
                base.FirePropertyChangedEvent("ReadState", m_ReadState, FieldBusMessageType.Command);
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException is caught here and logged at Info level. Any other
                // exception, such as an index error on an empty payload array, propagates to the
                // caller.
                if (LOGGER.IsInfoEnabled)
                {
                    string messageObjectsAsString = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter renders the payload as hyphen-separated hex pairs; for
                        // example, bytes 12 and 26 give "0C-1A".
                        messageObjectsAsString = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageObjectsAsString + ex.Message, ex);
                }
            }
        }

        #region Addresses
        /// <summary>
        /// Specify the status address of the knx device
        /// </summary>
        [DeviceConfiguration("StatusAddress", AttributeTypeEnum.KnxAddress), RegisterProperty]
        public String StatusAddress
        {
            get { return m_StatusAddress; }
            set
            {
                // A non-empty status address is stored only while CommunicationMode is Active and
                // is otherwise silently ignored, so the mode must be Active before the address is
                // assigned.
                if (value == string.Empty ||  CommunicationMode == CommunicationMode.Active)
                {
                    m_StatusAddress = value;
                }
            }
        }

        /// <summary>
        /// Specify the target address when available on physical knx device
        /// </summary>
        [DeviceConfiguration("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public String TargetAddress
        {
            get { return m_TargetAddress; }
            set
            {
                // Same rule as StatusAddress: a non-empty target is kept only in Active mode.
                if (value == string.Empty || CommunicationMode == CommunicationMode.Active)
                {
                    m_TargetAddress = value;

                }
            }
        }

        /// <summary>
        /// Delay before acknowledge.
        /// Expressed in milliseconds 
        /// A little wait is sometimes necessary
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// KnxGenericDevice constructor
        /// </summary>
        /// <param name="deviceId">Its unique identifier</param>
        /// <param name="urn">The universal identifier</param>
        /// <param name="friendlyName">The device name</param>
        /// <param name="configuration">The device configuration file loaded in a XMLDocument object</param>
        public KnxGenericDevice(int deviceId, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceId, urn, friendlyName)
        {
            // The address list is created before configuration is read. UpdateDevice locks and
            // clears this list, and a lock on a null reference throws.
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        /// <summary>
        /// KnxGenericDevice constructor
        /// </summary>
        /// <param name="deviceId">Its unique identifier</param>
        /// <param name="friendlyName">The device name</param>
        /// <param name="configuration">The device configuration file loaded in a XMLDocument object</param>
        public KnxGenericDevice(int deviceId, string friendlyName, XmlDocument configuration)
            : base(deviceId, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }
        #endregion

        #region Methods

        /// <summary>
        /// ReadConfiguration implementation for the KnxGenericDevice
        /// </summary>
        /// <param name="config"></param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }


        #region ADevice abstract overrides
        /// <summary>
        /// When activated, the device raises event after each reading
        /// even if the value has not changed
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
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
        /// Used to update the device during runtime
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="config"></param>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // Locks on the list object itself and empties the addresses from the previous
            // configuration before the new document is applied.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Device configuration
        /// </summary>
        /// <param name="config">The device configuration which will be used to instanciate the device</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated from the document first; KnxConfigurationReader then sets the
            // device's properties from that same document.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Send KNX message to send in KNX Field Bus
        /// </summary>
        /// <param name="knxMessage">KNX message to send</param>
        private void FireKnxMessage(KnxMessage knxMessage)
	    {
		    // With no subscriber, the message is simply discarded.
		    if (m_KnxMessageHandler != null)
		    {
			    m_KnxMessageHandler(knxMessage);
		    }
	    }
        /// <summary>
        /// Constructor device initialization
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        /// <summary>
        /// Convert knx frame to state according to the round mode
        /// </summary>
        /// <param name="value">KNX integer value</param>
        private void SetReadState(double value)
        {
            // RawReadState is formatted with the current culture and ReadState with the invariant
            // culture, so the two strings can differ in their decimal separator.
            RawReadState = value.ToString();
            // Math.Round rounds midpoints to even. With Unit, 2.5 gives "2" and 3.5 gives "4";
            // with Tenth, 21.46 gives "21.5"; with Hundredth, 21.4567 gives "21.46".
            switch (RoundMode)
            {
                case RoundMode.Unit:
                    ReadState = Math.Round(value).ToString(NumberFormatInfo.InvariantInfo);
                    break;
                case RoundMode.Tenth:
                    ReadState = Math.Round(value, 1).ToString(NumberFormatInfo.InvariantInfo);
                    break;
                case RoundMode.Hundredth:
                    ReadState = Math.Round(value, 2).ToString(NumberFormatInfo.InvariantInfo);
                    break;
                // For any other RoundMode only RawReadState is assigned, and ReadState keeps its
                // previous value.
                default:
                    break;
            }
        }
        /// <summary>
        /// Convert state to knx frame send order
        /// </summary>
        /// <param name="value">Send order</param>
        private void FormatAndSendKnxValue(string value)
        {
            // Stays null when a value is rejected, and a null message suppresses the send below.
            KnxMessage knxMessage = null;
            try
            {
                switch (DataFormat)
                {
                    case DatapointType.DatapointType1: // One bit 0 or 1
                        {
                            // Decimal strings from 0 to 255 match this pattern. The parsed value
                            // is cast to one byte, so "1" sends byte 1.
                            if (Regex.Match(value, @"^(\d|\d\d||1\d\d|2[0-4]\d|25[0-5])$").Success)
                            {
                                int val = int.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                                knxMessage = new KnxMessage(m_TargetAddress, (byte)val, false, m_DelayAfterSend);

                            }
                            else
                            {
                                LOGGER.Info("KnxGenericDevice: The value must be between 0 and 255");   
                            }
                            break;
                        }
                    case DatapointType.DatapointType5_Angle:   // 1 byte 0 à 360                                    
                        {
                            // Decimal angles up to 360 match, e.g. "300" through the 3[0-5]\d
                            // branch. AngleToEIS6 then produces the byte to send.
                            if (Regex.Match(value, @"^(\d|\d\d||[1|2]\d\d|3[0-5]\d|360)$").Success)
                            {
                                int val = int.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                                knxMessage = new KnxMessage(m_TargetAddress,KnxConverters.AngleToEIS6(val), false, m_DelayAfterSend);
                            }
                            else
                            {
                                LOGGER.Info("KnxGenericDevice: The value must be between 0 and 360");
                            }
                            break;
                        }
                    case DatapointType.DatapointType5_Percent: //Scaling                                    
                        {
                            // Percent strings up to 100 match and are scaled into one byte by
                            // PercentToEIS6.
                            if (Regex.Match(value, @"^(\d|\d\d||100)$").Success)
                            {
                                int val = int.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                                knxMessage = new KnxMessage(m_TargetAddress, KnxConverters.PercentToEIS6(val), false, m_DelayAfterSend);
                            }
                            else
                            {
                                LOGGER.Info("KnxGenericDevice: The value must be between 0 and 100");
                            }
                            break;
                        }
                    case DatapointType.DatapointType6: // 1 byte -> -128 to 127
                        {
                            // This case parses with the default integer style rather than
                            // NumberStyles.Any. Only the first byte of the converted array is
                            // sent.
                            int val = int.Parse(value, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ConvertSignedValueToByte(val, 1);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes[0], false, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType7: // 2 bytes -> frame 0: 2 bytes (unsigned) 0 to 65535
                        {
                            // NumberStyles.Any accepts thousands separators, so "1,000" parses to
                            // 1000. An out-of-range value such as "70000" throws
                            // OverflowException, which is caught below, and nothing is sent.
                            UInt16 val = UInt16.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint7(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType8: // 2 bytes -> frame 0: 2 bytes (signed) -32768 to 32767
                        {
                            Int16 val = Int16.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint8(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType9:
                        {
                            Double val = Double.Parse(value, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToEIS5(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType10:
                        {
                            DateTime dateTimeToSend;
                            // A badly formed time returns here, which skips both the send and the
                            // debug log at the end of the method.
                            if (!GetDataTimeValue(value, out dateTimeToSend))
                                return;//wrong value format no need to do more
                            byte[] timeToSend = KnxConverters.DateTimeToEIS3(dateTimeToSend);
                            knxMessage = new KnxMessage(m_TargetAddress, timeToSend, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType12: // 4 bytes -> frame 0: (4 bytes counter) 0 .. (2exp32 - 1)
                        {
                            UInt32 val = UInt32.Parse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint12(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType13: // 4 bytes frame 0: (4 bytes) 0xFFFFFFFF to 0x7FFFFFFF
                        {
                            Int32 val = Int32.Parse(value, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint13(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType14: // 4 bytes -> frame 0: (4bytes)  0 ... (2exp32 - 1)
                        {
                            float val = float.Parse(value, NumberFormatInfo.InvariantInfo);
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint14(val);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }
                    case DatapointType.DatapointType16: // data format -> frame 2: 14 char string
                        {
                            // The text goes to the converter as is, with no parsing step.
                            byte[] tmpBytes = KnxConverters.ValueToDatapoint16(value);
                            knxMessage = new KnxMessage(m_TargetAddress, tmpBytes, m_DelayAfterSend);
                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                // Any conversion failure is logged as an Error and cancels the send; the exception
                // does not reach the WriteState caller.
                knxMessage = null;
                LOGGER.Error("KnxGenericDevice impossible to convert the value " + value + " to " + DataFormat.ToString() + " Knx message", ex);
            }

            if (knxMessage != null)
            {
                // In Passive mode the built message is fed back into KNXFieldBusMessage instead of
                // the bus. It is decoded there only if its group address equals m_StatusAddress.
                if (CommunicationMode == CommunicationMode.Passive)
                {
                    KNXFieldBusMessage(knxMessage);
                }
                else
                {
                    FireKnxMessage(knxMessage);
                }

            }
            // Logged for every order that reaches this point, including values rejected above.
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.Debug(DateTime.Now + " GenericDevice " + FriendlyName + " URN :  " + Urn + " WriteState Order : " + value);
            }
        }

        /// <summary>
        /// Convert raw string value to dateTime
        /// Raw string is hh:mm:ss or d:hh:mm:ss
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool GetDataTimeValue(string value, out DateTime dateTimeToSend)
        {
            string[] splitedValue = value.Split(':');
            // The result starts at DateTime.MinValue, so only its time-of-day part carries the
            // hours, minutes and seconds added at the end.
            dateTimeToSend = DateTime.MinValue;
            int hourToSend = 0, minutesToSend = 0, secondsToSend = 0;
            try
            {
                // A four-part value (d:hh:mm:ss) takes its hour, minute and second from the last
                // three parts; the day part is not used here.
                if (splitedValue.Length == 3 || splitedValue.Length == 4)
                {
                    int offset = splitedValue.Length - 3;
                    // NumberStyles.Any lets a part such as "-1" parse, so the negative checks
                    // below are what reject it. For "1:07:30:15" the offset is 1, which yields 7,
                    // 30 and 15.
                    hourToSend = int.Parse(splitedValue[offset], NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    minutesToSend = int.Parse(splitedValue[offset + 1], NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                    secondsToSend = int.Parse(splitedValue[offset + 2], NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                }
            }
            catch (Exception)
            {
                // A non-numeric part throws FormatException here; the method reports failure
                // instead of rethrowing.
                LOGGER.Info("KnxGenericDevice impossible to convert the value " + value + " - Format value must be hh:mm:ss or d:hh:mm:ss");
                return false;
            }
            // The range check also runs for lengths other than 3 or 4, where all parts are still 0. It
            // is the length clause that rejects those inputs.
            if (hourToSend >= 24 || hourToSend < 0 || minutesToSend >= 60 ||
                minutesToSend < 0 || secondsToSend >= 60 || secondsToSend < 0
                || (splitedValue.Length != 3 && splitedValue.Length != 4))
            {
                LOGGER.Info("KnxGenericDevice impossible to convert the value " + value + " - Format value must be hh:mm:ss or d:hh:mm:ss");
                return false;
            }
            // For "07:30:15" the result is DateTime.MinValue plus 7 hours, 30 minutes and 15
            // seconds, which DateTimeToEIS3 then encodes.
            dateTimeToSend = dateTimeToSend.AddHours(hourToSend).AddMinutes(minutesToSend).AddSeconds(secondsToSend);
            return true;
        }

        #endregion
        #endregion
    }
    #endregion
}
