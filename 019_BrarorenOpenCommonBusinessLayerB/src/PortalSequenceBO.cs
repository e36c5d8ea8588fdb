#region

using System.Xml.Serialization;

#endregion

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Sequence BO to send only concerned fields through XML.
    /// By this way we don't need to set Name attribute on XmlElement to specify
    /// the element's name. (Lower dest xml file size but lower readability)
    /// </summary>
    public class PortalSequenceBO : IConfigurationObject
    {
        #region

        /// <summary>
        /// As in the other portal objects, every value goes out as an attribute to keep the XML
        /// small.
        /// </summary>
        private int m_id;
        private string m_name;
        private string m_description;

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
        /// Gets or sets the Id icon.
        /// </summary>
        /// <value>The Id icon.</value>
        [XmlAttribute]
        public string IconId { get; set; }

        /// <summary>
        /// Written as a plain integer attribute, so the portal gets the numeric value of the mode
        /// and not its name.
        /// </summary>
        [XmlAttribute]
        public int SequenceMode { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalSequenceBO"/> class.
        /// </summary>
        public PortalSequenceBO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalSequenceBO"/> class.
        /// </summary>
        public PortalSequenceBO(int id, string name, string description, int sequencemode, string iconId)
        {
            m_id = id;
            m_name = name;
            m_description = description;
            SequenceMode = sequencemode;
            IconId = iconId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalSequenceBO"/> class.
        /// </summary>
        public PortalSequenceBO(SequenceBO sequence) :
            this(sequence.ID, sequence.Name, sequence.Description, (int) sequence.Mode ,sequence.Icon)
        {
        }

        #endregion
    }
}
