using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// this classe hold information for the planner about the HouseStatus cheduled using Sheduled task instance
    /// </summary>
    [DataContract]
    public class ScheduledHouseStatusInstanceBO : ATaskInstanceBO
    {
        #region attributes

        private int m_houseStatus;

        #endregion

        #region properties

        [DataMember]
        public int HouseStatus
        {
            get { return m_houseStatus; }
            set { m_houseStatus = value; }
        }

        #endregion
        public ScheduledHouseStatusInstanceBO()
        {
        }

        /// <summary>
        /// Copies the planned instance data through the base class and adds the house status to
        /// apply, kept as a raw int.
        /// </summary>
        public ScheduledHouseStatusInstanceBO(int houseStatus, ScheduledTaskInstanceBO scheduledTask) : base(scheduledTask)
        {
            m_houseStatus = houseStatus;
        }
    }
}
