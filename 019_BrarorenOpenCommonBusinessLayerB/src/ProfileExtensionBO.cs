/*
 * Holds one configuration extension attached to a profile: its type, the owning profile's id, a
 * configuration string and a version number. The full constructor passes the id to AObjectBO with
 * empty strings for the other two base arguments and stores the rest. The parameterless one leaves
 * every field at its default. ProfileBOV4 keeps a list of these objects in its Extensions
 * property.
 */
using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract()]
    public class ProfileExtensionBO : AObjectBO 
    {
        private ProfileExtensionTypes m_ExtensionType;
        private int m_ProfileId;
        private string m_Configuration;
        private long m_Version;

        public ProfileExtensionBO()
            :base() {}

        /// <summary>
        /// profileId is stored as given; nothing here checks it against an existing profile or
        /// against the list that holds this object.
        /// </summary>
        public ProfileExtensionBO(int id, int profileId, ProfileExtensionTypes type, string configuration, long version)
            : base(id, String.Empty, String.Empty)
        {
            this.m_ProfileId = profileId;
            this.m_ExtensionType = type;
            this.m_Configuration = configuration;
            this.m_Version = version;
        }

        #region Properties

        public ProfileExtensionTypes ExtensionType
        {
            get { return m_ExtensionType; }
            set { m_ExtensionType = value; }
        }


        public int ProfileId
        {
            get { return m_ProfileId; }
            set { m_ProfileId = value; }
        }


        public string Configuration
        {
            get { return m_Configuration; }
            set { m_Configuration = value; }
        }


        public long Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        } 
        #endregion
    }

}
