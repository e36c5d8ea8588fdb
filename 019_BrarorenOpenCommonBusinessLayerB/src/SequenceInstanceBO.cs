using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// this classe hold information for the planner about the sequences excecuted
    /// </summary>
    [DataContract]
    public class SequenceInstanceBO : ATaskInstanceBO
    {
        #region attributes

        private int m_SequenceId;

        #endregion

        #region properties

        /// <summary>
        /// Id of the trigger who calls the sequence
        /// </summary>
        [DataMember]
        public int SequenceId
        {
            get { return m_SequenceId; }
            set { m_SequenceId = value; }
        }

        #endregion
        public SequenceInstanceBO()
        {   
        }

        /// <summary>
        /// Planned run of a sequence: the timing comes from the scheduled instance handed to the
        /// base class.
        /// </summary>
        public SequenceInstanceBO(int sequenceId, ScheduledTaskInstanceBO scheduledTask) : base(scheduledTask)
        {
            m_SequenceId = sequenceId;
        }
    }
}
