/*
 * Works out when a scheduled trigger fires next and keeps its upcoming runs in a list sorted by
 * time. The run times come from the trigger's recursivity mode, step, rank day, begin and end
 * dates and hour and minute offsets. They can also come from a sun or clock time (midnight, noon,
 * sunrise, sunset) at the task's latitude and longitude. Each stored run may carry a trigger
 * exception: none, Planned or Moved lets the run go ahead, and any other type cancels it through
 * IsTaskCancelled. The constructor computes the first run and fills the list up to five entries.
 * After a run, UpdateStartDateTime calls CleanTaskInstance to drop that run and then steps forward
 * from the earliest remaining entry. Most reads and writes of the list happen under a lock on its
 * SyncRoot.
 */
#region Usings
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

using log4net;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Framework.NetUtils.Ephemeride;

#endregion Usings

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
    /// <summary>
    /// Summary description for ScheduledTask
    /// </summary>
    public class ScheduledTask : AScheduledTask
    {
        #region Private Attributes

        /// <summary>
        /// Shared by every instance; used for the Info traces of computed dates and for the error
        /// logged when deleting an exception fails.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SchedulerEngine");

        /// <summary>
        /// Last Scheduled Task instance date of the TriggerExceptionBO to remove, after the Task excution
        /// </summary>
        private DateTime m_ExceptionToRemove = DateTime.MaxValue;

        /// <summary>
        /// Passed by the constructor to CalculateNextStartDateTime(int). After the first run is
        /// stored, the list holds one entry, so 5 - 1 = 4 more runs are computed, giving five in
        /// total unless a MaxValue date stops the loop early.
        /// </summary>
        private const int NUMBER_OF_INSTANCES = 5;

        /// <summary>
        /// Scheduled trigger BO associated with the scheduled task
        /// </summary>
        private ScheduledTriggerBO m_ScheduledTriggerBO;

        /// <summary>
        /// Next Scheduled Task instances
        /// </summary>
        private SortedList<DateTime, ScheduledTaskInstanceBO> m_NextScheduledInstances;

        /// <summary>
        /// Used with m_Latitude only when the trigger's EphemerideMode is not Hour, to look up the
        /// sun and clock times for a date.
        /// </summary>
        private double m_Longitude;
        private double m_Latitude;

        /// <summary>
        /// Compared with the trigger's NumberOfExecutions in CalculateNextStartDateTime(); once it
        /// is greater, the next start becomes DateTime.MaxValue.
        /// </summary>
        private int m_InstancesCounter;

        #endregion Private Attributes

        #region Ctor

        /// <summary>
        /// Latitude and longitude are stored before any date is computed, because the start
        /// calculations below read them.
        /// </summary>
        public ScheduledTask(ScheduledTriggerBO scheduledTrigger, double latitude, double longitude)
        {
            m_Id = scheduledTrigger.Id;
            m_ScheduledTriggerBO = scheduledTrigger;
            m_Latitude = latitude;
            m_Longitude = longitude;

            // When the factory returns null, the instance list is never created and no start date
            // is computed for this task.
            m_MessageToSend = SchedulingReponseMessageFactory.CreateResponseMessage(scheduledTrigger.Id, scheduledTrigger.Target);

            if (m_MessageToSend != null)
            {
                // m_RemoveTask is set only for OneDay triggers;
                // CalculateNextStartDateTime(DateTime) returns MaxValue for them, so they have no
                // later run.
                if (m_ScheduledTriggerBO.Recursivity == RecursivityMode.OneDay)
                {
                    m_RemoveTask = true;
                }
                // The list is keyed by run time, so Values[0] is always the earliest stored run.
                m_NextScheduledInstances = new SortedList<DateTime, ScheduledTaskInstanceBO>();
                // Order matters here. This call sets m_NextStartDateTime and stores it as the
                // first entry. The next call then extends the list from the latest stored date.
                CalculateNextStartDateTime();
                CalculateNextStartDateTime(NUMBER_OF_INSTANCES);

                // Add the next startDateTime to the message sent to server engines.
                ((ASchedulerMessage)m_MessageToSend).MessageDateTime = m_NextStartDateTime;
            }
        }

        #endregion Ctor

        #region Properties

        public ScheduledTriggerBO ScheduledTriggerBO
        {
            // The setter swaps the trigger without recomputing m_NextStartDateTime or the stored
            // runs.
            get { return m_ScheduledTriggerBO; }
            set { m_ScheduledTriggerBO = value; }
        }

        /// <summary>
        /// Return true if the Thread has to be aborted. Base on the m_RunTask property.
        /// Return true if the Scheduled Task aren't activated anymore.
        /// </summary>
        public override bool IsTaskCancelled
        {
            get
            {
                // A deactivated trigger cancels the run whatever the stored instances say.
                if (!m_ScheduledTriggerBO.Activated)
                {
                    return true;
                }

                //-- if the next instance is an exception that don't have to generate a SchedulingEvent message then the SchedulingRun messages will be canceled by returning true.
                ScheduledTaskInstanceBO scheduledTaskInstance = null;
                // The lookup uses the exact m_NextStartDateTime key, so a run stored under another
                // time, such as a Moved run's user time, is found only when m_NextStartDateTime
                // was set to that same time.
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    if (m_NextScheduledInstances.TryGetValue(m_NextStartDateTime, out scheduledTaskInstance))
                    {
                        // Only Planned and Moved exceptions let this run go ahead. No
                        // exception means it runs. Any other exception type cancels the run.
                        return scheduledTaskInstance.TriggerException == null ? false :
                            (scheduledTaskInstance.TriggerException.ExceptionType == TriggerExceptionType.Planned
                           || scheduledTaskInstance.TriggerException.ExceptionType == TriggerExceptionType.Moved) ? false : true;
                    }
                    // No stored instance for the next start means there is no exception against
                    // it, so the run is not cancelled.
                    return false;
                }
            }
        }

        public SortedList<DateTime, ScheduledTaskInstanceBO> NextScheduledInstances
        {
            // Returns the live list, not a copy; this class guards its changes with a lock on the
            // list's SyncRoot.
            get { return m_NextScheduledInstances; }
        }

        public double Longitude
        {
            // Setting this does not recompute stored runs; only later ephemeris lookups use the
            // new value.
            get { return m_Longitude; }
            set { m_Longitude = value; }
        }

        public double Latitude
        {
            get { return m_Latitude; }
            set { m_Latitude = value; }
        }

        #endregion Properties

        #region Methods

        #region Override

        /// <summary>
        /// Update the next occurence of SchedulingEvent message to send.
        /// </summary>
        public override void UpdateStartDateTime()
        {
            //-- this.SetActveState method has removed the scheduledtaskinstance. --> we take the firts item in the sorted list.
            if (m_NextScheduledInstances.Count > 0)
            {
                // The earliest entry is read before CleanTaskInstance removes the entry at
                // m_NextStartDateTime, so the step below is taken from the run that just went by.
                ScheduledTaskInstanceBO lastScheduledTaskInstance = m_NextScheduledInstances.Values[0];
                CleanTaskInstance();

                // A run with an exception is stepped from the exception's date rather than its
                // scheduled date.
                DateTime lastStartDateTime = lastScheduledTaskInstance.ScheduledDateTime;
                if (lastScheduledTaskInstance.TriggerException != null)
                {
                    lastStartDateTime = lastScheduledTaskInstance.TriggerException.ExceptionDateTime;
                }

                // Takes off the offsets that CalculateEphemerideDateTime adds outside Hour mode,
                // so the step starts from the unshifted date. For example, a sunset run of 19:42
                // with +1 h is stored as 20:42, goes back to 19:42, and the next day's sunset plus
                // 1 h is then looked up.
                lastStartDateTime = lastStartDateTime.AddHours(-m_ScheduledTriggerBO.HourOffset);
                lastStartDateTime = lastStartDateTime.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);

                // Returns DateTime.MaxValue for OneDay triggers and once the trigger's EndDate is
                // passed.
                DateTime nextStartDateTime = CalculateNextStartDateTime(lastStartDateTime);
                TriggerExceptionBO triggerExceptionBO = null;
                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                {
                    // An exception matches on either its user date or its exception date. MovedDelta
                    // and Moved redirect the run to UserDateTime; other types keep the
                    // computed time.
                    triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => tE.UserDateTime == nextStartDateTime || tE.ExceptionDateTime == nextStartDateTime);

                    // Only MovedDelta and Moved exceptions change the time; any other matching
                    // exception is kept on the instance and judged later by IsTaskCancelled.
                    if (triggerExceptionBO != null && (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta || triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved))
                    {
                        nextStartDateTime = triggerExceptionBO.UserDateTime;
                    }
                }
                // The new start is also added as an instance. When it already exists as a key,
                // AddScheduledInstance leaves the existing entry untouched, so the exception found
                // here is not attached.
                m_NextStartDateTime = nextStartDateTime;
                AddScheduledInstance(nextStartDateTime, triggerExceptionBO);
            }
            else
            {
                // With no stored runs there is nothing to step from, so the start is recomputed
                // from the trigger's begin date and the current time.
                this.CalculateNextStartDateTime();
            }
            ((ASchedulerMessage)m_MessageToSend).MessageDateTime = m_NextStartDateTime;
        }

        #endregion Override

        #region Instances

        /// <summary>
        /// A date already present is ignored, so the first instance stored for a time, with its
        /// exception, wins.
        /// </summary>
        private void AddScheduledInstance(DateTime dateToAdd, TriggerExceptionBO triggerExceptionBO)
        {
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                if (!m_NextScheduledInstances.ContainsKey(dateToAdd))
                {
                    m_NextScheduledInstances.Add(dateToAdd, new ScheduledTaskInstanceBO(m_Id, dateToAdd, triggerExceptionBO));
                }
            }
        }

        /// <summary>
        /// A date that is not present is ignored. CleanTaskInstance calls this while it already
        /// holds the same lock; Monitor locks are re-entrant, so this does not block.
        /// </summary>
        private void RemoveScheduledInstance(DateTime dateToRemove)
        {
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                if (m_NextScheduledInstances.ContainsKey(dateToRemove))
                {
                    m_NextScheduledInstances.Remove(dateToRemove);
                }
            }
        }

        /// <summary>
        /// Add or update an exception to the m_NextInstances list and the m_ScheduledTriggerBO.TriggerExceptions list
        /// </summary>
        public void AddScheduledException(TriggerExceptionBO exception)
        {
            // A null exception changes nothing.
            if (exception != null)
            {
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    ScheduledTaskInstanceBO taskInstanceBO = null;
                    // Only a stored run whose key equals the exception's ExceptionDateTime is
                    // updated; otherwise the exception is just recorded on the trigger below.
                    if (m_NextScheduledInstances.TryGetValue(exception.ExceptionDateTime, out taskInstanceBO))
                    {
                        // Checked before the entry is re-keyed, so m_NextStartDateTime can follow
                        // the entry to its new key.
                        bool isNextStartDateTime = (m_NextStartDateTime == taskInstanceBO.ScheduledDateTime);
                        // The entry is removed and added again because a SortedList key cannot
                        // change in place, and setting the exception may change ScheduledDateTime.
                        m_NextScheduledInstances.Remove(exception.ExceptionDateTime);

                        taskInstanceBO.SetTaskInstanceException(exception);
                        m_NextScheduledInstances.Add(taskInstanceBO.ScheduledDateTime, taskInstanceBO);

                        if (isNextStartDateTime)
                        {
                            m_NextStartDateTime = taskInstanceBO.ScheduledDateTime;
                        }
                    }

                    // The trigger's exception list is created lazily, the first time an exception
                    // is added.
                    if (m_ScheduledTriggerBO.TriggerExceptions == null)
                    {
                        m_ScheduledTriggerBO.TriggerExceptions = new List<TriggerExceptionBO>();
                    }
                    // Appended whether or not a stored run matched, and without a check for
                    // duplicates, so later Find calls return the first one added.
                    m_ScheduledTriggerBO.TriggerExceptions.Add(exception);
                }
            }
        }

        /// <summary>
        /// Remove an exception to the m_NextInstances list and the m_ScheduledTriggerBO.TriggerExceptions list
        /// </summary>
        public void RemoveScheduledException(TriggerExceptionBO exception)
        {
            if (exception != null)
            {
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    // Searches by value over a copy of the values, because the run may be keyed
                    // under a moved time rather than the exception date.
                    ScheduledTaskInstanceBO taskInstanceBO = (new List<ScheduledTaskInstanceBO>(m_NextScheduledInstances.Values))
                                                             .Find(taskInst => taskInst.TriggerException != null && taskInst.TriggerException.ExceptionDateTime == exception.ExceptionDateTime);
                    if (taskInstanceBO != null)
                    {
                        // A Moved run is kept under its user time, not its ScheduledDateTime, so
                        // the entry is found by value.
                        int index = m_NextScheduledInstances.IndexOfValue(taskInstanceBO);
                        // Checked before removal so that m_NextStartDateTime can follow the entry
                        // when it goes back to its plain scheduled time.
                        bool isNextStartDateTime = (m_NextStartDateTime == m_NextScheduledInstances.Keys[index]);
                        m_NextScheduledInstances.RemoveAt(index);

                        // Clearing the exception before re-adding lets the entry go back under its
                        // ScheduledDateTime as a normal run.
                        taskInstanceBO.SetTaskInstanceException(null);
                        m_NextScheduledInstances.Add(taskInstanceBO.ScheduledDateTime, taskInstanceBO);

                        if (isNextStartDateTime)
                        {
                            m_NextStartDateTime = taskInstanceBO.ScheduledDateTime;
                        }
                    }
                    if (m_ScheduledTriggerBO.TriggerExceptions != null)
                    {
                        // Removes every exception on the trigger with the same ExceptionDateTime,
                        // not only the instance passed in.
                        m_ScheduledTriggerBO.TriggerExceptions.RemoveAll(triggerExc => triggerExc.ExceptionDateTime == exception.ExceptionDateTime);
                    }
                }
            }
        }

        /// <summary>
        /// Compute the instances of dates when the scheduled task should send a message to SchedulingEngine
        /// </summary>
        public List<ScheduledTaskInstanceBO> CalculateNextStartDateTime(int numberOfDateTime)
        {
            // Zero or a negative count returns null and leaves the list untouched.
            if (numberOfDateTime > 0)
            {
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    // The list is extended only when it holds no more entries than requested;
                    // otherwise the current runs are returned unchanged.
                    if (m_NextScheduledInstances.Count <= numberOfDateTime)
                    {
                        DateTime startDT = DateTime.MinValue;

                        int numberToCompute;

                        // With an empty list, the run at m_NextStartDateTime is stored first,
                        // together with any exception on that exact date, and all requested runs
                        // are then computed after it.
                        if (m_NextScheduledInstances.Count == 0)
                        {
                            numberToCompute = numberOfDateTime;
                            startDT = m_NextStartDateTime;
                            //-- Compute the m_NextStartDateTime in case if an exception is overlapping the current start datetime.
                            TriggerExceptionBO triggerExceptionBO = null;
                            if (m_ScheduledTriggerBO.TriggerExceptions != null)
                            {
                                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => tE.ExceptionDateTime == startDT);
                            }
                            AddScheduledInstance(startDT, triggerExceptionBO);
                            if (triggerExceptionBO != null)
                            {
                                startDT = triggerExceptionBO.ExceptionDateTime;
                            }
                        }
                        else
                        {
                            // With a non-empty list, only the missing runs are computed. For
                            // example, 2 stored runs and a request for 5 gives 3.
                            numberToCompute = numberOfDateTime - m_NextScheduledInstances.Count;
                            var list = new List<ScheduledTaskInstanceBO>(m_NextScheduledInstances.Values);
                            list.ForEach(task =>
                            {
                                // Finds the latest date among stored runs so stepping continues
                                // after all of them. An exception date is taken when it is later;
                                // otherwise the scheduled date is tried.
                                if (task.TriggerException != null && startDT < task.TriggerException.ExceptionDateTime)
                                {
                                    startDT = task.TriggerException.ExceptionDateTime;
                                }
                                else if (startDT < task.ScheduledDateTime)
                                {
                                    startDT = task.ScheduledDateTime;
                                }
                            });
                        }

                        for (int i = 0; i < numberToCompute; i++)
                        {
                            // MaxValue means there is no further occurrence (OneDay, or past
                            // EndDate), so stepping stops early and fewer runs are stored.
                            if (startDT == DateTime.MaxValue)
                            {
                                break;
                            }
                            // The offsets are removed before each step for the same reason as in
                            // UpdateStartDateTime.
                            startDT = startDT.AddHours(-m_ScheduledTriggerBO.HourOffset);
                            startDT = startDT.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
                            startDT = CalculateNextStartDateTime(startDT);

                            TriggerExceptionBO triggerExceptionBO = null;
                            if (m_ScheduledTriggerBO.TriggerExceptions != null)
                            {
                                // Exceptions are matched on their ExceptionDateTime only, unlike
                                // UpdateStartDateTime, which also matches on UserDateTime.
                                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => tE.ExceptionDateTime == startDT);
                            }
                            // A Moved run is stored under its user time, where it will run.
                            AddScheduledInstance(triggerExceptionBO != null && triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved ? triggerExceptionBO.UserDateTime : startDT, triggerExceptionBO);
                            if (logger.IsInfoEnabled) logger.Info("ComputeNextStartDate = " + startDT + " i = " + i);
                        }
                    }
                    // Returns a new list of the same instance objects, taken while the lock is
                    // held.
                    return new List<ScheduledTaskInstanceBO>(m_NextScheduledInstances.Values);
                }
            }
            return null;
        }

        #endregion Instances

        #region Calculs

        /// <summary>
        /// compute the next occurency for a Scheduled Task.
        /// This is the entry point from the Scheduler Thread.
        /// </summary>
        public override void CalculateNextStartDateTime()
        {
            // Recomputes the first run from the trigger's begin date rather than from the stored
            // runs, jumping forward past now where needed.
            DateTime now = DateTime.Now;
            DateTime startDate = DateTime.MaxValue;
            DateTime startDateTime = DateTime.MaxValue;

            // Once the counter is past the allowed number of executions, no further run is
            // scheduled.
            if (m_InstancesCounter > m_ScheduledTriggerBO.NumberOfExecutions)
            {
                m_NextStartDateTime = DateTime.MaxValue;
                return;
            }

            // get trigger start date
            startDateTime = CalculateStartTime();

            // get trigger start date
            if (startDateTime != DateTime.MaxValue)
            {
                // if this trigger has not ended
                if (now < m_ScheduledTriggerBO.EndDate)
                {
                    // first start date
                    startDate = startDateTime;

                    // calculate next start date
                    switch (m_ScheduledTriggerBO.Recursivity)
                    {
                        // OneDay
                        case RecursivityMode.OneDay:
                            startDate = CalculateOneDay(startDate);
                            break;

                        // Daily
                        case RecursivityMode.Daily:
                            // start tick time until now
                            if (startDate < now)
                            {
                                // overlap days
                                int daysCount = new TimeSpan(now.Ticks - startDate.Ticks).Days / m_ScheduledTriggerBO.Step * m_ScheduledTriggerBO.Step;

                                startDate = startDate.AddDays(daysCount);
                            }

                            // After applying the sun or clock time, one more Step is added when
                            // the result is still in the past, such as when today's time has
                            // already gone by.
                            startDate = CalculateEphemerideDateTime(startDate);
                            if (startDate < now)
                            {
                                startDate = CalculateDaily(startDate);
                            }

                            break;

                        // EveryWeek
                        case RecursivityMode.EveryWeek:
                            // start tick time until now
                            if (startDate < now)
                            {
                                // overlap days modulo 7
                                int daysCount = new TimeSpan(now.Ticks - startDate.Ticks).Days / (m_ScheduledTriggerBO.Step * 7) * (m_ScheduledTriggerBO.Step * 7);

                                startDate = startDate.AddDays(daysCount);
                            }

                            startDate = CalculateEveryWeeks(startDate);
                            break;

                        // EveryMonth
                        case RecursivityMode.EveryMonth:
                            // The first pass only places the date within its current month; each
                            // later pass advances Step months, until the date is neither before
                            // now nor before BeginDate.
                            bool first = true;
                            do
                            {
                                if (!first)
                                    startDate = startDate.AddMonths(m_ScheduledTriggerBO.Step);
                                else
                                    first = false;
                                switch (m_ScheduledTriggerBO.RankDay)
                                {
                                    // Day X
                                    case RankDay.None:

                                        // Moves to BeginDate's day when the month is long enough;
                                        // otherwise the day is left as is. For example, with day
                                        // 31, Jan 31 becomes Feb 28 after a step and stays there;
                                        // Mar 28 then moves to Mar 31.
                                        if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                        {
                                            if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                            {
                                                startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                                            }
                                        }
                                        break;

                                    // First
                                    case RankDay.First:
                                        // Only the first weekday in DaysOfWeek is used for ranked
                                        // monthly and yearly runs.
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                        break;

                                    // Second
                                    case RankDay.Second:
                                        // Second, third and fourth occurrences are the first
                                        // matching weekday plus 7, 14 or 21 days.
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                                        break;

                                    // Third
                                    case RankDay.Third:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                                        break;

                                    // Fourth
                                    case RankDay.Fourth:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                                        break;

                                    // Last
                                    case RankDay.Last:
                                        int month = startDate.Month;
                                        // Adding 28 days to the first match gives a fifth
                                        // occurrence when one exists in the month.
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);

                                        if (startDate.Month != month)
                                        {
                                            // When the fifth occurrence spills into the next
                                            // month, the first match in that month minus 7 days is
                                            // the last match of the original month.
                                            startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                                        }
                                        break;
                                }
                            } while (startDate < DateTime.Now || startDate < m_ScheduledTriggerBO.BeginDate);
                            // The sun or clock time is applied only after the loop, so the past
                            // check inside the loop compares the time of day from the start date.
                            startDate = CalculateEphemerideDateTime(startDate);

                            break;

                        // EveryYear
                        case RecursivityMode.EveryYear:
                            // Same placement as monthly, but each later pass advances one year;
                            // Step is not used here.
                            first = true;
                            do
                            {
                                if (!first)
                                    startDate = startDate.AddYears(1);
                                else
                                    first = false;
                                switch (m_ScheduledTriggerBO.RankDay)
                                {
                                    // Day X
                                    case RankDay.None:

                                        if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                        {
                                            if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                            {
                                                startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                                            }
                                        }
                                        break;

                                    // First
                                    case RankDay.First:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                        break;

                                    // Second
                                    case RankDay.Second:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                                        break;

                                    // Third
                                    case RankDay.Third:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                                        break;

                                    // Fourth
                                    case RankDay.Fourth:
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                                        break;

                                    // Last
                                    case RankDay.Last:
                                        int month = startDate.Month;
                                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);

                                        if (startDate.Month != month)
                                        {
                                            startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                                        }
                                        break;
                                }
                            } while (startDate < now || startDate < m_ScheduledTriggerBO.BeginDate);
                            startDate = CalculateEphemerideDateTime(startDate);

                            break;

                        // Interval
                        case RecursivityMode.Interval:
                            // start tick time until now
                            if (startDate < now)
                            {
                                // overlap days
                                int daysCount = new TimeSpan(now.Ticks - startDate.Ticks).Days + 1;

                                startDate = startDate.AddDays(daysCount);
                            }
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    startDate = DateTime.MaxValue;
                }
            }

            // A start on or after EndDate becomes MaxValue, which means no further run.
            if (startDate < m_ScheduledTriggerBO.EndDate)
            {
                m_NextStartDateTime = startDate;
            }
            else
            {
                m_NextStartDateTime = DateTime.MaxValue;
            }

            //-- Compute the m_NextStartDateTime in case if an exception is overlapping the current start datetime.
            TriggerExceptionBO triggerExceptionBO = null;
            if (m_ScheduledTriggerBO.TriggerExceptions != null && m_ScheduledTriggerBO.TriggerExceptions.Count > 0)
            {
                // Looks for an exception on the exact computed start, so one whose
                // ExceptionDateTime differs by a second does not match.
                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(exception => exception.ExceptionDateTime == m_NextStartDateTime);
            }
            // A Moved exception moves the run to the user's chosen time, and the instance is
            // stored under that time, as UpdateStartDateTime does, so CleanTaskInstance finds it.
            if (triggerExceptionBO != null && triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved)
            {
                m_NextStartDateTime = triggerExceptionBO.UserDateTime;
            }

            // The run is stored even when it is MaxValue; GetNextActivatedStartDateTime skips such
            // entries.
            AddScheduledInstance(m_NextStartDateTime, triggerExceptionBO);

            if (logger.IsInfoEnabled) logger.Info("ComputeNextStartDate = " + m_NextStartDateTime);
        }

        #region Start Time

        /// <summary>
        /// In Hour mode the full begin date and time is the start. In other modes only the date is
        /// kept, at midnight, because CalculateEphemerideDateTime later supplies the time of day.
        /// </summary>
        private DateTime CalculateStartTime()
        {
            DateTime startTime = DateTime.MaxValue;

            if (m_ScheduledTriggerBO.EphemerideMode == (int)EphemerideMode.Hour)
            {
                startTime = m_ScheduledTriggerBO.BeginDate;
            }
            else
            {
                DateTime now = (m_ScheduledTriggerBO.BeginDate);

                startTime = new DateTime(now.Year, (m_ScheduledTriggerBO.BeginDate).Month, (m_ScheduledTriggerBO.BeginDate).Day, 0, 0, 0);
            }

            return startTime;
        }

        #endregion Start Time

        #region Calcul one day

        /// <summary>
        /// A one-off run only needs its sun or clock time applied to the begin date.
        /// </summary>
        private DateTime CalculateOneDay(DateTime startDate)
        {
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        }

        #endregion Calcul one day

        #region Calcul every day

        /// <summary>
        /// Moves Step days ahead; in Hour mode the time of day is kept, otherwise it is replaced by
        /// the looked-up time plus offsets.
        /// </summary>
        private DateTime CalculateDaily(DateTime startDate)
        {
            startDate = startDate.AddDays(m_ScheduledTriggerBO.Step);
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        }

        #endregion Calcul every day

        #region Calcul every weeks

        private DateTime CalculateEveryWeeks(DateTime startDate)
        {
            DateTime now = DateTime.Now;

            // Outside Hour mode the offsets are taken off, because CalculateEphemerideDateTime
            // adds them back at the end.
            if (m_ScheduledTriggerBO.EphemerideMode != (int)EphemerideMode.Hour)
            {
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
            }

            // Walks one day at a time until it reaches a listed weekday that is not in the past.
            // From a Sunday it jumps 7 * (Step - 1) + 1 days, so with Step 2 it goes from Sunday
            // to the Monday eight days later, skipping a whole week.
            while (!m_ScheduledTriggerBO.DaysOfWeek.Contains(startDate.DayOfWeek) || startDate < now)
            {
                if (startDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    startDate = startDate.AddDays(7 * (m_ScheduledTriggerBO.Step - 1) + 1);
                }
                else
                {
                    startDate = startDate.AddDays(1);
                }
            }
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        }

        #endregion Calcul every weeks

        #region Tools day of week calculs

        private DateTime GetFirstDayOfMonth(DateTime dateTime, DayOfWeek dayOfWeek)
        {
            // Starts from day 1 of the same month, keeping hour and minute but dropping seconds,
            // and walks forward to the requested weekday; at most six steps.
            DateTime firstDay = new DateTime(dateTime.Year, dateTime.Month, 1, dateTime.Hour, dateTime.Minute, 0);

            while (firstDay.DayOfWeek != dayOfWeek)
            {
                firstDay = firstDay.AddDays(1);
            }

            return firstDay;
        }

        #endregion Tools day of week calculs

        #region Calcul every Month

        /// <summary>
        /// Gives the run Step months after a given run, with the same day-of-month and
        /// ranked-weekday rules as the monthly branch of CalculateNextStartDateTime().
        /// </summary>
        private DateTime CalculateEveryMonth(DateTime startDate)
        {
            if (m_ScheduledTriggerBO.EphemerideMode != (int)EphemerideMode.Hour)
            {
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
            }
            startDate = startDate.AddMonths(m_ScheduledTriggerBO.Step);

            switch (m_ScheduledTriggerBO.RankDay)
            {
                // Day X
                case RankDay.None:

                    if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                    {
                        if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                        {
                            startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                        }
                    }
                    break;

                // First
                case RankDay.First:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                    break;

                // Second
                case RankDay.Second:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                    break;

                // Third
                case RankDay.Third:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                    break;

                // Fourth
                case RankDay.Fourth:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                    break;

                // Last
                case RankDay.Last:
                    int month = startDate.Month;
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);

                    if (startDate.Month != month)
                    {
                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                    }
                    break;
            }

            startDate = CalculateEphemerideDateTime(startDate);

            return startDate;
        }

        #endregion Calcul every Month

        #region Calcul every year

        /// <summary>
        /// Gives the run one year after a given run, with the same rules; like the yearly loop, it
        /// does not use Step.
        /// </summary>
        private DateTime CalculateEveryYear(DateTime startDate)
        {
            if (m_ScheduledTriggerBO.EphemerideMode != (int)EphemerideMode.Hour)
            {
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
            }
            startDate = startDate.AddYears(1);

            switch (m_ScheduledTriggerBO.RankDay)
            {
                // Day X
                case RankDay.None:

                    if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                    {
                        if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                        {
                            startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                        }
                    }
                    break;

                // First
                case RankDay.First:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                    break;

                // Second
                case RankDay.Second:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                    break;

                // Third
                case RankDay.Third:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                    break;

                // Fourth
                case RankDay.Fourth:
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                    break;

                // Last
                case RankDay.Last:
                    int month = startDate.Month;
                    startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);

                    if (startDate.Month != month)
                    {
                        startDate = GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                    }
                    break;
            }

            startDate = CalculateEphemerideDateTime(startDate);

            return startDate;
        }

        #endregion Calcul every year
        /// <summary>
        /// Compute the next occurency for a Scheduled Task.
        /// </summary>
        /// <param name="startDateTime">the date time used to start the computation.</param>
        /// <returns>The next date occurecy for a scheduled trigger</returns>
        public DateTime CalculateNextStartDateTime(DateTime startDateTime)
        {
            // Gives the run after startDateTime by delegating to the mode's step method. If one
            // throws, the exception is swallowed, and dt keeps what it held: MaxValue, or
            // startDateTime when that was assigned first.
            DateTime dt = DateTime.MaxValue;
            try
            {
                switch (m_ScheduledTriggerBO.Recursivity)
                {
                    // OneDay
                    case RecursivityMode.OneDay:
                        dt = DateTime.MaxValue;
                        break;

                    // Daily
                    case RecursivityMode.Daily:
                        dt = startDateTime;
                        dt = CalculateDaily(dt);
                        break;

                    // EveryWeek
                    case RecursivityMode.EveryWeek:

                        // Moves at least one day past the given run so CalculateEveryWeeks, which
                        // accepts the current day, cannot return the same date. From a Sunday it
                        // skips the intervening weeks.
                        if (startDateTime.DayOfWeek == DayOfWeek.Sunday)
                        {
                            dt = startDateTime.AddDays(7 * (m_ScheduledTriggerBO.Step - 1) + 1);
                        }
                        else
                        {
                            dt = startDateTime.AddDays(1);
                        }
                        dt = CalculateEveryWeeks(dt);
                        break;

                    // EveryMonth
                    case RecursivityMode.EveryMonth:
                        dt = startDateTime;
                        dt = CalculateEveryMonth(dt);
                        break;

                    // EveryYear
                    case RecursivityMode.EveryYear:
                        dt = startDateTime;
                        dt = CalculateEveryYear(dt);
                        break;

                    // Interval
                    case RecursivityMode.Interval:
                        // Interval mode adds the trigger's TimeSpan directly, with no ephemeris or
                        // offsets.
                        dt = startDateTime + m_ScheduledTriggerBO.Interval;
                        break;
                }
            }
            catch (Exception)
            {
                // "TriggerBO::CalculateNextStartDateTime"
            }

            // test date validitay
            if (dt > m_ScheduledTriggerBO.EndDate)
            {
                // Anything past EndDate becomes MaxValue, which callers treat as the end of the
                // schedule.
                dt = DateTime.MaxValue;
            }

            // first trigger period
            return dt;
        }

        public DateTime CalculateEphemerideDateTime(DateTime dateTime)
        {
            // Hour mode returns the input unchanged, offsets included; every other mode replaces
            // the time from the date alone.
            if (m_ScheduledTriggerBO.EphemerideMode != (int)EphemerideMode.Hour)
            {
                //-- Use referentials (Longitude, Latitude)
                TimeInfoContainer timeInfoContainer = TimeExtendedInfo.GetTimeInfo(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day), this.m_Longitude, this.m_Latitude);

                switch ((EphemerideMode)m_ScheduledTriggerBO.EphemerideMode)
                {
                    case EphemerideMode.Midnight:
                        dateTime = timeInfoContainer.MidnightTime;
                        break;

                    case EphemerideMode.Noon:
                        dateTime = timeInfoContainer.NoonTime;
                        break;

                    case EphemerideMode.Sunrise:
                        dateTime = timeInfoContainer.SunriseTime;
                        break;

                    case EphemerideMode.Sunset:
                        dateTime = timeInfoContainer.SunsetTime;
                        break;
                }

                // Offsets are added after the lookup in every non-Hour mode; a mode missing from
                // the switch above keeps the input time but still gets the offsets.
                dateTime = dateTime.AddHours(m_ScheduledTriggerBO.HourOffset);
                dateTime = dateTime.AddMinutes(m_ScheduledTriggerBO.MinuteOffset);
            }

            return dateTime;
        }

        #endregion Calculs

        /// <summary>
        /// Remove the Scheduled Task instance from the instance list for the exception compute.
        /// </summary>
        public override void CleanTaskInstance()
        {
            ScheduledTaskInstanceBO taskInstanceBO = null;
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                // An exception saved by the previous call is deleted now from the data layer, one
                // cleanup after its run. A failure is logged, and the saved date is cleared
                // anyway, so the delete is not retried.
                if (m_ExceptionToRemove != DateTime.MaxValue)
                {
                    try
                    {
                        DALAccessor.Instance.DataLayer.RemoveTriggerException(m_Id, m_ExceptionToRemove);
                    }
                    catch (Exception exc)
                    {
                        logger.Error("ScheduledTask IsTaskCancelled ", exc);
                    }
                    m_ExceptionToRemove = DateTime.MaxValue;
                }

                // Only the run stored under m_NextStartDateTime is removed; its exception date is
                // saved for deletion on the next call.
                if (m_NextScheduledInstances.TryGetValue(m_NextStartDateTime, out taskInstanceBO))
                {
                    if (taskInstanceBO.TriggerException != null)
                    {
                        m_ExceptionToRemove = taskInstanceBO.TriggerException.ExceptionDateTime;
                    }

                    RemoveScheduledInstance(m_NextStartDateTime);

                    // Fired only when a stored run was actually removed.
                    DALAccessor.Instance.DataLayer.FireFakeTriggerExceptionChanged(m_Id);
                }
            }
        }

        #endregion Methods

        public void ClearNextInstances()
        {
            // Guards the case where the constructor left the list null because no response message
            // was created.
            if (m_NextScheduledInstances != null)
            {
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    this.m_NextScheduledInstances.Clear();
                }
            }
        }

        public void ClearExceptions()
        {
            if (m_ScheduledTriggerBO.TriggerExceptions != null)
            {
                // Locks the trigger's exception list, not the instance list, so it does not
                // exclude code that holds only the instance list lock.
                lock (((ICollection)m_ScheduledTriggerBO.TriggerExceptions).SyncRoot)
                {
                    m_ScheduledTriggerBO.TriggerExceptions.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the earliest stored run that will go ahead and is not MaxValue. If there is
        /// none, new runs are computed after the last stored one until one that will go ahead is
        /// found or the schedule ends. Returns null for an empty list.
        /// </summary>
        public ScheduledTaskInstanceBO GetNextActivatedStartDateTime()
        {
            ScheduledTaskInstanceBO nextTaskInstanceBO = null;
            //-- Search the next valid task inctances in the m_NextScheduledInstances.
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                //-- Get the next occurence in the list
                if (m_NextScheduledInstances.Count > 0)
                {
                    foreach (var taskInstance in m_NextScheduledInstances.Values)
                    {
                        // A run goes ahead when it has no exception or a Planned or Moved one,
                        // matching IsTaskCancelled.
                        if (taskInstance.ScheduledDateTime != DateTime.MaxValue && (taskInstance.TriggerException == null ||
                            (taskInstance.TriggerException != null && (taskInstance.TriggerException.ExceptionType == TriggerExceptionType.Planned
                                                                    || taskInstance.TriggerException.ExceptionType == TriggerExceptionType.Moved))))
                        {
                            nextTaskInstanceBO = taskInstance;
                            break;
                        }
                    }

                    if (nextTaskInstanceBO == null || (nextTaskInstanceBO != null && nextTaskInstanceBO.ScheduledDateTime == DateTime.MaxValue))
                    {
                        //-- Get the next occurences
                        DateTime dt = m_NextScheduledInstances.Count > 0 ? (new List<DateTime>(m_NextScheduledInstances.Keys))[m_NextScheduledInstances.Count - 1] : m_NextStartDateTime;
                        ScheduledTaskInstanceBO lastScheduledTaskInstance = m_NextScheduledInstances[dt];

                        if (lastScheduledTaskInstance.TriggerException != null)
                        {
                            dt = lastScheduledTaskInstance.TriggerException.ExceptionDateTime;
                        }

                        DateTime now = DateTime.Now;
                        // Stepping from now avoids producing runs that are already in the past.
                        if (dt < now)
                        {
                            dt = now;
                        }

                        bool exist = false;
                        while (!exist)
                        {
                            // The offsets are taken off before each step, as in
                            // UpdateStartDateTime.
                            dt = dt.AddHours(-m_ScheduledTriggerBO.HourOffset);
                            dt = dt.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
                            dt = CalculateNextStartDateTime(dt);
                            if (dt != DateTime.MaxValue)
                            {
                                TriggerExceptionBO triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(triggerExcep => triggerExcep.ExceptionDateTime == dt);
                                nextTaskInstanceBO = new ScheduledTaskInstanceBO(m_Id, dt, triggerExceptionBO);
                                // Instances that will not run are stored too, so the next search
                                // starts after them. A Moved run is stored under its user time.
                                m_NextScheduledInstances.Add(triggerExceptionBO != null && triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved ? triggerExceptionBO.UserDateTime : dt, nextTaskInstanceBO);
                                if (triggerExceptionBO == null || (triggerExceptionBO != null
                                                                && (triggerExceptionBO.ExceptionType == TriggerExceptionType.Planned
                                                                || triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved)))
                                {
                                    exist = true;
                                }
                            }
                            else
                            {
                                // No further occurrence ends the search; the result is then null
                                // or the last cancelled run stored in the loop.
                                exist = true;
                            }
                        }
                    }
                }
            }
            return nextTaskInstanceBO;
        }
    }
}
