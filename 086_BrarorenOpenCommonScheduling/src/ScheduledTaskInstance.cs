/*
 * Holds one computed occurrence of a trigger: the pattern id, its scheduled time and an optional
 * exception that can move that time. The full constructor stores the exception and then runs
 * SetTaskInstanceException on it, so Postpone and Advanced shift the time to the user's date while
 * Cancel keeps it. CompareTo orders instances by time, which is what List.Sort uses when
 * SchedulingComputation merges results.
 */
using System;

namespace Braroren.Open.Common.Scheduling
{
    /// <summary>
    /// Class used to store the calculus result of the candidates end and start dates of ScheduledTrigger
    /// </summary>
    public class ScheduledTaskInstance : IComparable
    {
        private Guid m_PatternId = Guid.Empty;
        private DateTime m_ScheduledDateTime = DateTime.MinValue;
        private TriggerException m_TriggerException;

        public Guid PatternId
        {
            get { return m_PatternId; }
            set { m_PatternId = value; }
        }

        public DateTime ScheduledDateTime
        {
            get { return m_ScheduledDateTime; }
            set { m_ScheduledDateTime = value; }
        }

        /// <summary>
        /// Assigning here stores the exception without moving ScheduledDateTime, whereas
        /// SetTaskInstanceException does both.
        /// </summary>
        public TriggerException TriggerException
        {
            get { return m_TriggerException; }
            set
            {
                m_TriggerException = value;
            }
        }

        public ScheduledTaskInstance()
        {
        }

        public ScheduledTaskInstance(Guid patternId, DateTime scheduledDateTime, TriggerException triggerException)
        {
            m_PatternId = patternId;
            m_ScheduledDateTime = scheduledDateTime;
            m_TriggerException = triggerException;
            SetTaskInstanceException(m_TriggerException);
        }

        public override string ToString()
        {
            return m_ScheduledDateTime + " " + m_PatternId + " " + (m_TriggerException != null ? m_TriggerException.ExceptionType.ToString() : String.Empty);
        }

        /// <summary>
        /// A non-null exception sets the time by its type: UserDateTime for Postpone or Advanced,
        /// ExceptionDateTime for any other type except Cancel, and no change for Cancel. A null
        /// argument restores the time to the previously stored exception's ExceptionDateTime and
        /// then clears the stored exception.
        /// </summary>
        public void SetTaskInstanceException(TriggerException triggerException)
        {
            if (triggerException != null)
            {
                switch (triggerException.ExceptionType)
                {
                    case Braroren.Open.Common.Enumerations.TriggerExceptionType.Cancel:
                        break;
                    case Braroren.Open.Common.Enumerations.TriggerExceptionType.Postpone:
                        m_ScheduledDateTime = triggerException.UserDateTime;
                        break;
                    case Braroren.Open.Common.Enumerations.TriggerExceptionType.Advanced:
                        m_ScheduledDateTime = triggerException.UserDateTime;
                        break;
                    default:
                        m_ScheduledDateTime = triggerException.ExceptionDateTime;
                        break;
                }
            }
            else
            {
                if (m_TriggerException != null)
                {
                    m_ScheduledDateTime = m_TriggerException.ExceptionDateTime;
                }
            }
            m_TriggerException = triggerException;
        }

        /// <summary>
        /// Null or non-instance arguments compare as equal (0) rather than throwing.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null)
            {
                if (obj is ScheduledTaskInstance)
                {
                    return m_ScheduledDateTime.CompareTo(((ScheduledTaskInstance)obj).m_ScheduledDateTime);
                }
            }
            return 0;
        }
    }
}
