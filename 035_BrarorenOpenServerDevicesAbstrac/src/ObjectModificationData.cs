/*
 * Identifies a modified object by its string id and its ObjectType, both read-only.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ObjectModificationData
    {
        #region fields

        private ObjectType m_ObjType;
        private String m_ID;

        #endregion

        #region properties

        public ObjectType ObjType
        {
            get { return m_ObjType; }
        }

        public String ID
        {
            get { return m_ID; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// This is the only constructor, and it takes id before type, the reverse of the field
        /// order. The values cannot change afterwards.
        /// </summary>
        public ObjectModificationData(String id, ObjectType objType)
        {
            m_ID = id;
            m_ObjType = objType;
        }

        #endregion
    }
}
