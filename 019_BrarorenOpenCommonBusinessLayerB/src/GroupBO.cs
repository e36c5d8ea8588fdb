using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This class represents a group of rooms.
    /// </summary>
    [DataContract]
    public class GroupBO : AObjectBO
    {
        string m_Background;
        string m_Description;
        int m_ParentID;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBO"/> class.
        /// </summary>
        public GroupBO() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="parentID">The parent ID.</param>
        /// <param name="iconID">The icon ID.</param>
        /// <param name="backgroundID">The background ID.</param>
        /// <param name="description">The description.</param>
        public GroupBO(int id, string name, int parentID, String iconID,
            string backgroundID, string description)
            : base(id, name, iconID)
        {
            // The properties have no null check, so the values are stored exactly as given.
            ParentID = parentID;
            Background = backgroundID;
            Description = description;
        }

        /// <summary>
        /// Gets or sets the background.
        /// </summary>
        /// <value>The background.</value>
        [DataMember]
        public string Background
        {
            get { return m_Background; }
            set { m_Background = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Gets or sets the parent ID.
        /// </summary>
        /// <value>The parent ID.</value>
        [DataMember]
        public int ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }
    }
}
