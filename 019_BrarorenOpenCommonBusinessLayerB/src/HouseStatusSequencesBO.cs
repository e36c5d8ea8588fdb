/*
 * Groups two lists of sequence actions under one ID for data contract transfer: those in
 * HouseStatusSequences and those in NonActiveSequences. All members are writable, and the
 * parameterless constructor leaves both lists null, so readers must check them before use.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract]
    public class HouseStatusSequencesBO
    {
        private int m_ID;
        private List<SequenceActionBO> m_HouseStatusSequences;
        private List<SequenceActionBO> m_NonActiveSequences;

        [DataMember]
        public List<SequenceActionBO> HouseStatusSequences
        {
            get { return m_HouseStatusSequences; }
            set { m_HouseStatusSequences = value; }
        }

        [DataMember]
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        [DataMember]
        public List<SequenceActionBO> NonActiveSequences
        {
            get { return m_NonActiveSequences; }
            set { m_NonActiveSequences = value; }
        }

        public HouseStatusSequencesBO()
        {
            
        }

        /// <summary>
        /// Keeps the caller's list instances, not copies.
        /// </summary>
        public HouseStatusSequencesBO(int id, List<SequenceActionBO> houseStatusSequences, List<SequenceActionBO> nonActiveSequences)
        {
            m_ID = id;
            m_HouseStatusSequences = houseStatusSequences;
            m_NonActiveSequences = nonActiveSequences;
        }
    }
}
