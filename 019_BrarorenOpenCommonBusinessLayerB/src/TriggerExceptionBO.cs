/*
 * Records an exception raised for a trigger at a given moment, with an optional user time and a
 * type. Times can be passed as DateTime values or as tick counts; the long overloads turn tick
 * counts into DateTime before delegating to the matching DateTime constructor. Equality and
 * hashing use only the trigger ID and the exception time, so two records that differ only in Id,
 * user time or type count as the same.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class TriggerExceptionBO
    {
        #region Private Member
        private int m_Id;
        private Guid m_TriggerId;
        private DateTime m_ExceptionDateTime;
        private DateTime m_UserDateTime;
        private TriggerExceptionType m_TriggerExceptionType;
        #endregion

        #region Public Properties
        public int Id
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

        #region Constructor
        public TriggerExceptionBO()
        {
        }

        /// <summary>
        /// Each tick is 100 nanoseconds since midnight at the start of year 1, so 0 gives
        /// DateTime.MinValue. A negative count, or one above DateTime.MaxValue.Ticks, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TriggerExceptionBO(int id, Guid triggerId, long exceptionDateTime, TriggerExceptionType exceptionType)
            : this(id, triggerId, new DateTime(exceptionDateTime), exceptionType)
        {
        }

        public TriggerExceptionBO(int id, Guid triggerId, long exceptionDateTime, long userDateTime, TriggerExceptionType exceptionType)
            : this(id, triggerId, new DateTime(exceptionDateTime), new DateTime(userDateTime), exceptionType)
        {

        }

        /// <summary>
        /// UserDateTime is not set here and stays at default(DateTime), which equals
        /// DateTime.MinValue.
        /// </summary>
        public TriggerExceptionBO(int id, Guid triggerId, DateTime exceptionDateTime, TriggerExceptionType exceptionType)
        {
            this.m_Id = id;
            this.m_TriggerId = triggerId;
            this.m_ExceptionDateTime = exceptionDateTime;
            this.m_TriggerExceptionType = exceptionType;
        }
        /// <summary>
        /// Sets the user time after the four-argument constructor has filled the other fields.
        /// </summary>
        public TriggerExceptionBO(int id, Guid triggerId, DateTime exceptionDateTime, DateTime userDateTime, TriggerExceptionType exceptionType)
            : this(id, triggerId, exceptionDateTime, exceptionType)
        {
            this.m_UserDateTime = userDateTime;
        }
        #endregion

        #region Object Members

        /// <summary>
        /// Returns false for null or for an argument that is not a TriggerExceptionBO. The times
        /// compare by ticks, so DateTime.Kind does not affect the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            TriggerExceptionBO exception = obj as TriggerExceptionBO;
            if (exception != null)
            {
                if (exception.m_TriggerId == this.TriggerId)
                {
                    return exception.ExceptionDateTime.Equals(this.ExceptionDateTime);
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Built from the trigger and the exception time, the same fields that Equals compares,
        /// so equal objects have equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return m_TriggerId.GetHashCode() ^ m_ExceptionDateTime.GetHashCode();
        }

        #endregion

    }
}
