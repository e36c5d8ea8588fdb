#region

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Group BO to send only concerned fields through XML.
    /// By this way we don't need to set Name attribute on XmlElement to specify
    /// the element's name. (Lower dest xml file size but lower readability)
    /// </summary>
    public class PortalGroupBO : IConfigurationObject
    {
        #region

        /// <summary>
        /// These fields back attributes and arrays that XmlSerializer writes; renaming a public
        /// property changes the element or attribute name the portal receives.
        /// </summary>
        private int m_id;
        private string m_name;
        private string m_description;
        private int m_parentId;
        private List<string> m_deviceKeys;
        private List<string> m_cameraKeys;
        /// <summary>
        /// Sequence keys are integer IDs, while device and camera keys are strings written as URN
        /// elements.
        /// </summary>
        private List<int> m_sequenceKeys;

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
        /// Gets or sets the icon ID.
        /// </summary>
        /// <value>The icon ID.</value>
        [XmlAttribute]
        public string IconId { get; set; }

        /// <summary>
        /// Gets or sets the background ID.
        /// </summary>
        /// <value>The background ID.</value>
        [XmlAttribute]
        public string BackgroundId { get; set; }

        /// <summary>
        /// Gets or sets the parent ID.
        /// </summary>
        /// <value>The parent ID.</value>
        [XmlAttribute]
        public int ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        /// <summary>
        /// Gets or sets the device keys.
        /// </summary>
        /// <value>The device keys.</value>
        [XmlArrayItem(ElementName = "DeviceURN")]
        [XmlArray(ElementName = "Devices")]
        public List<string> DeviceKeys
        {
            // The getter hands out the live list, so changes made by a caller show up in the
            // serialized output.
            get { return m_deviceKeys; }
            set { m_deviceKeys = value; }
        }

        /// <summary>
        /// Gets or sets the camera keys.
        /// </summary>
        /// <value>The camera keys.</value>
        [XmlArray(ElementName = "Cameras")]
        [XmlArrayItem(ElementName = "CameraURN")]
        public List<string> CameraKeys
        {
            get { return m_cameraKeys; }
            set { m_cameraKeys = value; }
        }

        /// <summary>
        /// Gets or sets the sequence keys.
        /// </summary>
        /// <value>The sequence keys.</value>
        [XmlArrayItem(ElementName = "SequenceID")]
        [XmlArray(ElementName = "Sequences")]
        public List<int> SequenceKeys
        {
            get { return m_sequenceKeys; }
            set { m_sequenceKeys = value; }
        }

        /// <summary>
        /// Gets or sets the group shortcuts.
        /// </summary>
        /// <value>The group shortcuts.</value>
        [XmlArrayItem(ElementName = "GroupShortcutID")]
        [XmlArray(ElementName = "GroupShortcuts")]
        public List<Shortcut> Shortcuts { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalGroupBO"/> class.
        /// </summary>
        public PortalGroupBO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalGroupBO"/> class.
        /// </summary>
        public PortalGroupBO(int id, string name, string description, int parentId, string iconId, string backgroundId)
        {
            m_id = id;
            m_name = name;
            m_description = description;
            m_parentId = parentId;
            // Every list starts empty rather than null, so callers can add keys straight away and
            // the serializer writes an empty element instead of leaving it out.
            m_deviceKeys = new List<string>();
            m_cameraKeys = new List<string>();
            m_sequenceKeys = new List<int>();
            IconId = iconId;
            BackgroundId = backgroundId;
            // Shortcuts gets the same empty start as the key lists; only the parameterless
            // constructor leaves all four lists null.
            Shortcuts = new List<Shortcut>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortalGroupBO"/> class.
        /// </summary>
        public PortalGroupBO(GroupBO group)
            : this(group.ID, group.Name, group.Description, group.ParentID, group.Icon, group.Background)
        {
        }

        #endregion

        /// <summary>
        /// A value type, so each list item is copied on read; changing a field through a read item
        /// leaves the list entry as it was.
        /// </summary>
        public struct Shortcut
        {
            /// <summary>
            /// Public fields rather than properties are still written by XmlSerializer, each as a
            /// child element of GroupShortcutID.
            /// </summary>
            public int Id;

            public int ShortcutId;
        }
    }
}
