/*
 * Holds a planner trigger definition for data contract transfer: its Guid, begin and end dates,
 * recurrence mode, step, rank day, interval, execution count, activation flag, days of week, hour
 * and minute offsets, target and a list of trigger exceptions. One constructor takes typed values;
 * the other takes storage forms, with ticks as longs and days as a semicolon list, and converts
 * them. DaysString produces that same semicolon form from the day list, so the two round-trip.
 * Equality and hashing depend on Id alone.
 */
using System;
using System.Text;
using log4net;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;
using System.Collections.Generic;                                                                  

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// this classe hold information for the planner about the ScheduledTrigger
    /// </summary>
    [DataContract]
    public class ScheduledTriggerBO
    {
        #region attributes

        private Guid m_Id;
        private DateTime m_BeginDate;
        private DateTime m_EndDate;
        private int m_EphemerideMode;
        private RecursivityMode m_Recursivity;
        private TimeSpan m_Interval;
        private int m_NumberOfExecutions;
        private bool m_Activated;
        private DateTimeComponent m_DateTimeComponent;
        private List<DayOfWeek> m_DaysOfWeek;
        private int m_HourOffset;
        private int m_MinuteOffset;
        private int m_Target;
        private List<TriggerExceptionBO> m_TriggerExceptions;
        private RankDay m_RankDay;
        private int m_Step;

        /// <summary>
        /// Shared by all instances; only the day parsing writes to it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Common.BusinessLayer");
        #endregion

        #region properties

        /// <summary>
        /// Id of the trigger who calls the sequence
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [DataMember]
        public DateTime BeginDate
        {
            get { return m_BeginDate; }
            set { m_BeginDate = value; }
        }
        [DataMember]
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }
        [DataMember]
        public int EphemerideMode
        {
            get { return m_EphemerideMode; }
            set { m_EphemerideMode = value; }
        }
        [DataMember]
        public RecursivityMode Recursivity
        {
            get { return m_Recursivity; }
            set { m_Recursivity = value; }
        }
        [DataMember]
        public TimeSpan Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        [DataMember]
        public bool Activated
        {
            get { return m_Activated; }
            set { m_Activated = value; }
        }

        [DataMember]
        public int NumberOfExecutions
        {
            get { return m_NumberOfExecutions; }
            set { m_NumberOfExecutions = value; }
        }

        /// <summary>
        /// Exposes m_DateTimeComponent under the name DatePart, which is also the name used for
        /// serialization.
        /// </summary>
        [DataMember]
        public DateTimeComponent DatePart
        {
            get { return m_DateTimeComponent; }
            set { m_DateTimeComponent = value; }
        }

        [DataMember]
        public List<DayOfWeek> DaysOfWeek
        {
            get { return m_DaysOfWeek; }
            set { m_DaysOfWeek = value; }
        }

        [DataMember]
        public int HourOffset
        {
            get { return m_HourOffset; }
            set { m_HourOffset = value; }
        }

        [DataMember]
        public int MinuteOffset
        {
            get { return m_MinuteOffset; }
            set { m_MinuteOffset = value; }
        }

        [DataMember]
        public List<TriggerExceptionBO> TriggerExceptions
        {
            get { return m_TriggerExceptions; }
            set { m_TriggerExceptions = value; }
        }

        /// <summary>
        /// Builds the storage form of the day list: each day's integer value joined with ';'. For
        /// example, Monday and Friday give "1;5", and a null or empty list gives an empty string.
        /// It is not a DataMember, so it is recomputed on every read and not serialized.
        /// </summary>
        public String DaysString
        {
            get
            {
                StringBuilder daysString = new StringBuilder();
                if (m_DaysOfWeek != null)
                {
                    for (int i = 0; i < m_DaysOfWeek.Count; i++)
                    {
                        // The separator goes before every entry except the first, so no trailing
                        // ';' is produced.
                        if (i != 0)
                        {
                            daysString.Append(";");
                        }

                        daysString.Append((int)m_DaysOfWeek[i]);
                    }
                }

                return daysString.ToString();
            }
        }

        [DataMember]
        public int Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        [DataMember]
        public RankDay RankDay
        {
            get { return m_RankDay; }
            set { m_RankDay = value; }
        }

        [DataMember]
        public int Step
        {
            get { return m_Step; }
            set { m_Step = value; }
        }

        #endregion
        #region Constructors

        public ScheduledTriggerBO()
        {
        }

        /// <summary>
        /// Storage-form constructor: beginDate, endDate and interval are tick counts, so 0 gives
        /// DateTime.MinValue and a zero TimeSpan. A tick count outside the DateTime range makes the
        /// constructor throw ArgumentOutOfRangeException. daysOfWeek is parsed by
        /// FromStringToDaysList.
        /// </summary>
        public ScheduledTriggerBO(Guid id, 
            long beginDate, 
            long endDate, 
            int ephemeride, 
            RecursivityMode recursivity,
            int step,
            RankDay rankDay,
            long interval, 
            int numberOfExecutions,
            bool activated,
            DateTimeComponent dateTimeComponent,
            String daysOfWeek,
            int hourOffset,
            int minuteOffset,
            int target,
            List<TriggerExceptionBO> triggerExceptions)
        {
            m_Id = id;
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
            // The list is never null after this line, even for a null or empty string, unlike the
            // typed constructor, which keeps whatever list it is given.
            m_DaysOfWeek = FromStringToDaysList(daysOfWeek);
            m_HourOffset = hourOffset;
            m_MinuteOffset = minuteOffset;
            m_Target = target;
            m_TriggerExceptions = triggerExceptions;
        }

        /// <summary>
        /// Typed constructor: every argument is stored as given, null lists included; DaysString
        /// copes with a null day list.
        /// </summary>
        public ScheduledTriggerBO(Guid id,
            DateTime beginDate,
            DateTime endDate,
            int ephemeride,
            RecursivityMode recursivity,
            int step,
            RankDay rankDay,
            TimeSpan interval,
            int numberOfExecutions,
            bool activated,
            DateTimeComponent dateTimeComponent,
            List<DayOfWeek> daysOfWeek,
            int hourOffset,
            int minuteOffset,
            int target,
            List<TriggerExceptionBO> triggerExceptions)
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

        #endregion

        #region methods

        /// <summary>
        /// Parses a ';'-separated list of day numbers, and null or empty input yields an empty
        /// list. Each piece is parsed with invariant culture; a piece that fails, such as an empty
        /// piece or text, is logged and skipped, so "1;x;3" gives Monday and Wednesday. Numbers
        /// that parse are cast without a range check, so "9" is kept as an undefined DayOfWeek
        /// value. Order and duplicates are kept.
        /// </summary>
        private List<DayOfWeek> FromStringToDaysList(String daysOfWeek)
        {
            List<DayOfWeek> days = new List<DayOfWeek>();
            if (!String.IsNullOrEmpty(daysOfWeek))
            {
                String[] dayArray = daysOfWeek.Split(';');
                int result;
                foreach (string stringDay in dayArray)
                {
                    try
                    {
                        result = int.Parse(stringDay, System.Globalization.NumberFormatInfo.InvariantInfo);
                        days.Add((DayOfWeek)result);
                    }
                    catch
                    {
                        logger.Error("Failed to convert the day value into int FromStringToDaysList");
                    }
                }
            }
            return days;

        }

        #endregion
        /// <summary>
        /// Two triggers are equal when their Ids match, whatever the other fields hold; null or an
        /// object of another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScheduledTriggerBO)
            {
                return (obj as ScheduledTriggerBO).Id.Equals(Id);
            }

            return false;
        }

        /// <summary>
        /// Uses the hash of the Id, so two equal triggers hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            // Kept in step with Equals, so equal triggers land in the same bucket of a dictionary
            // or hash set.
            return Id.GetHashCode();
        }
    }
}
