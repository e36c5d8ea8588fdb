/*
 * Converts a KNX controller configuration object to and from a fixed XML layout. The layout has a
 * device section holding the COM port and a clock section holding five clock parameters. Serialize
 * fills a text template with the object's values and parses the result into an XmlDocument.
 * Deserialize reads each Parameter element by its id attribute and copies the values it recognizes
 * back. It then applies caller-supplied defaults for the three clock settings the XML did not
 * successfully provide.
 */
using System;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Controllers.KnxDeviceController {
    
    /// <summary>
    /// Serializes and deserializes the KNX controller configuration XML
    /// </summary>
    public static class KnxConfigurationSerializer {
        /// <summary>
        /// The placeholders {0} to {5} are filled in order with port, clock enabled, format, date
        /// address, time address and frequency. The id values here must match the case labels in
        /// Deserialize for a round trip to work.
        /// </summary>
        private const string XML_CONFIGURATION = "<Configuration>" +
            "    <DeviceParameters>" +
            "        <Parameter id=\"COMPort\">" +
            "            <Value>{0}</Value>" +
            "        </Parameter>" +
            "    </DeviceParameters>" +
            "    <ClockParameters>" +
            "        <Parameter id=\"ClockEnabled\">" +
            "            <Value>{1}</Value>" +
            "        </Parameter>" +
            "        <Parameter id=\"ClockFormat\">" +
            "            <Value>{2}</Value>" +
            "        </Parameter>" +
            "        <Parameter id=\"KNXAddressDate\">" +
            "            <Value>{3}</Value>" +
            "        </Parameter>" +
            "        <Parameter id=\"KNXAddressTime\">" +
            "            <Value>{4}</Value>" +
            "        </Parameter>" +
            "        <Parameter id=\"SendFrequency\">" +
            "            <Value>{5}</Value>" +
            "        </Parameter>" +
            "    </ClockParameters>" +
            "</Configuration>";
        private const string PARAMETER_TAG = "Parameter";
        private const string ID_ATTRIBUTE = "id";
        private const string VALUE_TAG = "Value";

        /// <summary>
        /// Serializes a KnxControllerConfigurationBO object to an XML document
        /// </summary>
        public static XmlDocument Serialize(KnxControllerConfigurationBO configBO) {
            // A null configuration yields a null document rather than an exception.
            XmlDocument xml = null;

            if (configBO != null) {
                xml = new XmlDocument();
                // string.Format writes the boolean as True or False, which Convert.ToBoolean in
                // Deserialize reads back. The enums are written by name and parsed back ignoring
                // case.
                xml.LoadXml(
                    string.Format(
                        XML_CONFIGURATION,
                        configBO.PortName,
                        configBO.ClockConfiguration.ClockEnabled,
                        configBO.ClockConfiguration.ClockFormat.ToString(),
                        configBO.ClockConfiguration.KnxAddressDate,
                        configBO.ClockConfiguration.KnxAddressTime,
                        configBO.ClockConfiguration.ClockFrequency.ToString()
                        )
                );
            }

            return xml;
        }


        /// <summary>
        /// Deserializes a KnxControllerConfigurationBO object from XMLDocument form.
        /// </summary>
        public static KnxControllerConfigurationBO Deserialize(XmlDocument xml, Dictionary<string, object> defaultValues) {
            // The clock configuration is created up front so the clock setters below never
            // dereference null. Parameters that are absent keep the values these new objects start
            // with, unless a default is supplied below.
            KnxControllerConfigurationBO configBO = new KnxControllerConfigurationBO();
            configBO.ClockConfiguration = new KnxClockConfigurationBO();

            // Parameter elements are matched anywhere in the document, so the section they sit in
            // does not matter. If an id appears twice, the later one overwrites the earlier.
            XmlNodeList nodes = xml.GetElementsByTagName(PARAMETER_TAG);
            // Tracks which of the three defaultable clock settings were parsed successfully. The
            // port and the two addresses are not tracked and get no default.
            List<string> definedParameters = new List<string>();

            if (nodes.Count > 0) {
                string value;
                foreach (XmlNode node in nodes) {

                    // Elements lacking an id attribute or a Value child are skipped without
                    // logging.
                    if (node.Attributes[ID_ATTRIBUTE] != null && node[VALUE_TAG] != null) {
                        value = node[VALUE_TAG].InnerText;

                        // Each Add follows its assignment, so a value that fails to convert is
                        // logged and left unrecorded. For example, ClockEnabled with the text yes
                        // makes Convert.ToBoolean throw, and the default is then used if one
                        // exists.
                        try {
                            // Ids are compared case-sensitively, and unknown ids are ignored.
                            switch (node.Attributes[ID_ATTRIBUTE].Value) {
                                case "COMPort":
                                    configBO.PortName = value;
                                    break;

                                case "ClockEnabled":
                                    configBO.ClockConfiguration.ClockEnabled = Convert.ToBoolean(value);
                                    definedParameters.Add("ClockEnabled");
                                    break;

                                case "ClockFormat":
                                    // Enum.Parse accepts member names in any case, and also
                                    // numeric strings.
                                    configBO.ClockConfiguration.ClockFormat = (KNXClockSendFormat) Enum.Parse(typeof (KNXClockSendFormat), value, true);
                                    definedParameters.Add("ClockFormat");
                                    break;

                                case "KNXAddressDate":
                                    configBO.ClockConfiguration.KnxAddressDate = value;
                                    break;

                                case "KNXAddressTime":
                                    configBO.ClockConfiguration.KnxAddressTime = value;
                                    break;
                                case "SendFrequency":
                                    configBO.ClockConfiguration.ClockFrequency = (KNXClockFrequency) Enum.Parse(typeof (KNXClockFrequency), value, true);
                                    definedParameters.Add("SendFrequency");
                                    break;
                            }
                        } catch (Exception ex) {
                            logger.Error("Error while deserializing the controller XML configuration", ex);
                        }
                    }
                }
            }

            // Each default is looked up only when the matching setting was not recorded. The
            // stored object must be a boxed bool or the exact enum type for its cast, because
            // these casts run outside the try block.
            object defaultValue = null;
            if (!definedParameters.Contains("ClockEnabled") && defaultValues.TryGetValue("ClockEnabled", out defaultValue)) {
                configBO.ClockConfiguration.ClockEnabled = (bool) defaultValue;
            }
            if (!definedParameters.Contains("ClockFormat") && defaultValues.TryGetValue("ClockFormat", out defaultValue)) {
                configBO.ClockConfiguration.ClockFormat = (KNXClockSendFormat) defaultValue;
            }

            if (!definedParameters.Contains("SendFrequency") && defaultValues.TryGetValue("SendFrequency", out defaultValue)) {
                configBO.ClockConfiguration.ClockFrequency = (KNXClockFrequency) defaultValue;
            }

            return configBO;
        }

        /// <summary>
        /// The logger is used only by Deserialize, to record values that fail to convert.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.KNX");
    }
}
