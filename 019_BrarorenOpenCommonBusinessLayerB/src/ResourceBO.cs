/*
 * Describes a stored resource for data contract transfer: id, path, resource type, an int hash, a
 * compression flag, a Guid, a name and a friendly name. The full constructor assigns the fields
 * directly, and the short one delegates to it with fixed values. The parameterless one leaves
 * every member at its default for the serializer. Serialization goes through the properties marked
 * DataMember.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// BO representing a resource.
    /// Holds all information needed to recoginze and manage a resource.
    /// </summary>
    [DataContract]
    public class ResourceBO
    {
        private int m_ID;
        private String m_Path;
        private ResourceType m_Type;
        /// <summary>
        /// A 32-bit value that this class never computes; it only stores what it is given.
        /// </summary>
        private int m_Hash;
        private bool m_Compressed;
        private Guid m_GUID;
        private String m_Name;
        private String m_FriendlyName;

        /// <summary>
        /// Sets an empty resource bo
        /// </summary>
        public ResourceBO()
        {
        }

        public ResourceBO(int id, String path, ResourceType type, int hash, bool compressed, Guid guid, String name, String friendlyname)
        {
            m_ID = id;
            m_Path = path;
            m_Type = type;
            m_Hash = hash;
            m_Compressed = compressed;
            m_GUID = guid;
            m_Name = path;
            m_FriendlyName = friendlyname;
        }

        /// <summary>
        /// Short form: compression is set to false and the filename argument becomes FriendlyName,
        /// while id, path, type and hash pass through to the full constructor unchanged.
        /// </summary>
        public ResourceBO(int id, String path, ResourceType type, int hash, String filename)
            : this (id, path, type, hash, false, new Guid(), String.Empty, filename)
        {
            
        }

        #region Atributes
        /// <summary>
        /// Name and FriendlyName are independent strings; either is null on an instance built with
        /// the parameterless constructor.
        /// </summary>
        [DataMember]
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [DataMember]
        public String FriendlyName
        {
            get { return m_FriendlyName; }
            set { m_FriendlyName = value; }
        }

        [DataMember]
        public Guid GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        [DataMember]
        public bool Compressed
        {
            get { return m_Compressed; }
            set { m_Compressed = value; }
        }

        /// <summary>
        /// Id of the resource
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        /// <summary>
        /// Path of the ressource
        /// </summary>
        [DataMember]
        public String Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        /// <summary>
        /// Type of the resource (image, video, binary, text ,...)
        /// </summary>
        [DataMember]
        public ResourceType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// Hash of the resource.
        /// </summary>
        [DataMember]
        public int Hash
        {
            get { return m_Hash; }
            set { m_Hash = value; }
        }

        #endregion
    }
}
