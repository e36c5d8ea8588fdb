/*
 * Holds a house status instance as a plain property bag (an ID, a publication scope, a name, a
 * description and an icon), filled either through the parameterless constructor and setters or in
 * one step through the five-argument constructor.
 */
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This class represents a generic house status instance
    /// </summary>
    public class HouseStatusInstanceBO
    {
        private int m_ID;
        private int m_PublicationScope;
        private string m_name;
        private string m_description;

        /// <summary>
        /// ID is the only property here without [DataMember].
        /// </summary>
        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        [DataMember]
        public int PublicationScope
        {
            get { return m_PublicationScope; }
            set { m_PublicationScope = value; }
        }

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name =value; }
        }

        [DataMember]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Starts as an empty string, so a default-constructed instance reports an empty Icon while
        /// Name and Description stay null; the five-argument constructor replaces it with whatever
        /// is passed, null included.
        /// </summary>
        private string m_icon = string.Empty;
        [DataMember]
        public string Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        public HouseStatusInstanceBO()
        {
        }

        /// <summary>
        /// Writes the backing fields directly; no value is checked or normalized.
        /// </summary>
        public HouseStatusInstanceBO(int id, int publicationScope, string name, string description, string icon)
        {
            m_ID = id;
            m_PublicationScope = publicationScope;
            m_name = name;
            m_description = description;
            m_icon = icon;
        }
    }
}
