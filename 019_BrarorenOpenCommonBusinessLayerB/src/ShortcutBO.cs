/*
 * Links a shortcut id to a group id and a group shortcut id for data contract transfer; all three
 * are plain writable ints.
 */
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract]
    public class ShortcutBO
    {
        #region constructor

        public ShortcutBO()
        {

        }
        /// <summary>
        /// The parameter order is id, groupShortcutID, groupID, so callers must pass the group
        /// shortcut id second; the values go through the property setters.
        /// </summary>
        public ShortcutBO(int id, int groupShortcutID, int groupID)
        {
            ID = id;
            GroupID = groupID;
            GroupShortcutID = groupShortcutID;
        }

        #endregion
        #region attributes

        int m_GroupID;
        int m_GroupShortcutID;
        int m_ID;

        #endregion

        #region Accessor

        [DataMember]
        public int GroupID
        {
            get { return m_GroupID; }
            set { m_GroupID = value; }
        }

        [DataMember]
        public int GroupShortcutID
        {
            get { return m_GroupShortcutID; }
            set { m_GroupShortcutID = value; }
        }

        [DataMember]
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        #endregion
    }
}
