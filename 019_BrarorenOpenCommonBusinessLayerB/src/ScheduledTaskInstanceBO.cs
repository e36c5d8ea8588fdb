using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This classe hold information for the planner about the scheduled task executed
    /// </summary>
    [DataContract]
    public class ScheduledTaskInstanceBO : AObjectBO,IComparable
    {
        #region attributes

        private Guid m_PatternId;
        private DateTime m_ScheduledDateTime;
        private TriggerExceptionBO m_TriggerException;

    #endregion

        #region properties

        /// <summary>
        /// Id of the trigger who calls the sequence
        /// </summary>
        [DataMember]
        public Guid PatternId
        {
            get { return m_PatternId; }
            set { m_PatternId = value; }
        }

        /// <summary>
        /// Scheduled date time of the sheduled task
        /// </summary>
        [DataMember]
        public DateTime ScheduledDateTime
        {
            get { return m_ScheduledDateTime; }
            set { m_ScheduledDateTime = value; }
        }

        /// <summary>
        /// Trigger exception
        /// </summary>
        [DataMember]
        public TriggerExceptionBO TriggerException
        {
            get { return m_TriggerException; }
            set { m_TriggerException = value; }
        }

        #endregion
        #region Constructors

        public ScheduledTaskInstanceBO()
        {
            
        }

        /// <summary>
        /// The exception is applied at once, so the stored date may be replaced by the exception's
        /// user or exception date.
        /// </summary>
        public ScheduledTaskInstanceBO(Guid patternId, DateTime scheduledDateTime, TriggerExceptionBO triggerException)
        {
            m_PatternId = patternId;
            m_ScheduledDateTime = scheduledDateTime;
            m_TriggerException = triggerException;
            SetTaskInstanceException(m_TriggerException);
        }

        #endregion

        #region methods

        /// <summary>
        /// The exception type is left out when no trigger exception is set, which is a legal state
        /// for this object.
        /// </summary>
        public override string ToString()
        {
            return m_ScheduledDateTime + " " + m_PatternId + " "+(m_TriggerException != null ? m_TriggerException.ExceptionType.ToString() : string.Empty);
        }

        /// <summary>
        /// this method was written because modifier an exception didnot allaw the planner to be synchronized 
        /// </summary>
        /// <param name="triggerException"></param>
        public void SetTaskInstanceException(TriggerExceptionBO triggerException)
        {
            if(triggerException != null)
            {
                switch (triggerException.ExceptionType)
                {
                    case TriggerExceptionType.Cancel:                        
                        break;
                    case TriggerExceptionType.Move:
                        m_ScheduledDateTime = triggerException.UserDateTime;
                        break;
                    case TriggerExceptionType.Postpone:
                        m_ScheduledDateTime = triggerException.UserDateTime;
                        break;
                    default:
                        m_ScheduledDateTime = triggerException.ExceptionDateTime;
                        break;
                }
            }
            else
            {
                // Passing null removes an existing exception: the date is restored from the
                // previous exception's ExceptionDateTime before the exception is cleared.
                if (m_TriggerException != null)
                {
                    m_ScheduledDateTime = m_TriggerException.ExceptionDateTime;
                }
            }

            // Stored last, so the null branch above can still read the exception being removed.
            m_TriggerException = triggerException;
        }
        #endregion
        /// <summary>
        /// Orders instances by scheduled time. A null argument or another type returns 0, so it
        /// compares as equal and does not throw.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null && obj is ScheduledTaskInstanceBO)
            {
                return m_ScheduledDateTime.CompareTo(((ScheduledTaskInstanceBO)obj).m_ScheduledDateTime);
            }

            return 0;
        }
    }
}
