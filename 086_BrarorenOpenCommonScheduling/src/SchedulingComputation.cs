/*
 * Expands lists of triggers into task instances and renders a trigger as a token-based
 * description. One shared object is reached through Instance. Each query overload that takes
 * coordinates but no server time supplies DateTime.Now and delegates to the matching overload that
 * takes one. Those overloads build a ScheduledTaskComputation per trigger, gather what it returns,
 * then sort and trim as each one specifies. The two InstanceFilter overloads compute nothing.
 * GetFriendlyDescription picks phrases by recurrence mode and appends start and end clauses built
 * from the trigger's dates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.Scheduling
{
    public class SchedulingComputation : ISchedulingComputation
    {
        #region Singleton Declarations

        private static object m_syncRoot = new object();

        private static SchedulingComputation m_Instance;

        /// <summary>
        /// Lazily creates the single object. The outer null check skips the lock once the object
        /// exists, and the inner one stops two threads that both passed the first check from each
        /// creating one.
        /// </summary>
        public static SchedulingComputation Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_syncRoot) // si simultanéité : bloque l'objet
                    {
                        if (m_Instance == null)  // si simultanéité => l'objet est déjà bloqué
                        {
                            m_Instance = new SchedulingComputation();
                        }
                    }
                }
                return m_Instance;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        protected SchedulingComputation()
        {
        }

        #endregion

        #region Public methods

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime begin, Double longitude, Double latitude, List<TriggerExceptionType> triggerExceptionTypes)
        {
            // Uses the machine's local current time as the server time passed to each trigger
            // computation.
            return GetNextScheduledInstances(triggers, count, begin, DateTime.Now, longitude, latitude, triggerExceptionTypes);
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime begin, DateTime serverDateTime, Double longitude, Double latitude, List<TriggerExceptionType> triggerExceptionTypes)
        {
            List<ScheduledTaskInstance> instances = new List<ScheduledTaskInstance>();
            // Null or empty triggers, or a count of zero or less, yield an empty list.
            if (triggers != null && triggers.Count > 0 && count > 0)
            {
                // Each trigger's computation receives count, begin and the exception types, and
                // its results are appended to one merged list. The computation constructor takes
                // latitude before longitude, the reverse of this method's parameter order.
                triggers.ForEach(scheduledTrigger => instances.AddRange(new ScheduledTaskComputation(scheduledTrigger, latitude, longitude, serverDateTime).CalculateNextStartDateTime(count, begin, triggerExceptionTypes)));
            }
            if (instances.Count > 0)
            {
                // Instances dated DateTime.MaxValue are removed before trimming so they never take
                // one of the count slots.
                instances.RemoveAll(scheduledTaskInstanceBO => scheduledTaskInstanceBO.ScheduledDateTime == DateTime.MaxValue);
                // Sorts by ScheduledDateTime through ScheduledTaskInstance.CompareTo, then keeps
                // the earliest count. For example, two triggers returning three instances each
                // with count 3 give six, of which the three earliest stay. List.Sort is not
                // stable, so instances with equal times have no guaranteed order.
                instances.Sort();
                if (instances.Count > count)
                {
                    instances = instances.GetRange(0, count);
                }
            }
            return instances;
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, InstanceFilter instanceFilter)
        {

            // Returns null for any input, whereas the other overloads return an empty list when
            // nothing applies, so callers need a null check.
            return null;
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, DateTime start, DateTime end, Double longitude, Double latitude)
        {
            return GetNextScheduledInstances(triggers, start, end, DateTime.Now, longitude, latitude);
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, DateTime start, DateTime end, DateTime serverDateTime, Double longitude, Double latitude)
        {
            List<ScheduledTaskInstance> taskInstances = new List<ScheduledTaskInstance>();
            // Requires end strictly after start, end not equal to DateTime.MaxValue and start not
            // equal to DateTime.MinValue. Otherwise the result is empty, as it is when start
            // equals end.
            if (triggers != null && triggers.Count > 0 && end > start && end != DateTime.MaxValue && start != DateTime.MinValue)
            {
                // No count limit applies here; the range passed to each computation bounds the
                // results.
                triggers.ForEach(scheduledTrigger => taskInstances.AddRange(new ScheduledTaskComputation(scheduledTrigger, latitude, longitude, serverDateTime).CalculateNextStartDateTime(start, end)));
            }
            if (taskInstances.Count > 0)
            {
                // Same cleanup as in the count overload but without trimming, so every returned
                // instance of every trigger is kept.
                taskInstances.RemoveAll(scheduledTaskInstanceBO => scheduledTaskInstanceBO.ScheduledDateTime == DateTime.MaxValue);
                taskInstances.Sort();
            }
            return taskInstances;
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, DateTime start, DateTime end, InstanceFilter instanceFilter)
        {
            // Also returns null for any input.
            return null;
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime start, Double longitude, Double latitude)
        {
            // Same local-time default as the other convenience overloads.
            return GetNextScheduledInstances(triggers, count, start, DateTime.Now, longitude, latitude);
        }

        public List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime start, DateTime serverDateTime, Double longitude, Double latitude)
        {
            List<ScheduledTaskInstance> taskInstances = new List<ScheduledTaskInstance>();
            // Guards only against null or empty triggers and a start equal to DateTime.MinValue;
            // count is not checked here.
            if (triggers != null && triggers.Count > 0 && start != DateTime.MinValue)
            {
                triggers.ForEach(scheduledTrigger => taskInstances.AddRange(
                    new ScheduledTaskComputation(scheduledTrigger, latitude, longitude, serverDateTime).CalculateNextStartDateTime(start, count)));
            }
            // Sorting and trimming happen only when the merged results exceed count, so a list at
            // or under count stays in per-trigger order, and instances dated DateTime.MaxValue are
            // not removed. A count of 0 trims to an empty list, and a negative count makes
            // GetRange throw ArgumentOutOfRangeException.
            if (taskInstances.Count > count)
            {
                taskInstances.Sort();
                taskInstances = taskInstances.GetRange(0, count);
            }
            return taskInstances;
        }

        #endregion

        #region Description

        /// <summary>
        /// Builds a string of $-wrapped tokens mixed with literal numbers and dates; a null trigger
        /// gives an empty string. Modes other than the five handled add no recurrence text, only
        /// the end clause.
        /// </summary>
        public static string GetFriendlyDescription(ScheduledTrigger scheduledTrigger)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (scheduledTrigger != null)
            {
                switch (scheduledTrigger.Recursivity)
                {
                    case RecursivityMode.Daily:
                        stringBuilder.Append("$PeriodicityDaily$, ");
                        stringBuilder.Append(BuildStartTimeDescription(scheduledTrigger));
                        stringBuilder.Append(", ");
                        // Step 1 gives the every-day token; any other value, e.g. 3, gives the
                        // small every-N token followed by 3 and the days token.
                        if (scheduledTrigger.Step != 1)
                        { stringBuilder.Append(" $PeriodicityAllTheSmall$ "); stringBuilder.Append(scheduledTrigger.Step); stringBuilder.Append(" $PeriodicityDays$ "); }
                        else
                        { stringBuilder.Append("$DescriptionAllDays$ "); }
                        break;
                    case RecursivityMode.EveryMonth:
                        stringBuilder.Append("$PeriodicityMonthly$, ");
                        stringBuilder.Append(BuildStartTimeDescription(scheduledTrigger));
                        stringBuilder.Append(", $DescriptionThe$ ");
                        // A default RankDay prints BeginDate's day of month, e.g. 15. Otherwise
                        // the rank and DaysOfWeek[0] are printed as tokens, which needs at least
                        // one day in the list.
                        if (scheduledTrigger.RankDay == default(RankDay))
                        { stringBuilder.Append(scheduledTrigger.BeginDate.Day); }
                        else
                        { stringBuilder.Append("$"); stringBuilder.Append(scheduledTrigger.RankDay.ToString()); stringBuilder.Append("$ "); stringBuilder.Append("$"); stringBuilder.Append(scheduledTrigger.DaysOfWeek[0].ToString()); stringBuilder.Append("$"); }
                        stringBuilder.Append(" $DescriptionOfEvery$ ");
                        stringBuilder.Append(scheduledTrigger.Step); stringBuilder.Append(" $DescriptionMonths$ ");
                        break;
                    case RecursivityMode.EveryWeek:
                        stringBuilder.Append("$PeriodicityWeekly$");
                        stringBuilder.Append(", ");
                        stringBuilder.Append(BuildStartTimeDescription(scheduledTrigger));
                        stringBuilder.Append(", ");
                        if (scheduledTrigger.Step != 1)
                        {
                            stringBuilder.Append("$DescriptionAllThF$ "); stringBuilder.Append(scheduledTrigger.Step); stringBuilder.Append(" $PeriodicityWeeks$ ");
                        }
                        else
                        {
                            stringBuilder.Append("$DescriptionAllWeeks$ ");
                        }
                        stringBuilder.Append("$DescriptionOn$ ");
                        // Every listed day becomes a $Day$ token joined by commas, e.g. Monday and
                        // Friday give "$Monday$, $Friday$"; DaysOfWeek must not be null.
                        for (int i = 0; i < scheduledTrigger.DaysOfWeek.Count; i++)
                        {
                            stringBuilder.Append("$");
                            stringBuilder.Append(scheduledTrigger.DaysOfWeek[i].ToString());
                            stringBuilder.Append("$");
                            if (i < scheduledTrigger.DaysOfWeek.Count - 1)
                            {
                                stringBuilder.Append(", ");
                            }
                        }
                        break;
                    case RecursivityMode.EveryYear:
                        stringBuilder.Append("$PeriodicityYearly$, ");
                        stringBuilder.Append(BuildStartTimeDescription(scheduledTrigger));
                        stringBuilder.Append(", ");
                        // Same ranked-or-day-of-month choice as the monthly case, with the month
                        // of BeginDate appended afterwards as a name token such as "$March$ ".
                        if (scheduledTrigger.RankDay == default(RankDay))
                        {
                            stringBuilder.Append("$DescriptionAllThe$ "); stringBuilder.Append(scheduledTrigger.BeginDate.Day); stringBuilder.Append(" ");
                        }
                        else
                        { stringBuilder.Append("$DescriptionThe$ "); stringBuilder.Append("$"); stringBuilder.Append(scheduledTrigger.RankDay.ToString()); stringBuilder.Append("$ "); stringBuilder.Append("$"); stringBuilder.Append(scheduledTrigger.DaysOfWeek[0].ToString()); stringBuilder.Append("$ "); stringBuilder.Append("$"); stringBuilder.Append("DescriptionOf"); stringBuilder.Append("$ "); }
                        stringBuilder.Append("$");
                        // Month is always 1 to 12, so exactly one branch appends a name.
                        if (scheduledTrigger.BeginDate.Month == 1) { stringBuilder.Append("January"); }
                        else if (scheduledTrigger.BeginDate.Month == 2) { stringBuilder.Append("February"); }
                        else if (scheduledTrigger.BeginDate.Month == 3) { stringBuilder.Append("March"); }
                        else if (scheduledTrigger.BeginDate.Month == 4) { stringBuilder.Append("April"); }
                        else if (scheduledTrigger.BeginDate.Month == 5) { stringBuilder.Append("May"); }
                        else if (scheduledTrigger.BeginDate.Month == 6) { stringBuilder.Append("June"); }
                        else if (scheduledTrigger.BeginDate.Month == 7) { stringBuilder.Append("July"); }
                        else if (scheduledTrigger.BeginDate.Month == 8) { stringBuilder.Append("August"); }
                        else if (scheduledTrigger.BeginDate.Month == 9) { stringBuilder.Append("September"); }
                        else if (scheduledTrigger.BeginDate.Month == 10) { stringBuilder.Append("October"); }
                        else if (scheduledTrigger.BeginDate.Month == 11) { stringBuilder.Append("November"); }
                        else if (scheduledTrigger.BeginDate.Month == 12) { stringBuilder.Append("December"); }
                        stringBuilder.Append("$ ");

                        break;
                    // A one-shot trigger is described by its start alone.
                    case RecursivityMode.OneDay:
                        stringBuilder.Append("$PeriodicityOneShot$, ");
                        stringBuilder.Append(BuildStartTimeDescription(scheduledTrigger));
                        break;
                    default:
                        break;
                }

                // Any end other than DateTime.MaxValue adds an until clause in the current
                // culture's short date form; an unset end of DateTime.MinValue also gets one.
                if (scheduledTrigger.EndDate != DateTime.MaxValue)
                {
                    stringBuilder.Append(", $DescriptionUntil$ ");
                    stringBuilder.Append(scheduledTrigger.EndDate.ToShortDateString());
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Describes the start as a short date, followed either by the short time of BeginDate when
        /// EphemerideMode is -1 or by a sunrise or sunset token plus any offset. A null trigger
        /// gives an empty string.
        /// </summary>
        private static String BuildStartTimeDescription(ScheduledTrigger scheduledTrigger)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (scheduledTrigger != null)
            {
                stringBuilder.Append("$DescriptionStartOn$ ");
                stringBuilder.Append(scheduledTrigger.BeginDate.ToShortDateString());
                stringBuilder.Append(" ");
                if (scheduledTrigger.EphemerideMode == -1)
                {
                    stringBuilder.Append("$DescriptionAt$ ");
                    stringBuilder.Append(scheduledTrigger.BeginDate.ToString("t"));
                }
                else
                {
                    // Modes other than 0 and 1 append no anchor token but can still append an
                    // offset.
                    switch (scheduledTrigger.EphemerideMode)
                    {
                        case (0):
                            stringBuilder.Append("$DescriptionAt2$ ");
                            stringBuilder.Append("$Sunrise$");
                            break;
                        case (1):
                            stringBuilder.Append("$DescriptionAt2$ ");
                            stringBuilder.Append("$Sunset$");
                            break;
                    }
                    if (scheduledTrigger.HourOffset != 0 || scheduledTrigger.MinuteOffset != 0)
                    {
                        stringBuilder.Append(" $DescriptionWithOffset$ ");

                        bool negative = false;
                        int hourOffset = scheduledTrigger.HourOffset;
                        int minuteOffset = scheduledTrigger.MinuteOffset;

                        // If either component is negative, both are negated and a leading "- " is
                        // written, e.g. -1 and -30 give "- 01:30".
                        if (hourOffset < 0 || minuteOffset < 0)
                        {
                            negative = true;
                            hourOffset = -hourOffset;
                            minuteOffset = -minuteOffset;
                        }

                        stringBuilder.Append(negative ? "- " : "");
                        // Values below 10 get a leading zero, e.g. 2 and 5 give "02:05"; larger
                        // values print as they are.
                        stringBuilder.Append(hourOffset < 10 ? "0" + hourOffset : hourOffset.ToString());
                        stringBuilder.Append(":");
                        stringBuilder.Append(minuteOffset < 10 ? "0" + minuteOffset : minuteOffset.ToString());
                    }
                }
            }

            return stringBuilder.ToString();
        }
        
        #endregion
    }
}
