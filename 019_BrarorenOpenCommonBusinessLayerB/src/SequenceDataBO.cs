/*
 * Describes one sequence data entry: an id, the folder it belongs to, a name, a constant flag,
 * current and default values as strings, a type name and subtype, the ids of sequences using it
 * and an owning sequence. Every member is writable through its property, and the parameterless
 * constructor leaves numbers at 0 and references null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class SequenceDataBO 
    {
        #region constructors

        public SequenceDataBO()
        {
        }

        /// <summary>
        /// Stores the arguments as given; the dataPathId argument fills DataFolderId, and the
        /// sequenceIds list is kept by reference.
        /// </summary>
        public SequenceDataBO(int id, int dataPathId, string name, bool constant, string currentValue, string defaultValue, string dataType, List<int> sequenceIds, int sequenceOwner, int dataSubType)
        {
            m_Id = id;
            m_DataFolderId = dataPathId;
            m_Name = name;
            m_Constant = constant;
            m_CurrentValue = currentValue;
            m_DefaultValue = defaultValue;
            m_DataType = dataType;
            m_SequenceIds = sequenceIds;
            m_SequenceOwner = sequenceOwner;
            m_DataSubType = dataSubType;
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
        public int DataFolderId
        {
            get { return m_DataFolderId; }
            set { m_DataFolderId = value; }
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
        public String CurrentValue
        {
            get { return m_CurrentValue; }
            set { m_CurrentValue = value; }
        }

        [DataMember]
        public String DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        [DataMember]
        public String DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        [DataMember]
        public int DataSubType
        {
            get { return m_DataSubType; }
            set { m_DataSubType = value; }
        }
        

        [DataMember]
        public List<int> SequenceIds
        {
            get { return m_SequenceIds; }
            set { m_SequenceIds = value; }
        }

        /// <summary>
        /// Unlike the other properties, it carries no DataMember attribute.
        /// </summary>
        public int SequenceOwner
        {
            get { return m_SequenceOwner; }
            set { m_SequenceOwner = value; }
        }

        #endregion

        #region attributes

        int m_Id;
        int m_DataFolderId;
        String m_Name;
        bool m_Constant;
        /// <summary>
        /// CurrentValue and DefaultValue are free text; this class does not check them against
        /// DataType.
        /// </summary>
        String m_CurrentValue;
        String m_DefaultValue;
        String m_DataType;
        int m_SequenceOwner;

        /// <summary>
        /// Left null by the parameterless constructor.
        /// </summary>
        List<int> m_SequenceIds;
        int m_DataSubType;
        #endregion

        /// <summary>
        /// Returns only the name, so an instance with no name returns null.
        /// </summary>
        public override String ToString()
        {
            return m_Name;
        }
    }
}
