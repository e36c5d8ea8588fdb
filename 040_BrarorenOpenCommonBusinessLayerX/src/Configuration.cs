/*
 * Holds a device configuration as two sections, field-bus addresses and device parameters, and
 * moves it to and from XML. Both sections are ANodeParameters subclasses. GetXmlConfiguration
 * wraps each section's own XML in a Configuration element. InitializeXmlConfiguration reads a
 * parsed document back into the sections, and ResetDeviceConfiguration passes a reset to each of
 * them. All three methods skip a null section, so a Configuration built with null sections can
 * still be used.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("Configuration")]
    public class Configuration
    {

        #region Private Members

        #region Constructs

        /// <summary>
        /// The field initializers give the parameterless constructor, which XmlSerializer needs,
        /// two empty sections; the other constructor replaces both.
        /// </summary>
        private DeviceParameters m_DeviceParameters = new DeviceParameters();
        private FieldBusAddresses m_FieldBusAddresses = new FieldBusAddresses();

        /// <summary>
        /// Keeps the given references as they are, so the caller and this Configuration share the
        /// same sections; either argument may be null.
        /// </summary>
        public Configuration(FieldBusAddresses addresses, DeviceParameters deviceParameters)
        {
            this.m_FieldBusAddresses = addresses;
            this.m_DeviceParameters = deviceParameters;
        }
        public Configuration()
        {
            
        }

        #endregion

        #endregion

        #region Properties

        [XmlElement("DeviceParameters")]
        public DeviceParameters DeviceParameters
        {
            get { return m_DeviceParameters; }
            set { m_DeviceParameters = value; }
        }

        [XmlElement("FieldBusAddresses")]
        public FieldBusAddresses FieldBusAddresses
        {
            get { return m_FieldBusAddresses; }
            set { m_FieldBusAddresses = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The string is assembled by hand with addresses first, then parameters. A null section is
        /// left out, so two null sections give "&lt;Configuration&gt;&lt;/Configuration&gt;". The
        /// result is well-formed only if each section's GetXmlParamters output is.
        /// </summary>
        public string GetXmlConfiguration()
        {

            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            xml.Append("<Configuration>");
            if (m_FieldBusAddresses != null)
            {
                xml.Append(m_FieldBusAddresses.GetXmlParamters());
            }
            if (m_DeviceParameters != null)
            {
                xml.Append(m_DeviceParameters.GetXmlParamters());
            }
            xml.Append("</Configuration>");
            return xml.ToString();
        }

        /// <summary>
        /// Initializes the parameter list with the values set in the xmlDocument
        /// </summary>
        public void InitializeXmlConfiguration(XmlDocument xmlDocument)
        {

            // GetElementsByTagName matches elements at any depth with a case-sensitive name, not
            // only the direct children of a Configuration element.
            XmlNodeList addresses = xmlDocument.GetElementsByTagName("FieldBusAddresses");
            XmlNodeList deviceParameters = xmlDocument.GetElementsByTagName("DeviceParameters");

            // A section is applied only when exactly one element of that name exists; zero or
            // several leave the current values unchanged. As in GetXmlConfiguration, a null
            // section is skipped.
            if (m_FieldBusAddresses != null && addresses != null && addresses.Count == 1)
            {
                m_FieldBusAddresses.InitializeParameters(addresses[0]);
            }

            if (m_DeviceParameters != null && deviceParameters != null && deviceParameters.Count == 1)
            {
                m_DeviceParameters.InitializeParameters(deviceParameters[0]);
              }


        }

        /// <summary>
        /// Each non-null section decides for itself what a reset restores.
        /// </summary>
        public void ResetDeviceConfiguration()
        {
            if (m_FieldBusAddresses != null)
            {
                m_FieldBusAddresses.Reset();
            }
            if (m_DeviceParameters != null)
            {
                m_DeviceParameters.Reset();
            }
        }
        #endregion

    }
}
