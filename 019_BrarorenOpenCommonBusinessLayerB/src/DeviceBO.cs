using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;
using System.Xml;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Represents a device in the devices tree.  Device is at the bottom of the tree
    /// and can not have any child.
    /// </summary>
    [DataContract]
    public class DeviceBO : AObjectBO
    {
        /// <summary>
        /// A leaf node of the devices tree; it cannot have children.
        /// </summary>
        string m_BaseType;
        XmlDocument m_Configuration;
        string m_DeviceType;
        FieldBusType m_FieldBus;
        string m_Urn;
        /// <summary>
        /// Starts as an empty list, but the full constructor and the setter can replace it with
        /// null.
        /// </summary>
        List<int> m_ListParentID = new List<int>();
        int m_PublicationScope = 0;
        private string m_Description = null;

        /// <summary>
        /// Gets or sets the type of the base.
        /// </summary>
        /// <value>The type of the base.</value>
        [DataMember]
        public string BaseType
        {
            get { return m_BaseType; }
            set { m_BaseType = value; }
        }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public XmlDocument Configuration
        {
            get { return m_Configuration; }
            set { m_Configuration = value; }
        }

        /// <summary>
        /// Gets or sets the configuration element.
        /// An equivalent of Configuration from which the first node is removed
        /// An XmlDocument is automatically built when setting down
        /// </summary>
        /// <value>The configuration.</value>
        [DataMember]
        public XmlElement ConfigurationElement
        {
            // With no document set, this returns null.
            get { return m_Configuration != null ? m_Configuration.DocumentElement : null; }
            set
            {
                // A new document is always created. A null value therefore leaves an empty
                // document, whose DocumentElement, and so this getter, is null.
                m_Configuration = new XmlDocument();
                if (value != null)
                {
                    // Reparsing the outer XML gives a document independent of the element's owner,
                    // so later edits to the source element are not reflected here.
                    m_Configuration.LoadXml(value.OuterXml);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        /// <value>The type of the device.</value>
        [DataMember]
        public string DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// Gets or sets the field bus.
        /// </summary>
        /// <value>The field bus.</value>
        [DataMember]
        public FieldBusType FieldBus
        {
            get { return m_FieldBus; }
            set { m_FieldBus = value; }
        }

        /// <summary>
        /// Gets or sets the urn.
        /// </summary>
        /// <value>The urn.</value>
        [DataMember]
        public string Urn
        {
            get { return m_Urn; }
            set { m_Urn = value; }
        }

        [DataMember]
        public List<int> ListParentID
        {
            get { return m_ListParentID; }
            set { m_ListParentID = value; }
        }

        [DataMember]
        public int PublicationScope
        {
            get { return m_PublicationScope; }
            set { m_PublicationScope = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBO"/> class.
        /// </summary>
        public DeviceBO() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="content">The content.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="fieldBus">The field bus.</param>
        /// <param name="listParentID">list of parent ids</param>
        public DeviceBO(int id, string name, string icon, string urn, XmlDocument content,
            string deviceType, string baseType, FieldBusType fieldBus, List<int> listParentID, int publicationScope, string description)
            : base(id, name, icon)
        {
            m_Urn = urn;
            // The document is stored by reference, not copied.
            m_Configuration = content;
            m_DeviceType = deviceType;
            m_BaseType = baseType;
            m_FieldBus = fieldBus;
            m_ListParentID = listParentID;
            m_PublicationScope = publicationScope;
            m_Description = description;
        }
    }
}
