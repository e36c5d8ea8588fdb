/*
 * Describes one device type from the device metadata. It holds ids linking it to a category and a
 * family, display texts and icons, a BasicType, a list of measured properties, and a Configuration
 * with its addresses and parameters. Most members are plain fields that XmlSerializer maps to XML
 * attributes or elements. The public methods pass configuration work to the Configuration: turning
 * it into an XmlDocument, loading values from one, and resetting them. CompareTo sorts device
 * types by name.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml;
using System.Xml.Serialization;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{

    [XmlRoot("DeviceType")]
    public class DeviceType : IComparable,IBasicNode
    { 
        #region Private members

        private BasicType m_BasicType;
        private string m_CategoryID;
        private string m_MaximumDeviceAllowed;
        private string m_Description;
        private Configuration m_DeviceConfiguration;
        private string m_FamilyID;
        private string m_Icon;
        private string m_IconConfig;
        private string m_ID;
        private string m_Name;
        private string m_QualifiedType;
        /// <summary>
        /// Starts as an empty list, so Measuring is non-null unless it is set to null; the full
        /// constructor leaves it unchanged.
        /// </summary>
        private List<DeviceProperty> m_Measuring = new List<DeviceProperty>();
        /// <summary>
        /// One logger shared by every instance; it records failures in GetXmlDeviceConfiguration.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Common.BusinessLayer");

        #endregion

        #region Constructors
        /// <summary>
        /// The Configuration is stored by reference, so the caller and this device type share one
        /// instance and see the same initialization and resets.
        /// </summary>
        public DeviceType(string id,string categoryID ,string familyID, string name, string icon, string iconConfig, string description, string qualifiedType, 
                      BasicType basicType, Configuration deviceConfiguration, bool deprecated,string maximumDeviceAllowed)
        {
            this.m_ID = id;
            this.m_CategoryID = categoryID;
            this.m_Name = name;
            this.m_Icon = icon;
            this.m_IconConfig = iconConfig;
            this.m_Description = description;
            this.m_QualifiedType = qualifiedType;
            this.m_BasicType = basicType;
            this.m_DeviceConfiguration = deviceConfiguration;
            this.m_FamilyID = familyID;
            this.IsDeprecated = deprecated;
            this.m_MaximumDeviceAllowed = maximumDeviceAllowed;
        }

        public DeviceType() { }

        #endregion

        #region Properties

        [XmlArray("Measuring"), XmlArrayItem("DeviceProperty")]
        public List<DeviceProperty> Measuring
        {
            get { return m_Measuring; }
            set { m_Measuring = value; }

        }   

        public BasicType BasicType
        {
            get { return m_BasicType; }
            set { m_BasicType = value; }
        }

        [XmlAttribute("categoryID")]
        public string CategoryID
        {
            get { return m_CategoryID; }
            set { m_CategoryID = value; }
        }

        /// <summary>
        /// Kept as a string, so the count is neither parsed nor checked here.
        /// </summary>
        [XmlAttribute("maximumDeviceAllowed")]
        public string MaximumDeviceAllowed
        {
            get { return m_MaximumDeviceAllowed; }
            set { m_MaximumDeviceAllowed = value; }
        }

        [XmlElement("Configuration")]
        public Configuration Config
        {
            get { return m_DeviceConfiguration; }
            set { m_DeviceConfiguration = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        [XmlAttribute("familyID")]
        public string FamilyID
        {
            get { return m_FamilyID; }
            set { m_FamilyID = value; }
        }

        /// <summary>
        /// Written as "true" or "false"; when the attribute is absent, deserialization leaves it
        /// false.
        /// </summary>
        [XmlAttribute("deprecated")]
        public bool IsDeprecated { get; set;}

        public string Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public string IconConfig
        {
            get { return m_IconConfig; }
            set { m_IconConfig = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string QualifiedType
        {
            get { return m_QualifiedType; }
            set { m_QualifiedType = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the XML through Configuration.GetXmlConfiguration and parses it. If either step
        /// throws, including when Config is null, the error is logged and an empty XmlDocument with
        /// no root element is returned instead of an exception.
        /// </summary>
        public XmlDocument GetXmlDeviceConfiguration()
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(m_DeviceConfiguration.GetXmlConfiguration());
            }
            catch (Exception e)
            {
                //XML is not correct
                logger.Error("DeviceType GetXmlDeviceConfiguration", e);
            }
            return xmlDoc;



        }

        /// <summary>
        /// Calls Config with no null check, so Config must be set first.
        /// </summary>
        public void InitializeDeviceType(XmlDocument xmlConfiguration)
        {
            m_DeviceConfiguration.InitializeXmlConfiguration(xmlConfiguration);
        }

        public void ResetDeviceType()
        {
            m_DeviceConfiguration.ResetDeviceConfiguration();
        }

        /// <summary>
        /// Orders by Name using the culture-sensitive string CompareTo; for example, "Lamp" against
        /// "Dimmer" gives a positive result. An argument that is null, is not a DeviceType, or has
        /// an empty name gives -1, which places this instance first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null && obj is DeviceType && !String.IsNullOrEmpty(((DeviceType)obj).Name))
            {
                DeviceType deviceType = (DeviceType)obj;
                return this.m_Name.CompareTo(deviceType.Name);
            }
            return -1;
        }

        #endregion

    }
}
