/*
 * Carries a device's portal-facing data (id, icon, URN, name, description, basic type and its
 * configuration as XML text), built either field by field or from a DeviceBO, whose XmlDocument
 * configuration is flattened to a string.
 */
namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class PortalDeviceBO
        : IConfigurationObject
    {
        private string m_urn;
        private string m_name;
        private string m_description;
        private string m_basicType;
        /// <summary>
        /// Holds the configuration as XML text rather than an XmlDocument.
        /// </summary>
        private string m_metadataConfiguration;

        /// <summary>
        /// Cet Id est l'Id du périphérique dans l'installation Open
        /// </summary>
        public int Id { get; set; }
        public string IconId { get; set; }

        public string Urn
        {
            get { return m_urn; }
            set { m_urn = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        public string BasicType
        {
            get { return m_basicType; }
            set { m_basicType = value; }
        }
        public string MetadataConfiguration
        {
            get { return m_metadataConfiguration; }
            set { m_metadataConfiguration = value; }
        }

        public PortalDeviceBO()
        { }

        /// <summary>
        /// Assigns every argument unchanged, nulls included.
        /// </summary>
        public PortalDeviceBO(int id, string urn, string name, string basicType, string metadataConfiguration, 
            string description, string iconId)
        {
            m_urn = urn;
            m_name = name;
            m_basicType = basicType;
            m_metadataConfiguration = metadataConfiguration;
            m_description = description;
            Id = id;
            IconId = iconId;
        }

        /// <summary>
        /// Maps a DeviceBO: a null or empty BaseType becomes "BinaryLight", and a null
        /// Configuration becomes string.Empty; otherwise Configuration.OuterXml is stored. A null
        /// device throws a NullReferenceException while the arguments are built.
        /// </summary>
        public PortalDeviceBO(DeviceBO device)
            : this(device.ID, device.Urn, device.Name, string.IsNullOrEmpty(device.BaseType) ? "BinaryLight" : device.BaseType,
                device.Configuration != null ? device.Configuration.OuterXml : string.Empty,
                device.Description, device.Icon)
        {
        }
    }
}
