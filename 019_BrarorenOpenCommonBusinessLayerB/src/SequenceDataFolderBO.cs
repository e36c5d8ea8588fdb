/*
 * Describes a folder for sequence data: id, name, constant flag and owning sequence id. Every
 * member is writable through its property. The parameterless constructor leaves the numbers at 0,
 * the flag false and the name null, and the other constructor fills all four.
 */
using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class SequenceDataFolderBO 
    {

        #region constructors

        public SequenceDataFolderBO()
        {
        }

        /// <summary>
        /// No checks are made; each value, 0 and null included, is stored as given.
        /// </summary>
        public SequenceDataFolderBO(int id, string name, bool constant, int sequenceOwner)
        {
            m_Id = id;
            m_Name = name;
            m_Constant = constant;
            m_SequenceOwner = sequenceOwner;
        }

        #endregion

        #region accesseurs / mutateurs

        [DataMember]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [DataMember]
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [DataMember]
        public bool Constant
        {
            get { return m_Constant; }
            set { m_Constant = value; }
        }

        [DataMember]
        public int SequenceOwner
        {
            get { return m_SequenceOwner; }
            set { m_SequenceOwner = value; }
        }


        #endregion

        #region attributes

        int m_Id;
        String m_Name;
        bool m_Constant;
        int m_SequenceOwner;

        #endregion
    }
}
