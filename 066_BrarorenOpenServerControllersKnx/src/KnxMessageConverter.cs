/*
 * Translates between field-bus action messages, read as string entries such as "groupAddress",
 * "expr", "EIS" and "signed", and KNX telegram objects in both directions. Outgoing values are
 * dispatched by EIS or by datapoint type to a private builder that parses the text, encodes it
 * through KnxConverters and wraps it in a KnxMessage. Incoming telegrams are dispatched the same
 * way to a decoder that adds "value", "type" and "MessageType" entries to a
 * FieldBusReadResponseMessage built from the originating request. The only state is four lookup
 * tables filled once in the constructor. Callers first ask a public getter for a callback, check
 * it for null, then invoke it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using System.Globalization;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.KnxDevices;
using System.Runtime.CompilerServices;

namespace Braroren.Open.Server.Controllers.KnxDeviceController
{
    /// <summary>
    /// Every conversion method is private and is reached only through a delegate returned by one of
    /// the four public getters. Supporting a new EIS or datapoint therefore takes a builder or
    /// decoder plus a registration line in the constructor. Nothing else in the class switches on
    /// the type.
    /// </summary>
    public class KnxMessageConverter
    {
        /// <summary>
        /// Named log4net logger. Conversion exceptions are written at Error level with the
        /// exception attached. Missing or unrecognised options are written only at Debug level, and
        /// the Debug calls are guarded by IsDebugEnabled so the message strings are not
        /// concatenated when debug output is off.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.KNX");
    
        #region private properties
        /// <summary>
        /// Passed unchanged as the delay argument of every KnxMessage created here, so all EIS and
        /// datapoint telegrams share this value and changing it affects every outgoing type at
        /// once.
        /// </summary>
        private const int DELAYAFTERSEND = 80;
        /// <summary>
        /// Maps each supported EIS to the builder that turns a field-bus action into an outgoing
        /// KNX message. It is written only in the constructor and read by
        /// GetCreateMessageMethod(EIS).
        /// </summary>
        private Dictionary<EIS, CreateKnxMessageCallback> m_CreateKnxMessageCallbacksFromEIS;
        /// <summary>
        /// Maps each supported EIS to the decoder that turns a received KNX message plus its
        /// request into a read-response message. It is read by
        /// GetCreateFieldBusResponseMessageMethod(EIS).
        /// </summary>
        private Dictionary<EIS, CreateFieldBusResponseMessageCallback> m_CreateFieldBusResponseMessageCallbacksToEIS;
        /// <summary>
        /// Datapoint counterpart of the EIS builder table, read by
        /// GetCreateMessageMethod(DatapointType).
        /// </summary>
        private Dictionary<DatapointType, CreateKnxMessageCallback> m_CreateKnxMessageCallbacksFromDatapoint;
        /// <summary>
        /// Datapoint counterpart of the EIS response table. It is registered with exactly the same
        /// keys as the datapoint builder table, so any datapoint that can be sent can also be
        /// decoded.
        /// </summary>
        private Dictionary<DatapointType, CreateFieldBusResponseMessageCallback> m_CreateFieldBusResponseMessageCallbacksToDatapoint;
        #endregion

        #region singleton
        /// <summary>
        /// Backing field for Instance. It stays null until the first read of the property.
        /// </summary>
        static KnxMessageConverter m_Instance;
        public static KnxMessageConverter Instance
        {
            // Creates the shared object on the first read and returns the same one afterwards. The
            // null check and the assignment are not locked. The constructor is public, so objects
            // built directly hold their own independent tables.
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new KnxMessageConverter();
                }
                return m_Instance;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Fills the four tables. Dictionary.Add throws ArgumentException on a repeated key, so
        /// registering the same type twice makes construction, and therefore the first Instance
        /// read, throw instead of silently replacing a builder.
        /// </summary>
        public KnxMessageConverter()
        {
            m_CreateKnxMessageCallbacksFromEIS = new Dictionary<EIS, CreateKnxMessageCallback>();
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS1, CreateEIS1Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS2, CreateEIS2Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS3, CreateEIS3Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS4, CreateEIS4Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS5, CreateEIS5Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS6, CreateEIS6Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS10, CreateEIS10Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS11, CreateEIS11Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS13, CreateEIS13Message);
            m_CreateKnxMessageCallbacksFromEIS.Add(EIS.EIS15, CreateEIS15Message);

            // Registered key for key like the builder table above: EIS 1 to 6, 10, 11, 13 and 15.
            // Any EIS outside this list has neither a builder nor a decoder.
            m_CreateFieldBusResponseMessageCallbacksToEIS = new Dictionary<EIS, CreateFieldBusResponseMessageCallback>();
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS1, CreateResponseMessageFromEis1);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS2, CreateResponseMessageFromEis2);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS3, CreateResponseMessageFromEis3);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS4, CreateResponseMessageFromEis4);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS5, CreateResponseMessageFromEis5);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS6, CreateResponseMessageFromEis6);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS10, CreateResponseMessageFromEis10);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS11, CreateResponseMessageFromEis11);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS13, CreateResponseMessageFromEis13);
            m_CreateFieldBusResponseMessageCallbacksToEIS.Add(EIS.EIS15, CreateResponseMessageFromEis15);

            // The datapoint keys skip 15, 17 and 18. Messages of those types get a null callback
            // from both datapoint getters.
            m_CreateKnxMessageCallbacksFromDatapoint = new Dictionary<DatapointType, CreateKnxMessageCallback>();
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType1, CreateDataPointType1Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType2, CreateDataPointType2Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType3, CreateDataPointType3Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType4, CreateDataPointType4Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType5, CreateDataPointType5Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType6, CreateDataPointType6Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType7, CreateDataPointType7Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType8, CreateDataPointType8Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType9, CreateDataPointType9Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType10, CreateDataPointType10Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType11, CreateDataPointType11Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType12, CreateDataPointType12Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType13, CreateDataPointType13Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType14, CreateDataPointType14Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType16, CreateDataPointType16Message);
            m_CreateKnxMessageCallbacksFromDatapoint.Add(DatapointType.DatapointType19, CreateDataPointType19Message);

            m_CreateFieldBusResponseMessageCallbacksToDatapoint = new Dictionary<DatapointType, CreateFieldBusResponseMessageCallback>();
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType1, CreateResponseMessageFromDatapoint1);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType2, CreateResponseMessageFromDatapoint2);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType3, CreateResponseMessageFromDatapoint3);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType4, CreateResponseMessageFromDatapoint4);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType5, CreateResponseMessageFromDatapoint5);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType6, CreateResponseMessageFromDatapoint6);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType7, CreateResponseMessageFromDatapoint7);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType8, CreateResponseMessageFromDatapoint8);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType9, CreateResponseMessageFromDatapoint9);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType10, CreateResponseMessageFromDatapoint10);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType11, CreateResponseMessageFromDatapoint11);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType12, CreateResponseMessageFromDatapoint12);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType13, CreateResponseMessageFromDatapoint13);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType14, CreateResponseMessageFromDatapoint14);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType16, CreateResponseMessageFromDatapoint16);
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.Add(DatapointType.DatapointType19, CreateResponseMessageFromDatapoint19);
        }
        #endregion

        #region datapoint conversion

        /// <summary>
        /// TryGetValue leaves the out variable at null when the key is absent. An unregistered
        /// datapoint therefore yields null rather than an exception, and callers must check the
        /// result before invoking it.
        /// </summary>
        public CreateKnxMessageCallback GetCreateMessageMethod(DatapointType datapointType)
        {
            CreateKnxMessageCallback createMessageCallback = null;
            m_CreateKnxMessageCallbacksFromDatapoint.TryGetValue(datapointType, out createMessageCallback);

            return createMessageCallback;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 1.
        /// </summary>
        private IKnxMessage CreateDataPointType1Message(IFieldBusMessage fieldBusActionMessage)
        {
            // Returns null for a null action, an empty "groupAddress" or "expr", or any text other
            // than the four accepted spellings. Only the builder result is ever returned.
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        bool value = false;
                        // String == is ordinal and case-sensitive. "True" or "1" means true and
                        // "False" or "0" means false, while "true", "yes" or " 1" fall through to
                        // the null branch without any log entry.
                        if (inputValue == bool.TrueString || inputValue == "1")
                        {
                            value = true;
                        }
                        else if (inputValue == bool.FalseString || inputValue == "0")
                        {
                            value = false;
                        }
                        else // Unknown value
                        {
                            return null;
                        }

                        // Create the message
                        message = new KnxMessage(groupAddress, value, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        // Only the KnxMessage constructor can throw inside this try, because the
                        // string comparisons cannot.
                        logger.Error("KnxDeviceController CreateDataPointType1Message " +
                            "impossible to convert the value into boolean " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 2.
        /// </summary>
        private IKnxMessage CreateDataPointType2Message(IFieldBusMessage fieldBusActionMessage)
        {
            // Same guard pattern as type 1: a null action or an empty address or value returns
            // null before any parsing.
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // Parsed as a full Int32 with the default integer style, then narrowed to
                        // a byte. With default unchecked arithmetic only the low eight bits
                        // survive, so "2" sends 2 and "258" also sends 2. Non-numeric text throws
                        // FormatException, which is logged, and the method returns null.
                        int intValue = Int32.Parse(inputValue, NumberFormatInfo.InvariantInfo);

                        // Passes true as the third argument, the same flag used by the type 3 and
                        // EIS2 builders. Types 4, 5 and 6 and the EIS6 builder pass false.
                        message = new KnxMessage(
                       groupAddress, (byte)intValue, true, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType2Message " +
                            "impossible to convert the value into boolean " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 3.
        /// </summary>
        private IKnxMessage CreateDataPointType3Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    // Parsing and step encoding sit in separate try blocks. A parse failure
                    // returns null at once with its own log line, before any direction or step
                    // code is computed.
                    int intValue = 0;
                    try
                    {
                        intValue = Int32.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType3Message " +
                            "impossible to convert the value into Int32 " +
                            inputValue,
                            e);
                        return null;
                    }
                    // The sign picks the direction and the magnitude picks the step code. An input
                    // of 3 gives direction true with step 3, -3 gives false with step 3, and 0
                    // gives false with step 0.
                    bool direction = intValue > 0;
                    KnxConverters.StepCode stepCode;
                    byte eis2;
                    try
                    {
                        // Casting an int to an enum never throws, even for undefined members, so
                        // any magnitude reaches ValueToEIS2 as it is. Math.Abs(int.MinValue)
                        // throws OverflowException, which the catch below logs, leaving message
                        // null.
                        stepCode = (KnxConverters.StepCode)System.Math.Abs(intValue);
                        eis2 = KnxConverters.ValueToEIS2(direction, stepCode);
                        message = new KnxMessage(
                        groupAddress, eis2, true, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType3Message " +
                           "impossible to convert the value into StepCode " +
                           intValue,
                           e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 4.
        /// </summary>
        private IKnxMessage CreateDataPointType4Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                // Same null and empty guard as the other datapoint builders.
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string stringValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(stringValue))
                {
                    // Only single-character input is accepted. Empty text is already rejected
                    // above, and longer text returns null with no log entry.
                    if (stringValue.Length == 1)
                    {
                        try
                        {
                            // Casting the char to byte keeps its low eight bits, so 'A' sends 65.
                            // Under default unchecked arithmetic, characters above U+00FF lose
                            // their high byte.
                            byte charValue = (byte)stringValue[0];
                            message = new KnxMessage(
                            groupAddress, charValue, false, DELAYAFTERSEND);
                        }
                        catch (Exception e)
                        {
                            logger.Error("KnxDeviceController CreateDataPointType4Message " +
                                "impossible to convert the value into char " +
                                stringValue,
                                e);
                        }
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 5.
        /// </summary>
        private IKnxMessage CreateDataPointType5Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                // Address and value come from the string indexer. The optional "type" and
                // "SubType" entries are read as raw objects from Parameters because they may carry
                // non-string values.
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                object type = null;
                // TryGetValue leaves type and subType null when the entries are missing, and null
                // skips the scaling below.
                fieldBusActionMessage.Parameters.TryGetValue("type", out type);
                object subType = null;
                fieldBusActionMessage.Parameters.TryGetValue("SubType", out subType);

                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        int value = Int32.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                        // Scaling applies only when both entries exist. "type" must hold a string
                        // and "SubType" a boxed int; any other stored type makes the casts throw
                        // InvalidCastException, which the catch logs before the method returns
                        // null.
                        if (type != null && subType != null)
                        {
                            string typeValue = (string)type;
                            int subTypeValue = (int)subType;
                            if (typeValue == "Int32" && subTypeValue == 1)
                            {
                                // Percent to byte scale: 50 becomes 50*255/100 = 127 after integer
                                // division, and 100 becomes 255. The multiplication comes first,
                                // so precision is lost only at the final division.
                                value = (value * 255) / 100;
                            }
                            else if (typeValue == "Double" && subTypeValue == 1)
                            {
                                // Degrees to byte scale: 180 becomes 180*255/360 = 127, and 360
                                // becomes 255.
                                value = (value * 255) / 360;
                            }
                        }

                        // Any other type/subtype pair sends the parsed number unscaled. The byte
                        // cast keeps only the low eight bits, so 300 would go out as 44.
                        message = new KnxMessage(
                   groupAddress, (byte)value, false, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType5Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 6.
        /// </summary>
        private IKnxMessage CreateDataPointType6Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // Default integer parsing with invariant culture: "-5" parses, while
                        // "1,000" or "1.5" throw FormatException and are logged.
                        int value = Int32.Parse(inputValue, NumberFormatInfo.InvariantInfo);

                        // Produces the one-byte two's complement form: -1 sends 0xFF, -128 sends
                        // 0x80 and 5 sends 0x05. Values outside -128..127 keep only their low
                        // byte, so 200 sends 0xC8.
                        byte[] bytes = ConvertSignedValueToByte(value, 1);

                        message = new KnxMessage(
                         groupAddress, bytes[0], false, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType6Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 7.
        /// </summary>
        private IKnxMessage CreateDataPointType7Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // NumberStyles.Any allows surrounding white space, a sign, thousands
                        // separators, a currency symbol and a decimal point. The result must still
                        // fit 0..65535. A fractional part is accepted only when it is zero, as in
                        // "12.0". "-1", "70000" or "1.5" throw OverflowException and are logged.
                        UInt16 value = UInt16.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);

                        // The byte layout comes entirely from ValueToDatapoint7. This method only
                        // chooses the parse type and range.
                        byte[] bytes = KnxConverters.ValueToDatapoint7(value);

                        // Uses the byte-array overload of KnxMessage. It is shared by every
                        // multi-byte builder here except the date and time types, which add an
                        // immediate flag.
                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType7Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 8.
        /// </summary>
        private IKnxMessage CreateDataPointType8Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // Same lenient parsing as type 7, but into Int16, so the accepted range is
                        // -32768..32767 and larger magnitudes throw OverflowException.
                        Int16 value = Int16.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);

                        byte[] bytes = KnxConverters.ValueToDatapoint8(value);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType8Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 9.
        /// </summary>
        private IKnxMessage CreateDataPointType9Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // The invariant culture fixes the decimal separator as a period, so "21.5"
                        // parses as 21.5. The comma is the invariant thousands separator, so
                        // "21,5" parses as 215 instead of failing.
                        double value = Double.Parse(inputValue, NumberFormatInfo.InvariantInfo);

                        byte[] bytes = KnxConverters.ValueToEIS5(value); // !!! !!! WARNING ; EIS5 == Datapoint9 value !!

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType9Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 10.
        /// </summary>
        private IKnxMessage CreateDataPointType10Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                // The "Immediate" flag defaults to false when absent.
                bool immediate = false;
                object immediateObject = null;
                if (fieldBusActionMessage.Parameters.TryGetValue("Immediate", out immediateObject))
                {
                    // The unboxing cast runs before the try block. A value that is not a boxed
                    // bool therefore throws InvalidCastException to the caller instead of being
                    // logged.
                    immediate = (bool)immediateObject;
                }
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // The literal text "Server.Time" selects the server's local clock. Any
                        // other text is read as a DateTime tick count; for example, 495300000000
                        // is 13:45:30 on 01/01/0001.
                        DateTime newTime = DateTime.Now;
                        if(inputValue != "Server.Time")
                        {
                            Int64 value = Int64.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            // new DateTime throws ArgumentOutOfRangeException for negative ticks
                            // or ticks beyond DateTime.MaxValue. The catch logs the error and the
                            // method returns null.
                            newTime = new DateTime(value);
                        }

                        byte[] bytes = KnxConverters.DateTimeToEIS3(newTime);

                        // The four-argument overload carries the immediate flag. Only the type 10,
                        // 11 and 19 builders pass it.
                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND, immediate);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType10Message " +
                            "impossible to convert the value into DateTime " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }
        
        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 11.
        /// </summary>
        private IKnxMessage CreateDataPointType11Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                // Same "Immediate" handling as type 10, including the cast outside the try.
                bool immediate = false;
                object immediateObject = null;
                if (fieldBusActionMessage.Parameters.TryGetValue("Immediate", out immediateObject))
                {
                    immediate = (bool)immediateObject;
                }
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        DateTime newDate = DateTime.Now;
                        // The literal "Server.Date" selects the local clock. Otherwise the text is
                        // a tick count, parsed exactly as in type 10.
                        if (inputValue != "Server.Date")
                        {
                            Int64 value = Int64.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            newDate = new DateTime(value);
                        }

                        // Receives the full DateTime. Which parts of it reach the telegram is
                        // decided by DateTimeToEIS4.
                        byte[] bytes = KnxConverters.DateTimeToEIS4(newDate);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND, immediate);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType11Message " +
                            "impossible to convert the value into DateTime " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 12.
        /// </summary>
        private IKnxMessage CreateDataPointType12Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // UInt32 parse with NumberStyles.Any, so the range is 0..4294967295 and
                        // negative text throws OverflowException.
                        UInt32 value = UInt32.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);

                        byte[] bytes = KnxConverters.ValueToDatapoint12(value);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType12Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 13.
        /// </summary>
        private IKnxMessage CreateDataPointType13Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // Unlike types 7, 8 and 12, this uses the default integer style, so
                        // thousands separators such as "1,000" throw FormatException here.
                        Int32 value = Int32.Parse(inputValue, NumberFormatInfo.InvariantInfo);

                        byte[] bytes = KnxConverters.ValueToDatapoint13(value);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType13Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 14.
        /// </summary>
        private IKnxMessage CreateDataPointType14Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        // Parsed to single precision. Text such as "0.1" is stored as the nearest
                        // float before ValueToDatapoint14 encodes it.
                        float value = float.Parse(inputValue, NumberFormatInfo.InvariantInfo);

                        byte[] bytes = KnxConverters.ValueToDatapoint14(value);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType14Message " +
                            "impossible to convert the value into int " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 16.
        /// </summary>
        private IKnxMessage CreateDataPointType16Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    // At most 14 characters are accepted. Text of 15 or more returns null without
                    // a log entry.
                    if(inputValue.Length < 15)
                    {
                        try
                        {
                            // The buffer is always 14 bytes. Shorter text is padded with zero
                            // bytes, so "Hi" sends 'H', 'i' and twelve zeros.
                            byte[] bytes = new byte[14];
                            for (int i = 0; i < inputValue.Length; i++)
                            {
                                // Each char is cast to its low byte, so characters above U+00FF do
                                // not survive unchanged.
                                bytes[i] = (byte)inputValue[i];
                            }

                            message = new KnxMessage(
                            groupAddress, bytes, DELAYAFTERSEND);
                        }
                        catch (Exception e)
                        {
                            logger.Error("KnxDeviceController CreateDataPointType16Message " +
                                "impossible to convert the value into string " +
                                inputValue,
                                e);
                        }
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un datapoint de Type 19.
        /// </summary>
        private IKnxMessage CreateDataPointType19Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            if (fieldBusActionMessage != null)
            {
                string groupAddress = fieldBusActionMessage["groupAddress"];
                string inputValue = fieldBusActionMessage["expr"];
                // Same "Immediate" handling as types 10 and 11.
                bool immediate = false;
                object immediateObject = null;
                if (fieldBusActionMessage.Parameters.TryGetValue("Immediate", out immediateObject))
                {
                    immediate = (bool)immediateObject;
                }
                if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(inputValue))
                {
                    try
                    {
                        DateTime newDateTime = DateTime.Now;
                        // Uses the same "Server.Date" keyword as type 11, not the "Server.Time" of
                        // type 10, to select the local clock. Any other text is a tick count.
                        if (inputValue != "Server.Date")
                        {
                            Int64 value = Int64.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            newDateTime = new DateTime(value);
                        }

                        // Receives the full date and time, unlike the type 10 and 11 paths, which
                        // use separate converters.
                        byte[] bytes = KnxConverters.ValueToDatapoint19(newDateTime);

                        message = new KnxMessage(
                         groupAddress, bytes, DELAYAFTERSEND, immediate);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateDataPointType19Message " +
                            "impossible to convert the value into DateTime " +
                            inputValue,
                            e);
                    }
                }
            }
            return message;
        }
        #endregion

        #region EIS conversion

        /// <summary>
        /// Same null-on-miss contract as the datapoint getter. Only EIS 1 to 6, 10, 11, 13 and 15
        /// return a builder.
        /// </summary>
        public CreateKnxMessageCallback GetCreateMessageMethod(EIS eis)
        {
            CreateKnxMessageCallback createMessageCallback = null;
            m_CreateKnxMessageCallbacksFromEIS.TryGetValue(eis, out createMessageCallback);

            return createMessageCallback;
        }
        /// <summary>
        /// Création du message Knx à partir d'un EIS 1.
        /// </summary>
        private IKnxMessage CreateEIS1Message(IFieldBusMessage fieldBusActionMessage)
        {
            // The EIS builders do not null-check the action message. A null argument throws
            // NullReferenceException at the first indexer read, outside any try. They also require
            // a non-empty "EIS" entry, though its value is not used further.
            IKnxMessage message = null;

            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // bool.Parse ignores case and surrounding white space, so "true" and " FALSE "
                    // are accepted. "1" and "0" throw FormatException and are logged, unlike in
                    // the type 1 builder.
                    bool value = bool.Parse(inputValue);
                    message = new KnxMessage(groupAddress, value, DELAYAFTERSEND);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS1Message " +
                        "impossible to convert the value into boolean " +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 2.
        /// </summary>
        private IKnxMessage CreateEIS2Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;

            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                // Same two-stage flow as the datapoint 3 builder: parse first and return null on
                // failure, then encode direction and step.
                int intValue = 0;
                try
                {
                    intValue = int.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS2Message " +
                        "impossible to convert the value into Int32 " +
                        inputValue,
                        e);
                    return null;
                }
                // Sign gives the direction and magnitude gives the step code, with the same worked
                // values as the datapoint 3 builder: -3 means false with step 3.
                bool direction = intValue > 0;
                KnxConverters.StepCode stepCode;
                byte eis2;
                try
                {
                    stepCode = (KnxConverters.StepCode)System.Math.Abs(intValue);
                    eis2 = KnxConverters.ValueToEIS2(direction, stepCode);
                    // Uses the same KnxMessage byte overload and flag as datapoint 3. Step
                    // handling changed in one builder should be mirrored in the other.
                    message = new KnxMessage(groupAddress, eis2, true, DELAYAFTERSEND);
                }
                catch(Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS2Message " +
                        "impossible to convert the value into StepCode " +
                        intValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 3.
        /// </summary>
        private IKnxMessage CreateEIS3Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // Unlike the datapoint 10 builder, which expects ticks, this parses formatted
                    // text with the invariant culture. Text produced by the EIS3 decoder's
                    // invariant ToString therefore parses back. Unparseable text is logged and
                    // yields null.
                    DateTime value = DateTime.Parse(inputValue, DateTimeFormatInfo.InvariantInfo);
                    byte[] bytes = KnxConverters.DateTimeToEIS3(value);
                    message = new KnxMessage(groupAddress, bytes, DELAYAFTERSEND);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS3Message " +
                        "impossible to convert the value into DateTime " +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 4.
        /// </summary>
        private IKnxMessage CreateEIS4Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // Same invariant DateTime parsing as EIS3, encoded through DateTimeToEIS4. The
                    // overload without the immediate flag is used here.
                    DateTime value = DateTime.Parse(inputValue, DateTimeFormatInfo.InvariantInfo);
                    byte[] bytes = KnxConverters.DateTimeToEIS4(value);
                    message = new KnxMessage(groupAddress, bytes, DELAYAFTERSEND);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS4Message " +
                        "impossible to convert the value into DateTime " +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 5.
        /// </summary>
        private IKnxMessage CreateEIS5Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;

            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // Parsing and encoding match the datapoint 9 builder, including the
                    // period-only decimal separator.
                    double value = double.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                    byte[] bytes = KnxConverters.ValueToEIS5(value);
                    message = new KnxMessage(groupAddress, bytes, DELAYAFTERSEND);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS5Message " +
                        "impossible to convert the value into DateTime " +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 6.
        /// </summary>
        private IKnxMessage CreateEIS6Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                // The parse has its own try so a failure returns null immediately. The MinValue
                // initialiser is never sent because the catch returns.
                double doubleValue = double.MinValue;
                try
                {
                    doubleValue = double.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                }
                catch(Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS6Message " +
                        "impossible to convert the value into double " +
                        inputValue,
                        e);
                    return null;
                }
                byte eis6Value = 0;
                // Convert.ToByte rounds to the nearest integer with ties to even, so 127.6 sends
                // 128 and 2.5 sends 2. Values that round outside 0..255 throw OverflowException,
                // and since this line is outside any try, the exception reaches the caller.
                eis6Value = System.Convert.ToByte(doubleValue);
                message = new KnxMessage(groupAddress, eis6Value, false, DELAYAFTERSEND);
            }
            return message;
        }
        /// <summary>
        /// Création du message Knx à partir d'un EIS 10.
        /// </summary>
        private IKnxMessage CreateEIS10Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // The "signed" entry picks the encoding: "signed" parses Int16 and "unsigned"
                    // parses UInt16, both with NumberStyles.Any. An empty or missing entry
                    // produces only a debug line and a null result.
                    string signed = fieldBusActionMessage["signed"];
                    if (!String.IsNullOrEmpty(signed))
                    {
                        byte[] bytes = null;
                        if (signed == "signed")
                        {
                            Int16 valueToSend = Int16.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            bytes = KnxConverters.SignedValueToEIS10(valueToSend);
                        }
                        else if (signed == "unsigned")
                        {
                            UInt16 valueToSend = UInt16.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            bytes = KnxConverters.UnsignedValueToEIS10(valueToSend);
                        }

                        // bytes stays null only when "signed" matched neither option, because a
                        // parse failure jumps straight to the catch.
                        if (bytes != null)
                        {
                            // Création du message Knx
                            message = new KnxMessage(groupAddress, bytes, DELAYAFTERSEND);
                        }
                        else if(logger.IsDebugEnabled)
                        {
                            logger.Debug("KnxDeviceController CreateEIS10Message eis10 is null");
                        }

                    }
                    else if (logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxDeviceController CreateEIS10Message signed is null or empty");
                    }
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS10Message " +
                        "impossible to convert the value into short" +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 11.
        /// </summary>
        private IKnxMessage CreateEIS11Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // Same option handling as EIS10 but with 32-bit ranges.
                    string signed = fieldBusActionMessage["signed"];
                    if (!String.IsNullOrEmpty(signed))
                    {
                        byte[] bytes = null;
                        if (signed == "signed")
                        {
                            // The signed branch uses plain int.Parse with the default integer
                            // style, while the unsigned branch uses NumberStyles.Any. So "1,000"
                            // is accepted only as unsigned.
                            int valueToSend = int.Parse(inputValue, NumberFormatInfo.InvariantInfo);
                            bytes = KnxConverters.SignedValueToEIS11(valueToSend);
                        }
                        else if (signed == "unsigned")
                        {
                            UInt32 valueToSend = UInt32.Parse(inputValue, NumberStyles.Any, NumberFormatInfo.InvariantInfo);
                            bytes = KnxConverters.UnsignedValueToEIS11(valueToSend);
                        }

                        // As in EIS10, null here means the option text was neither "signed" nor
                        // "unsigned".
                        if (bytes != null)
                        {
                            // Création du message Knx
                            message = new KnxMessage(groupAddress, bytes, DELAYAFTERSEND);
                        }
                        else if(logger.IsDebugEnabled)
                        {
                            logger.Debug("KnxDeviceController CreateEIS11Message eis10 is null");
                        }

                    }
                    else if(logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxDeviceController CreateEIS11Message signed is null or empty");
                    }
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS11Message " +
                        "impossible to convert the value into short" +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 13.
        /// </summary>
        private IKnxMessage CreateEIS13Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;            
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                try
                {
                    // Only the first character is sent, so "AB" sends 'A'. The value is already
                    // known to be non-empty, so the index cannot fail.
                    char value = inputValue[0];
                    message = new KnxMessage(groupAddress, value, DELAYAFTERSEND);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateEIS13Message " +
                        "impossible to convert the value into boolean " +
                        inputValue,
                        e);
                }
            }
            return message;
        }

        /// <summary>
        /// Création du message Knx à partir d'un EIS 15.
        /// </summary>
        private IKnxMessage CreateEIS15Message(IFieldBusMessage fieldBusActionMessage)
        {
            IKnxMessage message = null;
            string groupAddress = fieldBusActionMessage["groupAddress"];
            string eisType = fieldBusActionMessage["EIS"];
            string inputValue = fieldBusActionMessage["expr"];
            if (!String.IsNullOrEmpty(groupAddress) && !String.IsNullOrEmpty(eisType) && !String.IsNullOrEmpty(inputValue))
            {
                // The raw text goes to the string overload of KnxMessage with no length check and
                // no try block. Any exception from that constructor reaches the caller.
                message = new KnxMessage(groupAddress, inputValue, DELAYAFTERSEND);
            }
            return message;
        }

        #endregion

        #region Response messages

        #region by eis
        /// <summary>
        /// Returns the decoder registered for the EIS, or null. A decoder needs both the received
        /// KNX message and the field-bus message that asked for it.
        /// </summary>
        public CreateFieldBusResponseMessageCallback GetCreateFieldBusResponseMessageMethod(EIS eis)
        {
            CreateFieldBusResponseMessageCallback responseMessageCallback = null;
            m_CreateFieldBusResponseMessageCallbacksToEIS.TryGetValue(eis, out responseMessageCallback);

            return responseMessageCallback;
        }
        /// <summary>
        /// Création d'un message réponse à partir d'un EIS1.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis1(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            // The response is created before the try. If decoding fails, the caller still receives
            // a response, but with no "value", "type" or "MessageType" entries.
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            try
            {
                bool value = KnxConverters.EIS1ToBoolean(messageReceived.MessageObjects[0]);
                // bool.ToString ignores the format provider. The value is always "True" or
                // "False", which the EIS1 builder accepts back.
                responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "Boolean");
                // Every decoder copies MessageType from the received telegram, always after value
                // and type.
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis1 impossible to convert the value into EIS1 " +
                    messageReceived.MessageObjects[0],
                    e);
            }
            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS2.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis2(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            try
            {
                // Decoded through EIS2ToValue, so the converter combines direction and step. The
                // datapoint 3 decoder, by contrast, reports the raw byte.
                int value = KnxConverters.EIS2ToValue(messageReceived.MessageObjects[0]);
                responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "Int32");
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis2 impossible to convert the value into EIS2 " +
                    messageReceived.MessageObjects[0],
                    e);
            }

            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS3.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis3(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            try
            {
                // The whole payload array goes to the converter, not only its first byte.
                DateTime value = KnxConverters.EIS3ToDateTime(messageReceived.MessageObjects);
                // The invariant general format is month/day/year followed by
                // hours:minutes:seconds. CreateEIS3Message's invariant DateTime.Parse reads that
                // format back.
                responseMessage.Parameters.Add("value", value.ToString(DateTimeFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "DateTime");
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis3 impossible to convert the value into EIS3 " +
                    messageReceived.MessageObjects,
                    e);
            }
            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS4.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis4(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            try
            {
                // Same invariant formatting as EIS3, so the result can be fed back into
                // CreateEIS4Message.
                DateTime value = KnxConverters.EIS4ToDateTime(messageReceived.MessageObjects);
                responseMessage.Parameters.Add("value", value.ToString(DateTimeFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "DateTime");
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis4 impossible to convert the value into EIS4 " +
                    messageReceived.MessageObjects,
                    e);

            }

            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS5.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis5(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            try
            {
                // Invariant formatting writes a period as decimal separator, matching what the
                // EIS5 and datapoint 9 builders parse.
                double value = KnxConverters.EIS5ToValue(messageReceived.MessageObjects);
                responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "Double");
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis5 impossible to convert the value into EIS5 " +
                    messageReceived.MessageObjects,
                    e);

            }

            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS6.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis6(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);

            try
            {
                // The first payload byte is widened to a double in 0..255 with no rescaling, the
                // same number CreateEIS6Message put on the wire after rounding.
                double value = Convert.ToDouble(messageReceived.MessageObjects[0]);
                responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                responseMessage.Parameters.Add("type", "Double");
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            catch (Exception e)
            {
                logger.Error(
                    "KnxDeviceController CreateResponseMessageFromEis6 impossible to convert the value into EIS6 " +
                    messageReceived.MessageObjects[0],
                    e);
            }
            return responseMessage;
        }
        /// <summary>
        /// Création d'un message réponse à partir d'un EIS10.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis10(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            // The option is read from the response built from the request. There is no try here,
            // so converter exceptions reach the caller. When the option is empty, the response
            // returns with no value, type or MessageType.
            string signed = responseMessage["signed"];
            if (!String.IsNullOrEmpty(signed))
            {
                if (signed == "signed")
                {
                    Int16 value = KnxConverters.EIS10ToValueSigned(messageReceived.MessageObjects);
                    responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    responseMessage.Parameters.Add("type", "Int16");
                }
                else if (signed == "unsigned")
                {
                    UInt16 value = KnxConverters.EIS10ToValueUnsigned(messageReceived.MessageObjects);
                    responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    responseMessage.Parameters.Add("type", "UInt16");
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxDeviceController CreateResponseMessageFromEis10 unknown signed " +
                            signed);
                    }
                    // An unrecognised option yields null instead of a partial response, unlike the
                    // empty-option case above.
                    return null;
                }
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return responseMessage;
        }
        /// <summary>
        /// Création d'un message réponse à partir d'un EIS11.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis11(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            // Same option handling as EIS10, with 32-bit decoders.
            string signed = responseMessage["signed"];
            if (!String.IsNullOrEmpty(signed))
            {
                if (signed == "signed")
                {
                    // Uses ConvertByteValueToSignedInteger with a width of 4 bytes, the helper
                    // that the datapoint 6 decoder calls with width 1.
                    Int32 value = KnxConverters.ConvertByteValueToSignedInteger(messageReceived.MessageObjects, 4);
                    responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    responseMessage.Parameters.Add("type", "Int32");
                }
                else if (signed == "unsigned")
                {
                    UInt32 value = KnxConverters.EIS11ToValueUnsigned(messageReceived.MessageObjects);
                    responseMessage.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    responseMessage.Parameters.Add("type", "UInt32");
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxDeviceController CreateResponseMessageFromEis11 unknown signed " +
                            signed);
                    }
                    return null;
                }
                responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return responseMessage;
        }
        /// <summary>
        /// Création d'un message réponse à partir d'un EIS13.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis13(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            // Only the first payload byte is decoded. There is no try, so an empty payload or a
            // converter exception reaches the caller.
            char value = KnxConverters.EIS13ToChar(messageReceived.MessageObjects[0]);
            responseMessage.Parameters.Add("value", value.ToString());
            responseMessage.Parameters.Add("type", "Char");
            responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            return responseMessage;
        }

        /// <summary>
        /// Création d'un message réponse à partir d'un EIS15.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromEis15(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = new FieldBusReadResponseMessage(fieldBusMessage);
            // Decodes the entire payload array into the string. There is no length check or try.
            string value = KnxConverters.EIS15ToString(messageReceived.MessageObjects);
            responseMessage.Parameters.Add("value", value);
            responseMessage.Parameters.Add("type", "String");
            responseMessage.Parameters.Add("MessageType", messageReceived.MessageType);
            return responseMessage;
        }
        #endregion

            #region by datapoint
        /// <summary>
        /// Returns the datapoint decoder, or null for types absent from the table.
        /// </summary>
        public CreateFieldBusResponseMessageCallback GetCreateFieldBusResponseMessageMethod(DatapointType datapointType)
        {
            CreateFieldBusResponseMessageCallback callback = null;
            m_CreateFieldBusResponseMessageCallbacksToDatapoint.TryGetValue(datapointType, out callback);

            return callback;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 1.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint1(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            // Every datapoint decoder returns null when either argument is null. The EIS decoders
            // have no such guard.
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                try
                {
                    // The constructor runs first inside the try, so a decoding failure still
                    // returns the response, just without value entries.
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    bool value = KnxConverters.EIS1ToBoolean(messageReceived.MessageObjects[0]);
                    // Gives "True" or "False", both spellings that CreateDataPointType1Message
                    // accepts, so a read value can be written back unchanged.
                    fieldBusMessageReceived.Parameters.Add("value", value.ToString());
                    fieldBusMessageReceived.Parameters.Add("type", "Boolean");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint1 impossible to convert the value into boolean " +
                        messageReceived.MessageObjects[0],
                        e);
                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 2.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint2(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // The first payload byte is widened to an int in 0..255. There is no try, so an
                // empty payload throws IndexOutOfRangeException to the caller.
                int value = messageReceived.MessageObjects[0];
                fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                fieldBusMessageReceived.Parameters.Add("type", "Int32");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
           }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 3.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint3(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // Reports the raw byte without splitting it into direction and step. The EIS2
                // decoder performs that split through KnxConverters.
                int value = (messageReceived.MessageObjects[0]);
                fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                fieldBusMessageReceived.Parameters.Add("type", "Int32");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 4.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint4(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // The byte is widened to a char, so 65 reads back as "A" and bytes 128..255 map to
                // U+0080..U+00FF.
                fieldBusMessageReceived.Parameters.Add("value", ((char)messageReceived.MessageObjects[0]).ToString());
                fieldBusMessageReceived.Parameters.Add("type", "Char");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 5.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint5(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // The raw byte is reported unscaled. A value sent as 50 with type "Int32" and
                // subtype 1 went out as 127 and reads back as "127".
                uint value = messageReceived.MessageObjects[0];
                fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                fieldBusMessageReceived.Parameters.Add("type", "UInt32");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 6.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint6(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {

                try
                {
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    // Width 1 matches the one-byte form that ConvertSignedValueToByte produces
                    // when this type is sent.
                    int value = KnxConverters.ConvertByteValueToSignedInteger(messageReceived.MessageObjects, 1);
                    fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "Int32");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint6 impossible to convert the value into integer " +
                        messageReceived.MessageObjects[0],
                        e);
                }
            }

            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 7.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint7(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // There is no length check or try. Exceptions from Datapoint7ToValue reach the
                // caller.
                ushort value = KnxConverters.Datapoint7ToValue(messageReceived.MessageObjects);
                fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                fieldBusMessageReceived.Parameters.Add("type", "UInt16");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 8.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint8(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                // A payload shorter than two bytes leaves the response without value entries
                // rather than returning null.
                if (messageReceived.MessageObjects.Length >= 2)
                {
                    try
                    {
                        Int16 value = KnxConverters.Datapoint8ToValue(messageReceived.MessageObjects);
                        fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                        fieldBusMessageReceived.Parameters.Add("type", "Int16");
                        fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                    }
                    catch (Exception e)
                    {
                        logger.Error(
                            "KnxDeviceController CreateResponseMessageFromDatapoint8 impossible to convert the value into UInt32 " +
                            messageReceived.MessageObjects,
                            e);
                    }
                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 9.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint9(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                try
                {
                    // Shares the EIS5 decoder, matching the send side, which encodes type 9 with
                    // ValueToEIS5.
                    double value = KnxConverters.EIS5ToValue(messageReceived.MessageObjects);
                    fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "Double");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint9 impossible to convert the value into double " +
                        messageReceived.MessageObjects,
                        e);
                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 10. 
        /// Le serveur n'est pas censé recevoir ce type de datapoint.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint10(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                try
                {
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    DateTime value = KnxConverters.EIS3ToDateTime(messageReceived.MessageObjects);
                    // Only the time of day is kept. A decoded 13:45:30 becomes a TimeSpan of 49530
                    // seconds, reported as 495300000000 ticks. Passed back to
                    // CreateDataPointType10Message, those ticks give 13:45:30 on 01/01/0001.
                    TimeSpan timeSpan = new TimeSpan(value.Hour, value.Minute, value.Second);
                    fieldBusMessageReceived.Parameters.Add("value", timeSpan.Ticks.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "TimeSpan");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint10 impossible to convert the value into DateTime " +
                        messageReceived.MessageObjects,
                        e);

                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 11. 
        /// Le serveur n'est pas censé recevoir ce type de datapoint.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint11(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                try
                {
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    DateTime value = KnxConverters.EIS4ToDateTime(messageReceived.MessageObjects);
                    // Reported as DateTime ticks so the value can go straight back into
                    // CreateDataPointType11Message, which parses ticks.
                    fieldBusMessageReceived.Parameters.Add("value", value.Ticks.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "DateTime");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint11 impossible to convert the value into DateTime " +
                        messageReceived.MessageObjects,
                        e);

                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 12.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint12(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            // Requires exactly four payload bytes. Any other length yields null, whereas the type
            // 8 and 14 decoders return a response without value in that case.
            if (messageReceived != null && fieldBusMessage != null && messageReceived.MessageObjects.Length == 4)
            {
                try
                {
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    UInt32 value = KnxConverters.Datapoint12ToValue(messageReceived.MessageObjects);
                    fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "UInt32");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint13 impossible to convert the value into UInt32 " +
                        messageReceived.MessageObjects,
                        e);

                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 13.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint13(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            // Same four-byte rule as type 12, decoded as a signed Int32.
            if (messageReceived != null && fieldBusMessage != null && messageReceived.MessageObjects.Length == 4)
            {
                try
                {
                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    int value = KnxConverters.Datapoint13ToValue(messageReceived.MessageObjects);
                    fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "Int32");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint13 impossible to convert the value into UInt32 " +
                        messageReceived.MessageObjects,
                        e);

                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 14.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint14(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                // A null payload or one not exactly four bytes long leaves the response without
                // value entries.
                if(messageReceived.MessageObjects != null &&  messageReceived.MessageObjects.Length == 4)
                {
                    try
                    {
                        float value = KnxConverters.Datapoint14ToValue(messageReceived.MessageObjects);
                        fieldBusMessageReceived.Parameters.Add("value", value.ToString(NumberFormatInfo.InvariantInfo));
                        // The float is formatted with the invariant culture but labelled "Double"
                        // in the type entry.
                        fieldBusMessageReceived.Parameters.Add("type", "Double");
                        fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                    }
                    catch (Exception e)
                    {
                        logger.Error(
                            "KnxDeviceController CreateResponseMessageFromDatapoint14 impossible to convert the value into float " +
                            messageReceived.MessageObjects,
                            e);
                    }
                }
            }
            return fieldBusMessageReceived;
        }

        /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 16.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint16(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);

                // ISO-8859-1 maps each byte to the char with the same code, the inverse of the
                // byte cast in CreateDataPointType16Message. Zero padding is not trimmed, so a
                // payload holding "Hi" decodes to "Hi" followed by twelve U+0000 characters. There
                // is no try.
                string value = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(
                    messageReceived.MessageObjects, 0, messageReceived.MessageObjects.Length);
                
                fieldBusMessageReceived.Parameters.Add("value", value);
                fieldBusMessageReceived.Parameters.Add("type", "String");
                fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
            }
            return fieldBusMessageReceived;
        }

              /// <summary>
        /// Création du FieldBusMessageReceived à partir du datapoint 19. 
        /// Le serveur n'est pas censé recevoir ce type de datapoint.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessageFromDatapoint19(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage fieldBusMessageReceived = null;
            if (messageReceived != null && fieldBusMessage != null)
            {
                try
                {

                    fieldBusMessageReceived = new FieldBusReadResponseMessage(fieldBusMessage);
                    // Decoded through Datapoint19ToValue and reported as ticks, the form
                    // CreateDataPointType19Message parses.
                    DateTime value = KnxConverters.Datapoint19ToValue(messageReceived.MessageObjects);
                    fieldBusMessageReceived.Parameters.Add("value", value.Ticks.ToString(NumberFormatInfo.InvariantInfo));
                    fieldBusMessageReceived.Parameters.Add("type", "DateTime");
                    fieldBusMessageReceived.Parameters.Add("MessageType", messageReceived.MessageType);
                }
                catch (Exception e)
                {
                    logger.Error(
                        "KnxDeviceController CreateResponseMessageFromDatapoint19 impossible to convert the value into DateTime " +
                        messageReceived.MessageObjects,
                        e);

                }
            }
            return fieldBusMessageReceived;
        }

                #endregion

        /// <summary>
        /// Builds the two's complement form of value in messageSizeInOctet bytes by encoding the
        /// magnitude minus one and inverting it. For -3 the magnitude 3 becomes 2 (0x02), and
        /// inversion gives 0xFD, which is -3 in one byte. The size must lie in 1..4 because the
        /// source array has four bytes. The only caller here passes 1.
        /// </summary>
        private byte[] ConvertSignedValueToByte(int value, int messageSizeInOctet)
        {
            // We create a two complement notation
            bool isNegative = false;
            if (value < 0)
            {
                isNegative = true;
                value = -value;
                // Subtracting one before inverting is what turns a one's complement inversion into
                // two's complement. Without it, -1 would come out as 0xFE.
                value--;
            }

            // BitConverter.GetBytes returns four bytes in machine order. On little-endian hosts
            // bytes[0] is the least significant byte, which the truncation below keeps.
            byte[] bytes = BitConverter.GetBytes(value);
            if (isNegative)
            {
                // Only the bytes that will be kept are inverted; the rest are discarded.
                for (int i = 0; i < messageSizeInOctet; i++)
                {
                    bytes[i] = (byte)(bytes[i] ^ 0xFF);
                }
            }

            // Copies the leading bytes. A positive value beyond the size's range keeps only those
            // bytes, so 300 with size 1 becomes 0x2C.
            byte[] bytesTruncated = new byte[messageSizeInOctet];
            for (int i = 0; i < messageSizeInOctet; i++)
            {
                bytesTruncated[i] = bytes[i];
            }
            return bytesTruncated;
        }

        #endregion
    }
}
