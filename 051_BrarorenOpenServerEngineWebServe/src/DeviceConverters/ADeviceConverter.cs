using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	/// <summary>
	/// Base for the converters that map one external device description onto a KNX device record.
	/// Each subclass must fill m_KnxAddresses and m_Properties in its constructor; Convert copies
	/// both, so a subclass that leaves either null makes Convert throw.
	/// </summary>
	internal abstract class ADeviceConverter
	{
		#region Log4Net logger definition
		private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		#region Fields
		private const string ROOT_NODE = "Configuration";
		private const string FIELDBUS_ADDRESSES_NODE = "FieldBusAddresses";
		private const string DEVICE_PARAMETERS_NODE = "DeviceParameters";
		private const string PARAMETERS_NODE = "Parameter";
		private const string VALUE_NODE = "Value";
		private const string ID_ATTRIBUTE = "id";

		/// <summary>
		/// Default address table keyed by address name. Only keys listed here can ever appear in
		/// the output, and their values start empty.
		/// </summary>
		protected Dictionary<string, string> m_KnxAddresses;
		/// <summary>
		/// Default settings keyed by parameter name. Values are kept as strings and written
		/// unchanged as the Value text in the generated XML.
		/// </summary>
		protected Dictionary<string, string> m_Properties;
		private BasicType m_ConverterBasicType;
		#endregion

		#region Properties

		public BasicType ConverterBasicType
		{
			get { return m_ConverterBasicType; }
		}
		#endregion

		#region Constructors
		private string m_DefaultIcon = string.Empty;

		private string m_DeviceType = string.Empty;

		protected ADeviceConverter(string iconName, string deviceType, BasicType converterBasicType)
		{
			m_DefaultIcon = iconName;
			m_DeviceType = deviceType;
			m_ConverterBasicType = converterBasicType;
		}
        #endregion

        #region Public methods

        /// <summary>
        /// Returns null when device is null. Otherwise it builds a record whose configuration holds
        /// every default key, with any matching values from the device written over the defaults.
        /// </summary>
        public DeviceBO Convert(DeviceDO device)
		{
			if (logger.IsDebugEnabled)
			{
				logger.Debug("Convert a device from Map-X to domovea");
			}
			DeviceBO result = null;
			if (device != null)
			{
				// Duplicate collections so that dependant classes doesn't share the same instances
				Dictionary<string, string> domoveaAddresses = new Dictionary<string, string>(m_KnxAddresses);
				// The copies keep the shared defaults unchanged, so one converted device cannot
				// leak its values into the next conversion.
				Dictionary<string, string> domoveaParameters = new Dictionary<string, string>(m_Properties);

				// Fill collection with addresses and properties values
				// Group addresses written in 3-level notation (main/middle/sub, 5/3/8 bits) are
				// stored as the 4 hex digits the KNX devices read, e.g. "1/2/2" as "0A02".
				this.FillDictionary(domoveaAddresses, device.Addresses.ToDictionary(a => a.Key, a => a.Value == null ? null : Regex.Replace(a.Value, @"^(\d+)/(\d+)/(\d+)$", m => ((int.Parse(m.Groups[1].Value) << 11) | (int.Parse(m.Groups[2].Value) << 8) | int.Parse(m.Groups[3].Value)).ToString("X4"))));
				// Keys from the device that are not among the defaults are dropped without a
				// message. For example, a "Foo" entry in Metadata adds nothing to the output.
				this.FillDictionary(domoveaParameters, device.Metadata);

				// Create XML Document
				XmlDocument domoveaXmlDocument = this.CreateDocument(domoveaAddresses, domoveaParameters);

				// Create domovea Device
				result = new DeviceBO(device.Id, device.Name, this.m_DefaultIcon, string.Empty, domoveaXmlDocument, m_DeviceType, EnumTools.GetName(device.DeviceType), FieldBusType.Knx, new List<int>(), 1, device.Description);
			}
			return result;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Fill a dictionary with Domovea values.
		/// </summary>
		/// <param name="defaultValues">Default values of Domovea device configuration</param>
		/// <param name="mapXValues">Values coming from Map-X</param>
		private void FillDictionary(Dictionary<string, string> defaultValues, Dictionary<string, string> mapXValues)
		{
			// Only keys that already exist in the defaults are overwritten, so the set of keys
			// stays fixed for each converter. Matching is by exact, case-sensitive key.
			foreach (KeyValuePair<string, string> keyValue in mapXValues)
			{
				if(defaultValues.ContainsKey(keyValue.Key))
				{
					defaultValues[keyValue.Key] = keyValue.Value;
				}
			}
		}

		/// <summary>
		/// Create a DomoveaConfiguration status.
		/// </summary>
		/// <param name="addresses">DomoveaDevice Addresses</param>
		/// <param name="parameters">DomoveaDevice Parameters</param>
		/// <returns>Document describing the device</returns>
		private XmlDocument CreateDocument(Dictionary<string, string> addresses, Dictionary<string, string> parameters)
		{
			// The result has the shape Configuration / FieldBusAddresses / Parameter* followed by
			// DeviceParameters / Parameter*. Addresses are always written before parameters, and
			// each group follows the dictionary's own enumeration order.
			XmlDocument document = new XmlDocument();

			// Create Root node
			XmlNode rootNode = document.CreateElement(ROOT_NODE);
			document.AppendChild(rootNode);

			// Create addresses node
			XmlNode addressesNode = document.CreateElement(FIELDBUS_ADDRESSES_NODE);
			rootNode.AppendChild(addressesNode);

			// Create addresses nodes
			foreach (KeyValuePair<string, string> keyValue in addresses)
			{
				addressesNode.AppendChild(CreateParameterNode(document, keyValue.Key, keyValue.Value));
			}

				// Create parameters node
			XmlNode parametersNode = document.CreateElement(DEVICE_PARAMETERS_NODE);
			rootNode.AppendChild(parametersNode);

			// Create parameters node
			foreach (KeyValuePair<string, string> keyValue in parameters)
			{
				parametersNode.AppendChild(CreateParameterNode(document, keyValue.Key, keyValue.Value));
			}

			return document;
		}

		/// <summary>
		/// Create a node describing a parameter.
		/// </summary>
		/// <param name="xmlConfiguration">The XML Document</param>
		/// <param name="parameterId">Parameter ID</param>
		/// <param name="parameterValue">Parameter Value</param>
		/// <returns>Node to add in the XML Document</returns>
		private XmlNode CreateParameterNode(XmlDocument xmlConfiguration, string parameterId, string parameterValue)
		{
			XmlNode parameterNode = null;
			// Returns null when no document is given. Here the caller always passes the document
			// it just created.
			if (xmlConfiguration != null)
			{
				// Create node parameter
				parameterNode = xmlConfiguration.CreateElement(PARAMETERS_NODE);

				// Create attribute id for the parameter node
				XmlAttribute attributeId = xmlConfiguration.CreateAttribute(ID_ATTRIBUTE);
				attributeId.Value = parameterId;
				parameterNode.Attributes.Append(attributeId);

				// Create parameter value node
				XmlElement parameterLabelNode = xmlConfiguration.CreateElement(VALUE_NODE);
				// InnerText escapes characters that are reserved in XML, so values are stored as
				// plain text.
				parameterLabelNode.InnerText = parameterValue;

				// Append node in the parameter node
				parameterNode.AppendChild(parameterLabelNode);
			}

			return parameterNode;
		}
		#endregion
	}
}
