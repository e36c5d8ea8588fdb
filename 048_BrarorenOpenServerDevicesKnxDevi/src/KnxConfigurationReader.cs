/*
 * Applies a device's XML configuration to its properties by reflection. Each public property
 * marked with DeviceConfigurationAttribute is matched to a Parameter element by id, and its Value
 * text is parsed according to the attribute's declared type. The result is then assigned through
 * the property setter. KNX addresses are normalized and checked against a pattern on the way, and
 * a property that also carries RegisterPropertyAttribute has its address added once to the
 * device's ListOfAddressToRegister. A value that fails to parse is replaced by a default for its
 * type, while any other exception ends the whole read and is only logged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public static class KnxConfigurationReader
    {
        private static readonly log4net.ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Same value the parse-failure fallback below assigns for DeviceReadingIndication.
        /// </summary>
        public const DeviceReadingIndication DEFAULT_KNXREADINGINDICATION = DeviceReadingIndication.BusConnection;

        /// <summary>
        /// Properties with no matching Parameter are left untouched and keep whatever value they
        /// had. The device's address list must already exist, because it is locked and extended
        /// here.
        /// </summary>
        public static void ReadConfiguration(IKnxDevice knxDevice, XmlDocument xmlDoc)
        {
            try
            {
                // Matches Parameter elements anywhere in the document, at any depth.
                XmlNodeList nodes = xmlDoc.GetElementsByTagName("Parameter");
                if (nodes != null)
                {

                    // Public properties of the runtime type are scanned, inherited ones included,
                    // so attributed base-class properties are configured too.
                    foreach (PropertyInfo propertyInfo in knxDevice.GetType().GetProperties())
                    {
                       
                        // Reset for every property, so only an address parsed for this same
                        // property can be registered below.
                        string knxAddress = null;
                        bool isRegisterAttributePresent = false;

                        // Inherited attributes count as well. The order of attributes on a
                        // property does not matter, because registration is decided after this
                        // loop.
                        foreach (Attribute attr in Attribute.GetCustomAttributes(propertyInfo, true))
                        {
                            //Fill "DeviceConfiguration" attribute types
                            if (attr.GetType() == typeof(DeviceConfigurationAttribute))
                            {
                                foreach (XmlNode node in nodes)
                                {
                                    // A Parameter needs both an id attribute and a Value child.
                                    // The first match wins, and the break below ignores any later
                                    // duplicates.
                                    if (node.Attributes["id"] != null && node["Value"] != null && node.Attributes["id"].Value == ((DeviceConfigurationAttribute)attr).AttributeName)
                                    {
                                        object localvarriable = null;
                                        try
                                        {
                                            //We choosed to render all attributes of the parameters well formed => no management of parsing error will be managed
                                            switch (((DeviceConfigurationAttribute)attr).AttributeType)
                                            {
                                                case AttributeTypeEnum.KnxAddress:
                                                    // Example: " 1a2 " becomes "1A2" and then "01A2"
                                                    // after padding to four characters; it is kept only
                                                    // if it matches the address pattern. Only spaces are
                                                    // trimmed.
                                                    knxAddress = node["Value"].InnerText.ToUpper();
                                                    knxAddress = knxAddress.Trim(new char[] { ' ' });
                                                    // An empty value skips the padding and goes straight
                                                    // to the pattern check.
                                                    if (!String.IsNullOrEmpty(knxAddress))
                                                    {
                                                        while (knxAddress.Length < 4) knxAddress = "0" + knxAddress;
                                                    }

                                                    // An all-zero address means no address: it becomes
                                                    // an empty string, so the property is cleared and
                                                    // nothing is registered. Example: "0" pads to "0000"
                                                    // and takes this path.
                                                    if (knxAddress != "0000")
                                                    {
                                                        Regex matchRegex = new Regex(Braroren.Framework.Validators.Validator.RegularExpressions.KNXADDRESS);
                                                        if (matchRegex.IsMatch(knxAddress))
                                                        {
                                                            localvarriable = knxAddress;
                                                        }
                                                        else
                                                        {
                                                            // A value that fails the pattern also clears the
                                                            // property instead of keeping the old address.
                                                            knxAddress = "";
                                                            localvarriable = "";
                                                        }
                                                    }
                                                    else 
                                                    {
                                                        knxAddress = "";
                                                        localvarriable = "";
                                                    }
                                                    break;
                                                case AttributeTypeEnum.String:
                                                    localvarriable = node["Value"].InnerText;
                                                    break;
                                                case AttributeTypeEnum.Boolean:
                                                    localvarriable = Boolean.Parse(node["Value"].InnerText);
                                                    break;
                                                case AttributeTypeEnum.Integer:
                                                    // Parsed with the current culture, unlike Double
                                                    // below.
                                                    localvarriable = Int32.Parse(node["Value"].InnerText);
                                                    break;
                                                case AttributeTypeEnum.Double:
                                                    // The invariant culture makes "2.5" mean two and a
                                                    // half on every machine.
                                                    localvarriable = Double.Parse(node["Value"].InnerText, CultureInfo.InvariantCulture);
                                                    break;
                                                case AttributeTypeEnum.DeviceReadingIndication:
                                                    // This and the enum cases below ignore case when
                                                    // parsing. An unknown name throws and takes the
                                                    // fallback in the catch.
                                                    localvarriable = (DeviceReadingIndication)Enum.Parse(typeof(DeviceReadingIndication), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.TimerMode:
                                                    localvarriable = (TimerMode)Enum.Parse(typeof(TimerMode), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.PriorityMode:
                                                    localvarriable = (PriorityMode)Enum.Parse(typeof(PriorityMode), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.TimeSpan:
                                                    // Expects TimeSpan text such as "00:05:00" for five
                                                    // minutes.
                                                    localvarriable = TimeSpan.Parse(node["Value"].InnerText);
                                                    break;
                                                case AttributeTypeEnum.PulseDelay:
                                                    localvarriable = (PulseDelay)Enum.Parse(typeof(PulseDelay), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.ClientSourceType:
                                                    localvarriable = (ClientSourceType)Enum.Parse(typeof(ClientSourceType), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.ReadWriteMode:
                                                    localvarriable = (ReadWriteMode)Enum.Parse(typeof(ReadWriteMode), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.CommunicationMode:
                                                    localvarriable = (CommunicationMode)Enum.Parse(typeof(CommunicationMode), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.RoundMode:
                                                    localvarriable = (RoundMode)Enum.Parse(typeof(RoundMode), node["Value"].InnerText, true);
                                                    break;
                                                case AttributeTypeEnum.DatapointType:
                                                    localvarriable = (DatapointType)Enum.Parse(typeof(DatapointType), node["Value"].InnerText, true);
                                                    break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Each parse failure is logged and replaced by a fixed
                                            // default for its type, so one bad value does not stop
                                            // the other properties.
                                            logger.Error("Parsing error in ReadConfiguration for property:" + ((DeviceConfigurationAttribute)attr).AttributeName, ex);
                                            switch (((DeviceConfigurationAttribute)attr).AttributeType)
                                            {
                                                case AttributeTypeEnum.KnxAddress:
                                                    localvarriable = "";
                                                    break;
                                                case AttributeTypeEnum.String:
                                                    localvarriable = "";
                                                    break;
                                                case AttributeTypeEnum.Boolean:
                                                    localvarriable = false;
                                                    break;
                                                case AttributeTypeEnum.Integer:
                                                    localvarriable = 0;
                                                    break;
                                                case AttributeTypeEnum.Double:
                                                    localvarriable = 0.0;
                                                    break;
                                                case AttributeTypeEnum.DeviceReadingIndication:
                                                    localvarriable = DeviceReadingIndication.BusConnection;
                                                    break;
                                                case AttributeTypeEnum.TimerMode:
                                                    localvarriable = TimerMode.TimerOFF;
                                                    break;
                                                case AttributeTypeEnum.PriorityMode:
                                                    localvarriable = PriorityMode.Priority_1;
                                                    break;
                                                case AttributeTypeEnum.TimeSpan:
                                                    localvarriable = new TimeSpan(0, 1, 0);  // One Minute
                                                    break;
                                                case AttributeTypeEnum.PulseDelay:
                                                    localvarriable = PulseDelay.None;
                                                    break;
                                                case AttributeTypeEnum.ClientSourceType:
                                                    localvarriable = ClientSourceType.LocalAndRemote;
                                                    break;
                                                case AttributeTypeEnum.ReadWriteMode:
                                                    localvarriable = ReadWriteMode.ReadWrite;
                                                    break;
                                                case AttributeTypeEnum.CommunicationMode:
                                                    localvarriable = CommunicationMode.Knx;
                                                    break;
                                                case AttributeTypeEnum.RoundMode:
                                                    localvarriable = RoundMode.None;
                                                    break;
                                                case AttributeTypeEnum.DatapointType:
                                                    localvarriable = DatapointType.DatapointType1;
                                                    break;
                                            }
                                        }
                                        // An attribute type with no case above leaves the value
                                        // null, and the property is not assigned.
                                        if (localvarriable != null)
                                        {
                                            // Runs the property setter with all its side effects.
                                            // This call is outside the inner try, so an exception
                                            // thrown here ends the whole read through the outer
                                            // catch.
                                            propertyInfo.SetValue(knxDevice, localvarriable, null);
                                        }
                                        break;
                                    }
                                }
                            }
                            //Populate KnxAdressBook Registry
                            else if (attr.GetType() == typeof(RegisterPropertyAttribute))
                            {
                                // Only records the marker; the address itself comes from the
                                // KnxAddress case above.
                                isRegisterAttributePresent = true;
                            }
                        }

                        // Registration needs both the marker and a non-empty normalized address.
                        // Contains keeps each address once, even if several properties share it or
                        // the read runs again.
                        if (isRegisterAttributePresent && !String.IsNullOrEmpty(knxAddress))
                        {
                            // Locks on the list, the same object that UpdateDevice locks while
                            // clearing it.
                            lock (knxDevice.ListOfAddressToRegister)
                            {
                                if (!knxDevice.ListOfAddressToRegister.Contains(knxAddress))
                                {
                                    knxDevice.ListOfAddressToRegister.Add(knxAddress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-value parsing stops the read here, and properties
                // set before it keep their new values.
                logger.Error("KNXConfigurationReader ReadConfiguration", ex);
            }
        }
    }
}
