/*
 * Describes one recurring schedule: its active date range, recurrence mode with step and rank day,
 * interval, execution count, days of week, a sunrise or sunset anchor with hour and minute
 * offsets, and per-occurrence exceptions. Values arrive either as typed objects or, through the
 * other constructor, as ticks plus a semicolon-separated day string that FromStringToDaysList
 * parses; DaysString writes that string back out. Equality and hashing use only Id, so two
 * triggers with different settings but the same Id are interchangeable in collections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.Scheduling
{
    public class ScheduledTrigger
    {
        /// <summary>
        /// Unique trigger identifier
        /// </summary>
        private Guid m_Id;

        /// <summary>
        /// Trigger begin date
        /// </summary>
        private DateTime m_BeginDate;
        /// <summary>
        /// Trigger end date
        /// </summary>
        private DateTime m_EndDate;

        /// <summary>
        /// -1 == undefined, 0 == sunrise, 1 == sunset
        /// </summary>
        private Int32 m_EphemerideMode;

        /// <summary>
        /// Selects which wording GetFriendlyDescription builds; modes it does not handle get only
        /// the end-date clause.
        /// </summary>
        private RecursivityMode m_Recursivity;

        /// <summary>
        /// Built from the tick count as given; negative ticks give a negative interval.
        /// </summary>
        private TimeSpan m_Interval;

        private Int32 m_NumberOfExecutions;

        private Boolean m_Activated;

        private DateTimeComponent m_DateTimeComponent;

        /// <summary>
        /// Can be null when it comes from the typed constructor or the setter, while the string
        /// constructor always yields a list, possibly empty. GetFriendlyDescription reads
        /// DaysOfWeek[0] for ranked monthly and yearly triggers and loops over the list for weekly
        /// ones, so those cases need a non-null list.
        /// </summary>
        private List<DayOfWeek> m_DaysOfWeek;
        /// <summary>
        /// Signed offsets from the sunrise or sunset anchor. BuildStartTimeDescription shows them
        /// only when EphemerideMode is not -1, and it treats the pair as negative if either one is
        /// below zero.
        /// </summary>
        private Int32 m_HourOffset;
        private Int32 m_MinuteOffset;
        private Int32 m_Target;
        /// <summary>
        /// Stored by reference as passed, so later changes to the caller's list are seen here.
        /// </summary>
        private List<TriggerException> m_TriggerExceptions;
        /// <summary>
        /// The default value means descriptions use the day of month from BeginDate; any other
        /// value is paired with the first entry of DaysOfWeek.
        /// </summary>
        private RankDay m_RankDay;
        /// <summary>
        /// Repeat count for the recurrence; in descriptions a value of 1 reads as every day or
        /// every week, and other values read as every N.
        /// </summary>
        private Int32 m_Step;
        #region Public Properties
        /// <summary>
        /// The Unique Id
        /// </summary>
        public Guid Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// BeginDate
        /// </summary>
        public DateTime BeginDate
        {
            get { return m_BeginDate; }
            set { m_BeginDate = value; }
        }
        /// <summary>
        /// EndDate
        /// </summary>
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        public Int32 EphemerideMode
        {
            get { return m_EphemerideMode; }
            set { m_EphemerideMode = value; }
        }

        public RecursivityMode Recursivity
        {
            get { return m_Recursivity; }
            set { m_Recursivity = value; }
        }

        public TimeSpan Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        /// <summary>
        /// Return True or False
        /// </summary>
        public Boolean Activated
        {
            get { return m_Activated; }
            set { m_Activated = value; }
        }

        public Int32 NumberOfExecutions
        {
            get { return m_NumberOfExecutions; }
            set { m_NumberOfExecutions = value; }
        }

        public DateTimeComponent DatePart
        {
            get { return m_DateTimeComponent; }
            set { m_DateTimeComponent = value; }
        }

        public List<DayOfWeek> DaysOfWeek
        {
            get { return m_DaysOfWeek; }
            set { m_DaysOfWeek = value; }
        }

        public Int32 HourOffset
        {
            get { return m_HourOffset; }
            set { m_HourOffset = value; }
        }

        public Int32 MinuteOffset
        {
            get { return m_MinuteOffset; }
            set { m_MinuteOffset = value; }
        }

        public List<TriggerException> TriggerExceptions
        {
            get { return m_TriggerExceptions; }
            set { m_TriggerExceptions = value; }
        }

        /// <summary>
        /// Writes the days as their DayOfWeek numbers joined by semicolons, e.g. Monday and Friday
        /// give "1;5". A null or empty list gives an empty string. This is the format
        /// FromStringToDaysList reads.
        /// </summary>
        public String DaysString
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                if (m_DaysOfWeek != null)
                {
                    for (int i = 0; i < m_DaysOfWeek.Count; i++)
                    {
                        if (i != 0)
                        {
                            stringBuilder.Append(";");
                        }
                        stringBuilder.Append((Int32)m_DaysOfWeek[i]);
                    }
                }
                return stringBuilder.ToString();
            }
        }

        public Int32 Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        public RankDay RankDay
        {
            get { return m_RankDay; }
            set { m_RankDay = value; }
        }

        public Int32 Step
        {
            get { return m_Step; }
            set { m_Step = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its default, so EphemerideMode is 0 rather than -1, and DaysOfWeek
        /// and TriggerExceptions are null until assigned.
        /// </summary>
        public ScheduledTrigger()
        {
        }

        /// <summary>
        /// Constructor taking dates and interval as ticks and days of week as a string
        /// </summary>
        public ScheduledTrigger(Guid id,
                      Int64 beginDate,
                      Int64 endDate,
                      Int32 ephemeride,
                      RecursivityMode recursivity,
                      Int32 step,
                      RankDay rankDay,
                      Int64 interval,
                      Int32 numberOfExecutions,
                      Boolean activated,
                      DateTimeComponent dateTimeComponent,
                      String daysOfWeek,
                      Int32 hourOffset,
                      Int32 minuteOffset,
                      Int32 target,
                      List<TriggerException> triggerExceptions)
            : this()
        {
            m_Id = id;
            // Ticks become DateTime values of unspecified kind; ticks outside the DateTime range
            // make the constructor throw ArgumentOutOfRangeException.
            m_BeginDate = new DateTime(beginDate);
            m_EndDate = new DateTime(endDate);
            m_EphemerideMode = ephemeride;
            m_Recursivity = recursivity;
            m_Step = step;
            m_RankDay = rankDay;
            m_Interval = new TimeSpan(interval);
            m_NumberOfExecutions = numberOfExecutions;
            m_Activated = activated;
            m_DateTimeComponent = dateTimeComponent;
            m_DaysOfWeek = FromStringToDaysList(daysOfWeek);
            m_HourOffset = hourOffset;
            m_MinuteOffset = minuteOffset;
            m_Target = target;
            m_TriggerExceptions = triggerExceptions;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ScheduledTrigger(Guid id,
                      DateTime beginDate,
                      DateTime endDate,
                      Int32 ephemeride,
                      RecursivityMode recursivity,
                      Int32 step,
                      RankDay rankDay,
                      TimeSpan interval,
                      Int32 numberOfExecutions,
                      Boolean activated,
                      DateTimeComponent dateTimeComponent,
                      List<DayOfWeek> daysOfWeek,
                      Int32 hourOffset,
                      Int32 minuteOffset,
                      Int32 target,
                      List<TriggerException> triggerExceptions)
            : this()
        {
            m_Id = id;
            m_BeginDate = beginDate;
            m_EndDate = endDate;
            m_EphemerideMode = ephemeride;
            m_Recursivity = recursivity;
            m_Step = step;
            m_RankDay = rankDay;
            m_Interval = interval;
            m_NumberOfExecutions = numberOfExecutions;
            m_Activated = activated;
            m_DateTimeComponent = dateTimeComponent;
            m_DaysOfWeek = daysOfWeek;
            m_HourOffset = hourOffset;
            m_MinuteOffset = minuteOffset;
            m_Target = target;
            m_TriggerExceptions = triggerExceptions;
        }

        /// <summary>
        /// Splits on semicolons and parses each piece with invariant number rules, skipping pieces
        /// that fail to parse, so "1;x;;5" yields Monday and Friday. The cast does not check the
        /// range, so "9" is kept as an undefined DayOfWeek value. Null or empty input returns an
        /// empty list.
        /// </summary>
        private List<DayOfWeek> FromStringToDaysList(String daysOfWeek)
        {
            List<DayOfWeek> daysList = new List<DayOfWeek>();
            if (!String.IsNullOrEmpty(daysOfWeek))
            {
                String[] stringDays = daysOfWeek.Split(new Char[] { ';' });
                foreach (String stringDay in stringDays)
                {
                    try
                    {
                        Int32 day = Int32.Parse(stringDay, System.Globalization.NumberFormatInfo.InvariantInfo);
                        daysList.Add((DayOfWeek)day);
                    }
                    catch
                    { }
                }
            }
            return daysList;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Compares Id only; null or any other type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScheduledTrigger)
            {
                return (obj as ScheduledTrigger).Id.Equals(this.Id);
            }
            return false;
        }

        /// <summary>
        /// Hashes the Id, so two triggers that Equals matches hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return m_Id.GetHashCode();
        }

        #endregion


    }
}
