#region

using System.Xml.Serialization;

#endregion

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// House status instance BO to send only concerned fields through XML.
    /// By this way we don't need to set Name attribute on XmlElement to specify
    /// the element's name. (Lower dest xml file size but lower readability)
    /// </summary>
    public class PortalHouseStatusInstanceBO : IConfigurationObject
    {
        #region

        /// <summary>
        /// Only the fields the portal needs are kept; the remaining data of the full house status
        /// instance stays out of the XML.
        /// </summary>
        private int m_id;
        private string m_name;
        private string m_description;
        private string m_icon;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [XmlAttribute]
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [XmlAttribute]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>The icon.</value>
        [XmlAttribute]
        public string Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalHouseStatusInstanceBO"/> class.
        /// </summary>
        public PortalHouseStatusInstanceBO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalHouseStatusInstanceBO"/> class.
        /// </summary>
        public PortalHouseStatusInstanceBO(int id, string name, string description, string icon)
        {
            // The icon stays a string attribute as it is, with no lookup or check of what it
            // points to.
            m_id = id;
            m_name = name;
            m_description = description;
            m_icon = icon;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalHouseStatusInstanceBO"/> class.
        /// </summary>
        public PortalHouseStatusInstanceBO(HouseStatusInstanceBO houseStatusInstance) :
            this(houseStatusInstance.ID, houseStatusInstance.Name, houseStatusInstance.Description, houseStatusInstance.Icon)
        {
        }

        #endregion
    }
}
