/*
 * Records one change to a single trigger occurrence: the trigger it belongs to, the occurrence's
 * original time, an optional user-chosen time and the kind of change. The tick constructors
 * convert to DateTime and chain into the DateTime ones. The constructors without a user time leave
 * it at DateTime.MinValue. ScheduledTaskInstance reads the user time for Postpone and Advanced and
 * the original time for the other non-Cancel types. Equality and hashing use only the trigger id
 * and the original time.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.Scheduling
{
    public class TriggerException
    {
        private Int32 m_Id;

        private Guid m_TriggerId;

        /// <summary>
        /// The occurrence time this exception applies to; together with m_TriggerId it is the
        /// identity used by Equals and GetHashCode.
        /// </summary>
        private DateTime m_ExceptionDateTime;

        /// <summary>
        /// Replacement time used for Postpone and Advanced; it stays DateTime.MinValue unless a
        /// constructor taking it or the setter supplies one.
        /// </summary>
        private DateTime m_UserDateTime;

        private TriggerExceptionType m_TriggerExceptionType;

        #region public properties

        public Int32 Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public Guid TriggerId
        {
            get { return m_TriggerId; }
            set { m_TriggerId = value; }
        }

        public DateTime ExceptionDateTime
        {
            get { return m_ExceptionDateTime; }
            set { m_ExceptionDateTime = value; }
        }

        public DateTime UserDateTime
        {
            get { return m_UserDateTime; }
            set { m_UserDateTime = value; }
        }

        public TriggerExceptionType ExceptionType
        {
            get { return m_TriggerExceptionType; }
            set { m_TriggerExceptionType = value; }
        }

        #endregion

        #region constructor

        public TriggerException()
        { }

        /// <summary>
        /// Ticks outside the DateTime range throw ArgumentOutOfRangeException before the chained
        /// constructor runs.
        /// </summary>
        public TriggerException(Int32 id,
                                Guid triggerId,
                                Int64 exceptionDateTime,
                                TriggerExceptionType exceptionType)
            : this(id, triggerId, new DateTime(exceptionDateTime), exceptionType)
        {
        }

        public TriggerException(Int32 id,
                                Guid triggerId,
                                Int64 exceptionDateTime,
                                Int64 userDateTime,
                                TriggerExceptionType exceptionType)
            : this(id, triggerId, new DateTime(exceptionDateTime), new DateTime(userDateTime), exceptionType)
        {
        }


        public TriggerException(Int32 id,
                                Guid triggerId,
                                DateTime exceptionDateTime,
                                TriggerExceptionType exceptionType)
        {
            m_Id = id;
            m_TriggerId = triggerId;
            m_ExceptionDateTime = exceptionDateTime;
            m_TriggerExceptionType = exceptionType;
        }

        /// <summary>
        /// Chains to the four-argument constructor for the shared fields, then adds the user time.
        /// </summary>
        public TriggerException(Int32 id,
                               Guid triggerId,
                               DateTime exceptionDateTime,
                               DateTime userDateTime,
                               TriggerExceptionType exceptionType)
            :this(id, triggerId, exceptionDateTime, exceptionType)
        {
            m_UserDateTime = userDateTime;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Id, type and user time are ignored, so a Cancel and a Postpone of the same occurrence of
        /// the same trigger are equal; null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            TriggerException triggerException = obj as TriggerException;

            if (triggerException != null)
            {
                if (triggerException.m_TriggerId == this.TriggerId)
                {
                    return triggerException.ExceptionDateTime.Equals(ExceptionDateTime);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hash of trigger Id and original time, so hashed collections follow this Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return m_TriggerId.GetHashCode() ^ m_ExceptionDateTime.GetHashCode();
        }
        #endregion
    }
}
