/*
 * Keeps one shared comparer for each DateTimeComponent and hands it out by key. The static
 * constructor fills the dictionary once, before first use, and GetComparer only reads it after
 * that. Every caller asking for the same component therefore receives the same instance.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    public static class DateTimeComparers
    {
        #region Private Attributes
        /// <summary>
        /// Filled only in the static constructor, with eleven keys, each mapped to its own comparer
        /// instance.
        /// </summary>
        private static Dictionary<DateTimeComponent, IDateTimeComparer> m_DateTimeComparers = null;
        #endregion

        #region Constructor
        static DateTimeComparers()
        {
            m_DateTimeComparers = new Dictionary<DateTimeComponent, IDateTimeComparer>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so registering a
            // component twice makes the static constructor, and with it the whole class, fail.
            m_DateTimeComparers.Add(DateTimeComponent.Date, new DateDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.DayOfWeek, new DayOfWeekDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.DayOfYear, new DayOfYearDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Default, new DateTimeDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Hour, new HourDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Minute, new MinuteDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Time, new TimeDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Month, new MonthDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Year, new YearDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.DayOfMonth, new DayOfMonthDateTimeComparer());
            m_DateTimeComparers.Add(DateTimeComponent.Second, new SecondDateTimeComparer());
        }

        #endregion

        public static IDateTimeComparer GetComparer(DateTimeComponent dateTimeComponent)
        {
            IDateTimeComparer _DateTimeComparer = null;

            // For a component with no entry, TryGetValue sets the out value to null, so the caller
            // gets null rather than an exception.
            m_DateTimeComparers.TryGetValue(dateTimeComponent, out _DateTimeComparer);
            return _DateTimeComparer;
        }
    }
}
