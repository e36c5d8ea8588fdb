/*
 * Computes the upcoming run times of a ScheduledTrigger and keeps them as ScheduledTaskInstance
 * objects in a list sorted by date, with one entry per date. The constructor runs the
 * parameterless CalculateNextStartDateTime, which finds the first run not before the server date
 * for the trigger's recursivity mode and stores it in m_NextStartDateTime. The list-filling
 * overloads start from that date or from the list's latest entry. They then step forward by
 * calling the single-date overload repeatedly, taking the hour and minute offset off before each
 * step because the ephemeride recalculation adds it back. When an ephemeride mode other than -1 is
 * set, each date becomes a sunrise, sunset, midnight or noon time for the stored coordinates, plus
 * the offset. Trigger exceptions are matched against each computed date and attached to its
 * instance, and Moved or MovedDelta exceptions can replace the date that is stored.
 */
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.Enumerations;
using log4net; // Add reference to log4net.dll in the project
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.Scheduling
{
    // This class calculate a time table according a trigger.

    public class ScheduledTaskComputation
    {
        #region Attribut

        /// <summary>
        /// Shared by every instance of the class. Every catch block in the class except the one in
        /// the single-date overload writes the caught exception here instead of rethrowing it, so
        /// callers get a partial list, a null or an unchanged date rather than an error.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Braroren.Open.Common.Scheduling");

        /// <summary>
        /// The reference "now" for every comparison in the parameterless calculation and in the
        /// list filling. The constructor overwrites this initial value with the caller's
        /// serverDate. The range and count overloads still read DateTime.Now directly when they
        /// decide whether to keep a running instance.
        /// </summary>
        private DateTime m_ServerDate = DateTime.Now;
        /// <summary>
        /// The first run found by the parameterless calculation. DateTime.MaxValue means there is
        /// no further run. It seeds the list when the list is empty, GotoDateTime uses it as its
        /// lower bound, and IsTaskCancelled uses it as the key it checks.
        /// </summary>
        private DateTime m_NextStartDateTime;
        private ScheduledTrigger m_ScheduledTriggerBO;
        /// <summary>
        /// Keyed by scheduled date, so keys are unique and Values come out in ascending order.
        /// Values[0] is the earliest entry and Keys[Count - 1] is the latest. Several methods lock
        /// on its SyncRoot before reading or changing it.
        /// </summary>
        private SortedList<DateTime, ScheduledTaskInstance> m_NextScheduledInstances;
        private double m_Longitude;
        private double m_Latitude;
        /// <summary>
        /// Compared with the trigger's NumberOfExecutions at the start of the parameterless
        /// calculation. Once it is greater, the next start is forced to DateTime.MaxValue and
        /// nothing else is computed.
        /// </summary>
        private int m_InstancesCounter;

        #endregion Attribut

        #region Accessor

        /// <summary>
        /// Replacing the trigger does not recompute anything. The cached list and
        /// m_NextStartDateTime keep the values computed from the previous trigger until a
        /// calculation method is called again.
        /// </summary>
        public ScheduledTrigger ScheduledTriggerBO
        {
            get { return m_ScheduledTriggerBO; }
            set { m_ScheduledTriggerBO = value; }
        }

        /// <summary>
        /// Get a boolean that shows that the task is cancelled or not.
        /// </summary>
        public bool IsTaskCancelled
        {
            // A deactivated trigger counts as cancelled without looking at the list. Otherwise the
            // instance stored at m_NextStartDateTime is cancelled only when it carries an
            // exception whose type is neither Planned nor Moved. For example, an attached
            // MovedDelta exception gives true. No instance at that date, or an instance without an
            // exception, gives false.
            get
            {
                bool isTaskCancelled = false;

                if (m_ScheduledTriggerBO.Activated == false)
                    return true;

                ScheduledTaskInstance schedTaskInst = null;
                // The lookup is done under the same lock that AddScheduledInstance and the
                // exception methods take, so it sees the list either before or after one of their
                // changes, never partway through.
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    if (m_NextScheduledInstances.TryGetValue(m_NextStartDateTime, out schedTaskInst) == true)
                    {
                        if (schedTaskInst.TriggerException != null)
                        {
                            if ((schedTaskInst.TriggerException.ExceptionType == TriggerExceptionType.Planned) ||
                                (schedTaskInst.TriggerException.ExceptionType == TriggerExceptionType.Moved))
                                isTaskCancelled = false;
                            else
                                isTaskCancelled = true;
                        }
                        else
                            isTaskCancelled = false;
                    }
                    else
                        isTaskCancelled = false;
                }

                return isTaskCancelled;
            }
        } // bool IsTaskCancelled

        /// <summary>
        /// Returns the live list, not a copy. A caller that enumerates or changes it while other
        /// threads use this object needs to lock its SyncRoot, as the methods here do.
        /// </summary>
        public SortedList<DateTime, ScheduledTaskInstance> NextScheduledInstances
        {
            get { return m_NextScheduledInstances; }
        }

        /// <summary>
        /// Read by CalculateEphemerideDateTime on every call, so a change only affects dates
        /// computed afterwards, not instances already in the list. The same holds for Latitude.
        /// </summary>
        public double Longitude
        {
            get { return m_Longitude; }
            set { m_Longitude = value; }
        }

        public double Latitude
        {
            get { return m_Latitude; }
            set { m_Latitude = value; }
        }

        #endregion Accessor

        #region Methodes

        /// <summary>
        /// The first start is computed at once, so m_NextStartDateTime is ready before any
        /// list-filling overload runs. Because the list starts empty, the first
        /// CalculateNextStartDateTime(1) call seeds the list from that date.
        /// </summary>
        public ScheduledTaskComputation(ScheduledTrigger scheduledTrigger,
                                        double latitude, double longitude, DateTime serverDate)
        {
            m_ScheduledTriggerBO = scheduledTrigger;
            m_Latitude = latitude;
            m_Longitude = longitude;
            m_ServerDate = serverDate;

            // List of scheduled instance, sorted by datetime.
            m_NextScheduledInstances = new SortedList<DateTime, ScheduledTaskInstance>();

            // Must come after the list is created, because the parameterless calculation calls
            // AddScheduledInstance when an exception matches the next start.
            CalculateNextStartDateTime();
        } // ScheduledTaskComputation constructor


        /// <summary>
        /// The first instance stored for a date wins. A later add for the same date is ignored, so
        /// an exception attached earlier is not replaced by a second add that carries a different
        /// exception or none.
        /// </summary>
        private void AddScheduledInstance(DateTime dateToAdd, TriggerException triggerExceptionBO)
        {
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                if (!(m_NextScheduledInstances.ContainsKey(dateToAdd) == true))
                    m_NextScheduledInstances.Add(dateToAdd, new ScheduledTaskInstance(m_ScheduledTriggerBO.Id, dateToAdd, triggerExceptionBO));
            }
        } // void AddScheduledInstance(DateTime dateToAdd, TriggerException triggerExceptionBO)


        /// <summary>
        /// Removing a date that is not in the list does nothing. The ContainsKey check keeps the
        /// call quiet rather than relying on Remove's return value.
        /// </summary>
        private void RemoveScheduledInstance(DateTime dateToRemove)
        {
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                if (m_NextScheduledInstances.ContainsKey(dateToRemove) == true)
                    m_NextScheduledInstances.Remove(dateToRemove);
            }
        } // void RemoveScheduledInstance(DateTime dateToRemove)

        /// <summary>
        /// Acts only when an instance is stored exactly at the exception's ExceptionDateTime.
        /// Otherwise the exception is neither attached nor added to the trigger. The instance is
        /// taken out and re-added under its ScheduledDateTime after the exception is set, so the
        /// key stays equal to that date even if setting the exception changes it.
        /// </summary>
        public void AddScheduledException(TriggerException exception)
        {
            if (exception != null)
            {
                lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                {
                    ScheduledTaskInstance task = null;

                    if (m_NextScheduledInstances.TryGetValue(exception.ExceptionDateTime, out task) == true)
                    {
                        bool isNextStartDateTime = (m_NextStartDateTime == task.ScheduledDateTime);

                        m_NextScheduledInstances.Remove(exception.ExceptionDateTime);

                        task.SetTaskInstanceException(exception);

                        m_NextScheduledInstances.Add(task.ScheduledDateTime, task);

                        // Recording the exception on the trigger lets later recalculations, which
                        // search TriggerExceptions for every computed date, match it again after
                        // the list is cleared and rebuilt.
                        m_ScheduledTriggerBO.TriggerExceptions.Add(exception);

                        // If the instance was the next start, the next start follows it to
                        // whatever ScheduledDateTime it now has.
                        if (isNextStartDateTime == true)
                            m_NextStartDateTime = task.ScheduledDateTime;
                    }
                }
            }
        }


        /// <summary>
        /// Finds the instance by its attached exception's ExceptionDateTime rather than by key,
        /// because a moved instance may be stored under a different date. The exception is cleared,
        /// the instance is re-keyed, and the exception is removed from the trigger, so later
        /// recalculations no longer match it.
        /// </summary>
        public void RemoveScheduledException(TriggerException exception)
        {
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                // SortedList.Values does not offer Find, so it is copied into a List. The copy
                // also means the search does not enumerate the sorted list that is changed below.
                var instanceToRemove = new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
                var task = instanceToRemove.Find(taskInst => ((taskInst.TriggerException != null) && (taskInst.TriggerException.ExceptionDateTime == exception.ExceptionDateTime)));

                if (task != null)
                {
                    bool isNextStartDateTime = (m_NextStartDateTime == task.ScheduledDateTime);

                    m_NextScheduledInstances.Remove(task.ScheduledDateTime);

                    task.SetTaskInstanceException(null);

                    m_NextScheduledInstances.Add(task.ScheduledDateTime, task);

                    m_ScheduledTriggerBO.TriggerExceptions.Remove(exception);

                    if (isNextStartDateTime == true)
                        m_NextStartDateTime = task.ScheduledDateTime;
                }
            }
        }



        /// <summary>
        /// Tops the list up to numberOfDateTime entries and returns a copy of all stored instances,
        /// which can be more than were asked for. It returns null when numberOfDateTime is zero or
        /// negative, or when an error is caught. For example, a list holding 2 entries with a
        /// request of 5 computes 3 more, starting after the latest stored date.
        /// </summary>
        public List<ScheduledTaskInstance> CalculateNextStartDateTime(int numberOfDateTime)
        {
            try
            {
                if (numberOfDateTime > 0)
                {
                    lock (((ICollection)m_NextScheduledInstances).SyncRoot)
                    {
                        // A list already longer than the request is returned unchanged. A list
                        // with exactly the requested count enters the else branch with zero
                        // instances to calculate.
                        if (m_NextScheduledInstances.Count <= numberOfDateTime)
                        {
                            // Fill scheduledInstances Sorted list such as it contains numberOfDatedTimes instances.
                            DateTime startDT = DateTime.MinValue;
                            int instancesToCalculate;
                            // An empty list is seeded from m_NextStartDateTime. The loop still
                            // computes numberOfDateTime more, so an empty list with a request of 1
                            // can end up with two instances: the seed and the step after it.
                            if (m_NextScheduledInstances.Count == 0)
                            {
                                // number of instances to Calculate is equal to numberOfDataTime.
                                instancesToCalculate = numberOfDateTime;
                                startDT = m_NextStartDateTime;

                                // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                                TriggerException triggerExceptionBO = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == startDT) || (tE.ExceptionDateTime == startDT));

                                // The seed is stored only when it is strictly later than the
                                // server date. A start that is already due is still used as the
                                // stepping origin.
                                if (startDT > m_ServerDate)
                                    AddScheduledInstance(startDT, triggerExceptionBO);
                                
                                // Stepping continues from the exception's original date, so a
                                // moved run does not shift the rest of the recurrence.
                                if (triggerExceptionBO != null)
                                    startDT = triggerExceptionBO.ExceptionDateTime;
                            }
                            else
                            {
                                // number of instances to Calculate is equal to numberOfDataTime - count
                                instancesToCalculate = numberOfDateTime - m_NextScheduledInstances.Count;
                                
                                // Select the most recent ScheduleInstance in scheduledInstance.
                                List<ScheduledTaskInstance> tasks = new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
                                // Finds the latest date the list reaches. For an instance with an
                                // exception, its ExceptionDateTime is used when it is later than
                                // the running maximum; otherwise the ScheduledDateTime is
                                // compared. This keeps stepping on the original recurrence for
                                // moved instances.
                                tasks.ForEach(task =>
                                {
                                    if ((task.TriggerException != null) && (startDT < task.TriggerException.ExceptionDateTime))
                                        startDT = task.TriggerException.ExceptionDateTime;
                                    else if (startDT < task.ScheduledDateTime)
                                        startDT = task.ScheduledDateTime;
                                });
                            }
                            // A year-9999 date is the marker for "no further run", which the
                            // single-date overload returns past EndDate or for OneDay. Stepping
                            // from it would overflow.
                            for (int i = 0; i < instancesToCalculate; i++)
                            {
                                if (startDT.Year == DateTime.MaxValue.Year)
                                    break;

                                // With an ephemeride mode set, CalculateEphemerideDateTime adds
                                // the offset back, so taking it off first keeps the base date
                                // right. For example, a sunset at 18:00 with a 7-hour offset gives
                                // 01:00 the next day. Without the subtraction, the next step would
                                // start a day later.
                                startDT = startDT.AddHours(-m_ScheduledTriggerBO.HourOffset);
                                startDT = startDT.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);

                                // One recurrence step. The result is DateTime.MaxValue for OneDay
                                // triggers and for any date after the trigger's EndDate.
                                startDT = CalculateNextStartDateTime(startDT);

                                // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                                TriggerException triggerExceptionBO = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == startDT) || (tE.ExceptionDateTime == startDT));

                                // Unlike the seed, stepped dates are stored without comparing them
                                // to the server date.
                                AddScheduledInstance(startDT, triggerExceptionBO);

                                if (triggerExceptionBO != null)
                                    startDT = triggerExceptionBO.ExceptionDateTime;
                            }

                        }

                        // The copy lets callers iterate without holding the lock.
                        return new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("CalculateNextStartDateTime(int numberOfDateTime)" + e);
            }

            return null;
        } // List<ScheduledTaskInstance> CalculateNextStartDateTime(int numberOfDateTime)


        /// <summary>
        /// Rebuilds the list so it holds only runs between start and end, bounded also by the
        /// trigger's EndDate, and returns a copy. It works from the next start: it seeds one
        /// instance, jumps with GotoDateTime to the first run on or after that seed, then steps
        /// until end or EndDate. After a caught error it still returns whatever had been stored.
        /// </summary>
        public List<ScheduledTaskInstance> CalculateNextStartDateTime(DateTime start, DateTime end)
        {
            try
            {
                List<ScheduledTaskInstance> tempLst = new List<ScheduledTaskInstance>();

                // Conservation de la scheduledTaskInstance en cours d'exécution
                if ((m_NextScheduledInstances.Count == 1) &&
                    (m_NextScheduledInstances.Values[0].TriggerException != null) &&
                    (m_NextScheduledInstances.Values[0].TriggerException.ExceptionDateTime < DateTime.Now) && 
                    (m_NextScheduledInstances.Values[0].TriggerException.UserDateTime > DateTime.Now))
                {
                    // The sole entry is kept when its exception window contains the present: its
                    // original date has passed and its moved date is still ahead. It then becomes
                    // tempLst[0] and anchors the walk below.
                    tempLst.AddRange(m_NextScheduledInstances.Values);
                }
                else
                {
                    m_NextScheduledInstances.Clear();
                }  
                                       
                // Fill scheduledInstances Sorted list in order to range all the sheduled task between start and end DateTime.
                if ((end > start) && (m_ScheduledTriggerBO.EndDate > start))
                {
                    // With the list emptied, this seeds from m_NextStartDateTime. With the kept
                    // instance as the only entry, the count equals the request and nothing new is
                    // computed. Either way, tempLst[0] is the instance the walk starts from.
                    tempLst.AddRange(CalculateNextStartDateTime(1));

                    // Fill scheduledInstances Sorted list in order to range all the sheduled task between start and end DateTime.
                    DateTime nextStart = DateTime.MinValue;
                    // Cleared again so that only instances passing the range checks below end up
                    // stored.
                    m_NextScheduledInstances.Clear();
                    if ((tempLst != null) && (tempLst.Count > 0))
                    {
                        // Remove first scheduled instance to reprocess
                        if (tempLst[0].TriggerException == null)
                            nextStart = tempLst[0].ScheduledDateTime;
                        else
                            nextStart = tempLst[0].TriggerException.ExceptionDateTime;

                        // The anchor instance is stored only if its scheduled date falls inside
                        // [start, end]. Its original or exception date is still used to continue
                        // the walk.
                        if ((tempLst[0].ScheduledDateTime >= start) && (tempLst[0].ScheduledDateTime <= end))
                            m_NextScheduledInstances.Add(tempLst[0].ScheduledDateTime, tempLst[0]);

                        // Set next start date and go to this date
                        nextStart = GotoDateTime(nextStart);

                        // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                        TriggerException triggerExceptionBO = null;
                        // Each date is looked up against both the user date and the original date
                        // of every exception, so a run is matched whether the computed date is the
                        // moved one or the one it was moved from.
                        if (m_ScheduledTriggerBO.TriggerExceptions != null)
                        {
                            triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                            if (triggerExceptionBO != null)
                            {
                                // For Moved and MovedDelta exceptions the stored run uses the
                                // user's chosen date instead of the computed one. Other exception
                                // types are attached but keep the computed date.
                                if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                    (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                                {
                                    nextStart = triggerExceptionBO.UserDateTime;
                                }
                            }
                        }

                        // The first jumped-to run has to be not before the server date, inside
                        // [start, end], and not after EndDate.
                        if ((nextStart >= m_ServerDate) && (nextStart >= start) && (nextStart <= end) && (nextStart <= m_ScheduledTriggerBO.EndDate))
                            AddScheduledInstance(nextStart, triggerExceptionBO);

                        // Stepping resumes from the exception's original date, so a moved run does
                        // not shift later recurrences.
                        if (triggerExceptionBO != null)
                            nextStart = triggerExceptionBO.ExceptionDateTime;

                        // Stops once the walk reaches end or passes EndDate. The year-9999 check
                        // inside also ends it when the single-date overload finds no further run.
                        while (nextStart < end && nextStart <= m_ScheduledTriggerBO.EndDate)
                        {
                            nextStart = nextStart.AddHours(-m_ScheduledTriggerBO.HourOffset);
                            nextStart = nextStart.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);

                            nextStart = CalculateNextStartDateTime(nextStart);
                            if (nextStart.Year == DateTime.MaxValue.Year)
                                break;

                            // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                            triggerExceptionBO = null;
                            if (m_ScheduledTriggerBO.TriggerExceptions != null)
                            {
                                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                                if (triggerExceptionBO != null)
                                {
                                    if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                        (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                                    {
                                        nextStart = triggerExceptionBO.UserDateTime;
                                    }
                                }
                            }

                            // Only the range is checked here. The single-date overload has already
                            // turned dates past EndDate into the year-9999 marker that ends the
                            // loop above.
                            if ((nextStart <= end) && nextStart >= start)
                                AddScheduledInstance(nextStart, triggerExceptionBO);

                            if (triggerExceptionBO != null)
                                nextStart = triggerExceptionBO.ExceptionDateTime;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("CalculateNextStartDateTime(DateTime start, DateTime end)" + e);
            }

            // A copy is returned in every case, including after a caught error, holding whatever
            // was stored up to that point.
            return new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
        } // List<ScheduledTaskInstance> CalculateNextStartDateTime(DateTime start, DateTime end)


        /// <summary>
        /// Same walk as the range overload, but with no end date: it collects instances until count
        /// are stored or the schedule passes EndDate. Instances before start are skipped and do not
        /// count, so the walk goes on past them.
        /// </summary>
        public List<ScheduledTaskInstance> CalculateNextStartDateTime(DateTime start, int count)
        {
            try
            {
                {
                    // Conservation de la scheduledTaskInstance en cours d'exécution
                    List<ScheduledTaskInstance> tempLst = new List<ScheduledTaskInstance>();
                    if ((m_NextScheduledInstances.Count == 1) &&
                        (m_NextScheduledInstances.Values[0].TriggerException != null) &&
                        (m_NextScheduledInstances.Values[0].TriggerException.ExceptionDateTime < DateTime.Now) &&
                        (m_NextScheduledInstances.Values[0].TriggerException.UserDateTime > DateTime.Now))
                    {
                        // The sole entry is kept when the present lies between its exception's
                        // original date and its moved date. It then anchors the walk as
                        // tempLst[0].
                        tempLst.AddRange(m_NextScheduledInstances.Values);
                    }
                    else
                    {
                        m_NextScheduledInstances.Clear();
                    }  
                    tempLst.AddRange(CalculateNextStartDateTime(1));

                    // Fill scheduledInstances Sorted list in order to range all the sheduled task between start and end DateTime.
                    DateTime nextStart = DateTime.MinValue;
                    // Cleared so that only instances passing the start filter below are stored.
                    // The anchor counts toward count when it passes.
                    m_NextScheduledInstances.Clear();
                    if ((tempLst != null) && (tempLst.Count > 0))
                    {
                        // Remove first scheduled instance to reprocess
                        if (tempLst[0].TriggerException == null)
                            nextStart = tempLst[0].ScheduledDateTime;
                        else
                            nextStart = tempLst[0].TriggerException.ExceptionDateTime;

                        // The anchor is stored when its scheduled date is not before start. Unlike
                        // the range overload, there is no upper bound here.
                        if (tempLst[0].ScheduledDateTime >= start)
                            m_NextScheduledInstances.Add(tempLst[0].ScheduledDateTime, tempLst[0]);

                        // Set next start date and go to this date
                        nextStart = GotoDateTime(nextStart);

                        // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                        TriggerException triggerExceptionBO = null;
                        if (m_ScheduledTriggerBO.TriggerExceptions != null)
                        {
                            triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                            if (triggerExceptionBO != null)
                            {
                                if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                    (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                                {
                                    nextStart = triggerExceptionBO.UserDateTime;
                                }
                            }
                        }

                        // The jumped-to run must not be before the server date or start, and not
                        // after EndDate.
                        if ((nextStart >= m_ServerDate) && (nextStart >= start) && (nextStart <= m_ScheduledTriggerBO.EndDate))
                            AddScheduledInstance(nextStart, triggerExceptionBO);

                        if (triggerExceptionBO != null)
                            nextStart = triggerExceptionBO.ExceptionDateTime;

                        // Three ways out: enough instances stored, the walk passed EndDate, or a
                        // year-9999 date meaning no further run. The break inside catches the
                        // marker returned by the step itself.
                        while ((m_NextScheduledInstances.Count < count) && 
                               (nextStart <= m_ScheduledTriggerBO.EndDate) && 
                               (nextStart.Year < DateTime.MaxValue.Year))
                        {
                            nextStart = nextStart.AddHours(-m_ScheduledTriggerBO.HourOffset);
                            nextStart = nextStart.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);

                            nextStart = CalculateNextStartDateTime(nextStart);
                            if (nextStart.Year == DateTime.MaxValue.Year)
                                break;

                            // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                            triggerExceptionBO = null;
                            if (m_ScheduledTriggerBO.TriggerExceptions != null)
                            {
                                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                                if (triggerExceptionBO != null)
                                {
                                    if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                        (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                                    {
                                        nextStart = triggerExceptionBO.UserDateTime;
                                    }
                                }
                            }

                            // Only the start filter applies inside the loop. An instance added at
                            // a date already stored does not raise the count, so the walk just
                            // takes another step.
                            if (nextStart >= start)
                                AddScheduledInstance(nextStart, triggerExceptionBO);

                            if (triggerExceptionBO != null)
                                nextStart = triggerExceptionBO.ExceptionDateTime;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The copy returned below holds whatever was stored before the error.
                logger.Error("CalculateNextStartDateTime(DateTime start, int count)" + e);
            }

            return new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
        } // List<ScheduledTaskInstance> CalculateNextStartDateTime(DateTime start, int count)


        /// <summary>
        /// Disponible publiquement
        /// </summary>
        public List<ScheduledTaskInstance> CalculateNextStartDateTime(int count, DateTime start, List<TriggerExceptionType> triggerExceptionTypes)
        {
            // Same walk as the start-and-count overload, with a filter on exception type. A list
            // containing All accepts every instance. Planned accepts instances without an
            // exception. Any other listed type accepts instances whose exception has that type.
            // For example, with only Moved listed, plain runs are skipped and runs moved by a
            // Moved exception are kept. Skipped instances do not count toward count, so the walk
            // keeps stepping. A null type list throws at the first Contains, and the error is
            // logged.
            try
            {
                List<ScheduledTaskInstance> tempLst = new List<ScheduledTaskInstance>();

                // Conservation de la scheduledTaskInstance en cours d'exécution
                if ((m_NextScheduledInstances.Count == 1) &&
                    (m_NextScheduledInstances.Values[0].TriggerException != null) &&
                    (m_NextScheduledInstances.Values[0].TriggerException.ExceptionDateTime < DateTime.Now) &&
                    (m_NextScheduledInstances.Values[0].TriggerException.UserDateTime > DateTime.Now))
                {
                    // The sole entry is kept when its exception window contains the present, and
                    // it becomes the anchor in tempLst[0].
                    tempLst.AddRange(m_NextScheduledInstances.Values);
                }
                else
                {
                    m_NextScheduledInstances.Clear();
                }  
                tempLst.AddRange(CalculateNextStartDateTime(1));

                // Fill scheduledInstances Sorted list in order to range all the sheduled task between start and end DateTime.
                DateTime nextStart = DateTime.MinValue;
                m_NextScheduledInstances.Clear();
                if ((tempLst != null) && (tempLst.Count > 0))
                {
                    // Remove first scheduled instance to reprocess
                    if (tempLst[0].TriggerException == null)
                        nextStart = tempLst[0].ScheduledDateTime;
                    else
                        nextStart = tempLst[0].TriggerException.ExceptionDateTime;

                    // The anchor must not be before start and must also pass the type filter
                    // below. An anchor with no exception counts as Planned.
                    if (tempLst[0].ScheduledDateTime >= start)
                    {
                        if (triggerExceptionTypes.Contains(TriggerExceptionType.All) || 
                            (tempLst[0].TriggerException == null && triggerExceptionTypes.Contains(TriggerExceptionType.Planned)) ||
                            (tempLst[0].TriggerException != null && triggerExceptionTypes.Contains(tempLst[0].TriggerException.ExceptionType)))
                        {
                            m_NextScheduledInstances.Add(tempLst[0].ScheduledDateTime, tempLst[0]);
                        }
                    }


                    // Set next start date and go to this date
                    nextStart = GotoDateTime(nextStart);

                    // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                    TriggerException triggerExceptionBO = null;
                    if (m_ScheduledTriggerBO.TriggerExceptions != null)
                    {
                        triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                        if (triggerExceptionBO != null)
                        {
                            if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                            {
                                nextStart = triggerExceptionBO.UserDateTime;
                            }
                        }
                    }

                    // Besides the type filter, the first jumped-to run must not be before the
                    // server date or start, and not after EndDate.
                    if ((nextStart >= m_ServerDate) && (nextStart >= start) && (nextStart <= m_ScheduledTriggerBO.EndDate))
                        {
                            if (triggerExceptionTypes.Contains(TriggerExceptionType.All) || 
                                (triggerExceptionBO == null && triggerExceptionTypes.Contains(TriggerExceptionType.Planned)) ||
                                (triggerExceptionBO != null && triggerExceptionTypes.Contains(triggerExceptionBO.ExceptionType)))
                            {
                                AddScheduledInstance(nextStart, triggerExceptionBO);
                            }
                        }

                    // The walk resumes from the original date whether or not the instance passed
                    // the filter, so filtering does not change which dates are visited.
                    if (triggerExceptionBO != null)
                        nextStart = triggerExceptionBO.ExceptionDateTime;

                    // Only stored instances count toward count, so a filter that matches nothing
                    // walks until EndDate or the year-9999 marker.
                    while ((m_NextScheduledInstances.Count < count) && (nextStart <= m_ScheduledTriggerBO.EndDate) && (nextStart.Year < DateTime.MaxValue.Year))
                    {
                        nextStart = nextStart.AddHours(-m_ScheduledTriggerBO.HourOffset);
                        nextStart = nextStart.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);

                        nextStart = CalculateNextStartDateTime(nextStart);
                        if (nextStart.Year == DateTime.MaxValue.Year)
                            break;

                        // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                        triggerExceptionBO = null;
                        if (m_ScheduledTriggerBO.TriggerExceptions != null)
                        {
                            triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(tE => (tE.UserDateTime == nextStart) || (tE.ExceptionDateTime == nextStart));

                            if (triggerExceptionBO != null)
                            {
                                if ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved) ||
                                    (triggerExceptionBO.ExceptionType == TriggerExceptionType.MovedDelta))
                                {
                                    nextStart = triggerExceptionBO.UserDateTime;
                                }
                            }
                        }

                        // Inside the loop only the start bound and the type filter are checked.
                        // EndDate is already enforced by the step, which returns the year-9999
                        // marker past it.
                        if (nextStart >= start)
                        {
                            if (triggerExceptionTypes.Contains(TriggerExceptionType.All) || 
                                (triggerExceptionBO == null && triggerExceptionTypes.Contains(TriggerExceptionType.Planned)) ||
                                (triggerExceptionBO != null && triggerExceptionTypes.Contains(triggerExceptionBO.ExceptionType)))
                            {
                                AddScheduledInstance(nextStart, triggerExceptionBO);
                            }
                        }
                        // Resumes from the original date so the recurrence grid is kept after a
                        // moved run.
                        if (triggerExceptionBO != null)
                            nextStart = triggerExceptionBO.ExceptionDateTime;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("CalculateNextStartDateTime(int count,  DateTime start, List<TriggerExceptionType> triggerExceptionTypes)" + e);
            }

            return new List<ScheduledTaskInstance>(m_NextScheduledInstances.Values);
        } // List<ScheduledTaskInstance> CalculateNextStartDateTime(int count, DateTime start, List<TriggerExceptionType> triggerExceptionTypes)

        #region Private methods
        /// <summary>
        /// Aller à une date
        /// </summary>
        private DateTime GotoDateTime(DateTime date)
        {
            //Parcours de tous les cycles de jour en jour
            DateTime gotoDate = date;
            // Jumps straight to the first run on or after date by restarting from BeginDate and
            // skipping whole periods, instead of stepping one occurrence at a time. It does this
            // only when date is a real date later than m_NextStartDateTime. Otherwise it returns
            // m_NextStartDateTime, so an earlier date snaps forward to the next start.
            try
            {
                if ((date.Year != DateTime.MaxValue.Year) && (this.m_NextStartDateTime < date))
                {
                    // Starts from BeginDate rather than from date, so the result stays on the
                    // recurrence grid that BeginDate defines.
                    gotoDate = m_ScheduledTriggerBO.BeginDate;
                    switch (m_ScheduledTriggerBO.Recursivity)
                    {
                        // A single-run trigger whose only run is before date has nothing later, so
                        // the year-9999 marker is returned.
                        case RecursivityMode.OneDay:
                            if (gotoDate < date)
                            {
                                gotoDate = DateTime.MaxValue;
                            }
                            else
                            {
                                gotoDate = CalculateOneDay(gotoDate);
                            }
                            break;
                        case RecursivityMode.Daily:
                            if (gotoDate < date)
                            {
                                // Skips whole multiples of Step days from BeginDate. For example,
                                // with BeginDate Jan 1 08:00, date Jan 11 10:00 and Step 3: the
                                // gap is 10 days, and 10 / 3 * 3 = 9, giving Jan 10. That is still
                                // before date after the ephemeride adjustment, so one more step
                                // gives Jan 13.
                                int nb = new TimeSpan(date.Ticks - gotoDate.Ticks).Days / m_ScheduledTriggerBO.Step * m_ScheduledTriggerBO.Step;
                                gotoDate = gotoDate.AddDays(nb);
                            }
                            gotoDate = CalculateEphemerideDateTime(gotoDate);
                            if (gotoDate < date)
                            {
                                gotoDate = CalculateDaily(gotoDate);
                            }
                            break;
                        case RecursivityMode.EveryWeek:
                            if (gotoDate < date)
                            {
                                // Skips whole blocks of Step weeks. For example, with Step 2 and a
                                // 20-day gap, 20 / 14 * 14 = 14 days. CalculateEveryWeeks then
                                // scans forward to a selected weekday that is not before the
                                // server date.
                                int nb = new TimeSpan(date.Ticks - gotoDate.Ticks).Days / (m_ScheduledTriggerBO.Step * 7) * (m_ScheduledTriggerBO.Step * 7);
                                gotoDate = gotoDate.AddDays(nb);
                            }
                            gotoDate = CalculateEveryWeeks(gotoDate);
                            break;
                        case RecursivityMode.EveryMonth:
                            // This loop compares with the server date rather than with date. Each
                            // pass adds Step months, then pins the day again according to RankDay.
                            // The ephemeride time is applied once, after the loop.
                            while (gotoDate < m_ServerDate)
                            {
                                gotoDate = gotoDate.AddMonths(m_ScheduledTriggerBO.Step);
                                switch (m_ScheduledTriggerBO.RankDay)
                                {
                                    case RankDay.None:
                                        // AddMonths clamps to short months, so the day of
                                        // BeginDate is restored whenever the month is long enough.
                                        // For example, with BeginDate Jan 31: Feb stays on the
                                        // 28th; the next step gives Mar 28, and March has 31 days,
                                        // so 3 days are added to reach Mar 31.
                                        if (gotoDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                        {
                                            if (DateTime.DaysInMonth(gotoDate.Year, gotoDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                            {
                                                gotoDate = gotoDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - gotoDate.Day);
                                            }
                                        }
                                        break;
                                    // Only the first entry of DaysOfWeek is used for ranked days.
                                    // The time of day is kept by GetFirstDayOfMonth.
                                    case RankDay.First:
                                        // Aller au premier jour sélectionner
                                        gotoDate = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                        break;
                                    // The second, third and fourth occurrences are the first
                                    // occurrence plus 7, 14 or 21 days. These always stay in the
                                    // same month, because the first occurrence falls on day 1 to
                                    // 7.
                                    case RankDay.Second:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(7);
                                        }
                                        break;
                                    case RankDay.Third:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(14);
                                        }
                                        break;
                                    case RankDay.Fourth:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(21);
                                        }
                                        break;
                                    // Tries the fifth occurrence, which is the first plus 28 days.
                                    // If that spills into the next month, the first occurrence in
                                    // the next month minus 7 days is the last one in this month.
                                    // For example, with the first occurrence on the 5th of a
                                    // 31-day month, the 33rd is the 2nd of the next month, and 7
                                    // days earlier is the 26th.
                                    case RankDay.Last:
                                        {
                                            int month = gotoDate.Month;
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(28);
                                            if (gotoDate.Month != month)
                                            {
                                                DateTime nextMonthFirstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                                gotoDate = nextMonthFirstWeekday.AddDays(-7);
                                            }
                                        }
                                        break;
                                }
                            }
                            gotoDate = CalculateEphemerideDateTime(gotoDate);
                            break;
                        // Yearly jumps compare with date and add exactly one year per pass,
                        // whatever Step is. The month stays that of BeginDate, and the day is
                        // pinned again by RankDay.
                        case RecursivityMode.EveryYear:
                            while (gotoDate < date)
                            {
                                gotoDate = gotoDate.AddYears(1);
                                switch (m_ScheduledTriggerBO.RankDay)
                                {
                                    case RankDay.None:
                                        if (gotoDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                        {
                                            if (DateTime.DaysInMonth(gotoDate.Year, gotoDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                            {
                                                gotoDate = gotoDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - gotoDate.Day);
                                            }
                                        }
                                        break;
                                    case RankDay.First:
                                        // Aller au premier jour sélectionner
                                        gotoDate = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                        break;
                                    case RankDay.Second:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(7);
                                        }
                                        break;
                                    case RankDay.Third:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(14);
                                        }
                                        break;
                                    case RankDay.Fourth:
                                        {
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(21);
                                        }
                                        break;
                                    case RankDay.Last:
                                        {
                                            int month = gotoDate.Month;
                                            DateTime firstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                            gotoDate = firstWeekday.AddDays(28);
                                            if (gotoDate.Month != month)
                                            {
                                                DateTime nextMonthFirstWeekday = this.GetFirstDayOfMonth(gotoDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                                gotoDate = nextMonthFirstWeekday.AddDays(-7);
                                            }
                                        }
                                        break;
                                }
                            }
                            gotoDate = CalculateEphemerideDateTime(gotoDate);
                            break;
                        // Moves in whole days from BeginDate, keeping its time of day. For
                        // example, with BeginDate Jan 1 10:00 and date Jan 5 08:00, the gap is 3
                        // whole days, and 3 + 1 = 4 days gives Jan 5 10:00.
                        case RecursivityMode.Interval:
                            if (gotoDate < date)
                            {
                                gotoDate = gotoDate.AddDays(new TimeSpan(date.Ticks - gotoDate.Ticks).Days + 1);
                            }
                            break;
                    }
                }
                else
                {
                    gotoDate = this.m_NextStartDateTime;
                }
            }
            catch (Exception e)
            {
                logger.Error("GotoDateTime(DateTime date)" + e);
            }

            // After a caught error, this returns whatever value gotoDate held when it was thrown.
            return gotoDate;
        } // DateTime GotoDateTime(DateTime date)


        /// <summary>
        /// Finds the first run not before m_ServerDate for the trigger's recursivity mode and
        /// stores it in m_NextStartDateTime, or stores DateTime.MaxValue when there is none. If an
        /// exception's original date equals that start, the exception is applied and its instance
        /// stored. The method overwrites the next start but never clears the list, so earlier
        /// instances stay stored.
        /// </summary>
        public void CalculateNextStartDateTime()
        {
            try
            {
                DateTime now = m_ServerDate;            
                DateTime dateFound = DateTime.MaxValue;
                DateTime startTime = DateTime.MaxValue;
                // Once the counter exceeds the allowed number of executions, the trigger has no
                // next start and the rest of the calculation is skipped.
                if (m_InstancesCounter > m_ScheduledTriggerBO.NumberOfExecutions)
                {
                    this.m_NextStartDateTime = DateTime.MaxValue;
                    return;
                }
                // A BeginDate in year 9999 is treated as "no start", which leaves dateFound at the
                // MaxValue marker.
                startTime = CalculateStartTime();
                if (startTime.Year != DateTime.MaxValue.Year)
                {
                    // A server date at or after EndDate means no run remains.
                    if (now < m_ScheduledTriggerBO.EndDate)
                    {
                        dateFound = startTime;
                        switch (m_ScheduledTriggerBO.Recursivity)
                        {
                            // The single run counts only if its ephemeride-adjusted time has not
                            // passed. Otherwise the trigger has no next start.
                            case RecursivityMode.OneDay:
                                dateFound = CalculateOneDay(dateFound);
                                if (dateFound < now)
                                {
                                    dateFound = DateTime.MaxValue;
                                }
                                break;
                            case RecursivityMode.Daily:
                                // Exceptions whose original date has passed but whose moved date
                                // is still ahead mark a run that has been pushed past now. The
                                // earliest such moved date becomes the origin for the daily jump
                                // below.
                                List<TriggerException> triggerExceptions = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptions = m_ScheduledTriggerBO.TriggerExceptions.FindAll(trgExp => ((trgExp.ExceptionDateTime < now) && (trgExp.UserDateTime > now)));

                                if ((triggerExceptions != null) && (triggerExceptions.Count > 0))
                                {
                                    DateTime exceptionDateFound = DateTime.MaxValue;
                                    foreach (TriggerException tE in triggerExceptions)
                                    {
                                        if (tE.UserDateTime < exceptionDateFound)
                                            exceptionDateFound = tE.UserDateTime;
                                    }
                                    if (exceptionDateFound.Year != DateTime.MaxValue.Year)
                                    {
                                        dateFound = exceptionDateFound;
                                    }

                                }

                                if (dateFound < now)
                                {
                                    // Skips whole multiples of Step days from the origin. For
                                    // example, with an origin of Mar 1 06:00, now Mar 10 12:00 and
                                    // Step 4: the gap is 9 days, and 9 / 4 * 4 = 8, giving Mar 9.
                                    // That is still before now, so CalculateDaily gives Mar 13.
                                    int nb = new TimeSpan(now.Ticks - dateFound.Ticks).Days / m_ScheduledTriggerBO.Step * m_ScheduledTriggerBO.Step;
                                    dateFound = dateFound.AddDays(nb);
                                }
                                dateFound = CalculateEphemerideDateTime(dateFound);
                                if (dateFound < now)
                                {
                                    dateFound = CalculateDaily(dateFound);
                                }
                                break;
                            case RecursivityMode.EveryWeek:
                                // If a run is pushed past now, dateFound takes an exception's
                                // original date and the weekly scan is skipped. Because each
                                // assigned original date is before now and every user date is
                                // after it, the loop keeps the first such exception in list order.
                                // The exception check further down then swaps in its moved date
                                // when the type is Moved.
                                triggerExceptions = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptions = m_ScheduledTriggerBO.TriggerExceptions.FindAll(trgExp => ((trgExp.ExceptionDateTime < now) && (trgExp.UserDateTime > now)));

                                if ((triggerExceptions != null) && (triggerExceptions.Count > 0))
                                {
                                    DateTime exceptionDateFound = DateTime.MaxValue;
                                    foreach (TriggerException tE in triggerExceptions)
                                    {
                                        if (tE.UserDateTime < exceptionDateFound)
                                            exceptionDateFound = tE.ExceptionDateTime;
                                    }
                                    dateFound = exceptionDateFound;
                                }
                                else
                                {
                                    if (dateFound < now)
                                    {
                                        // Skips whole blocks of Step weeks, then
                                        // CalculateEveryWeeks scans day by day to a selected
                                        // weekday whose run time is not before now.
                                        int nb = new TimeSpan(now.Ticks - dateFound.Ticks).Days / (m_ScheduledTriggerBO.Step * 7) * (m_ScheduledTriggerBO.Step * 7);
                                        dateFound = dateFound.AddDays(nb);
                                    }

                                    dateFound = CalculateEveryWeeks(dateFound);
                                }
                                break;
                            case RecursivityMode.EveryMonth:
                                // As in the weekly case, a run pushed past now makes dateFound the
                                // first such exception's original date. The exception check
                                // further down turns it back into the moved date for Moved
                                // exceptions.
                                triggerExceptions = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptions = m_ScheduledTriggerBO.TriggerExceptions.FindAll(trgExp => ((trgExp.ExceptionDateTime < now) && (trgExp.UserDateTime > now)));

                                if ((triggerExceptions != null) && (triggerExceptions.Count > 0))
                                {
                                    DateTime exceptionDateFound = DateTime.MaxValue;
                                    foreach (TriggerException tE in triggerExceptions)
                                    {
                                        if (tE.UserDateTime < exceptionDateFound)
                                            exceptionDateFound = tE.ExceptionDateTime;
                                    }
                                    dateFound = exceptionDateFound;
                                }
                                else
                                {
                                    // The first pass keeps BeginDate's month and only pins the
                                    // day, so a run later in the begin month is not skipped. Later
                                    // passes add Step months.
                                    bool isFirstLoop = true;
                                    do
                                    {
                                        if (!isFirstLoop)
                                            dateFound = dateFound.AddMonths(m_ScheduledTriggerBO.Step);

                                        isFirstLoop = false;
                                        switch (m_ScheduledTriggerBO.RankDay)
                                        {
                                            case RankDay.None:
                                                if (dateFound.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                                {
                                                    if (DateTime.DaysInMonth(dateFound.Year, dateFound.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                                    {
                                                        dateFound = dateFound.AddDays(m_ScheduledTriggerBO.BeginDate.Day - dateFound.Day);
                                                    }
                                                }
                                                break;
                                            case RankDay.First:
                                                // Aller au premier jour sélectionner
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                                break;
                                            case RankDay.Second:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                                                break;
                                            case RankDay.Third:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                                                break;
                                            case RankDay.Fourth:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                                                break;
                                            // The fifth occurrence is tried first. If it falls in
                                            // the next month, the next month's first occurrence
                                            // minus 7 days is the last occurrence in this month.
                                            case RankDay.Last:
                                                int month = dateFound.Month;
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);
                                                if (dateFound.Month != month)
                                                {
                                                    dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                                                }
                                                break;
                                        }
                                    }
                                    while (dateFound < m_ServerDate || dateFound < m_ScheduledTriggerBO.BeginDate);
                                    // The loop compares the pinned date before any ephemeride time
                                    // is applied. The solar time is set only once the month is
                                    // chosen.
                                    dateFound = CalculateEphemerideDateTime(dateFound);
                                }
                                break;
                            case RecursivityMode.EveryYear:
                                // The same handling of runs pushed past now as in the weekly and
                                // monthly cases: the first matching exception's original date
                                // becomes the candidate.
                                triggerExceptions = null;
                                if (m_ScheduledTriggerBO.TriggerExceptions != null)
                                    triggerExceptions = m_ScheduledTriggerBO.TriggerExceptions.FindAll(trgExp => ((trgExp.ExceptionDateTime < now) && (trgExp.UserDateTime > now)));

                                if ((triggerExceptions != null) && (triggerExceptions.Count > 0))
                                {
                                    DateTime exceptionDateFound = DateTime.MaxValue;
                                    foreach (TriggerException tE in triggerExceptions)
                                    {
                                        if (tE.UserDateTime < exceptionDateFound)
                                            exceptionDateFound = tE.ExceptionDateTime;
                                    }
                                    dateFound = exceptionDateFound;
                                }
                                else
                                {
                                    // The first pass keeps BeginDate's year. Each later pass adds
                                    // one year until the date is not before now or BeginDate.
                                    bool isFirstLoop = true;
                                    do
                                    {
                                        if (!isFirstLoop)
                                            dateFound = dateFound.AddYears(1);

                                        isFirstLoop = false;
                                        switch (m_ScheduledTriggerBO.RankDay)
                                        {
                                            case RankDay.None:
                                                if (dateFound.Day != m_ScheduledTriggerBO.BeginDate.Day)
                                                {
                                                    if (DateTime.DaysInMonth(dateFound.Year, dateFound.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                                                    {
                                                        dateFound = dateFound.AddDays(m_ScheduledTriggerBO.BeginDate.Day - dateFound.Day);
                                                    }
                                                }
                                                break;
                                            case RankDay.First:
                                                // Aller au premier jour sélectionner
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]);
                                                break;
                                            case RankDay.Second:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(7);
                                                break;
                                            case RankDay.Third:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(14);
                                                break;
                                            case RankDay.Fourth:
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(21);
                                                break;
                                            case RankDay.Last:
                                                int month = dateFound.Month;
                                                dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(28);
                                                if (dateFound.Month != month)
                                                {
                                                    dateFound = this.GetFirstDayOfMonth(dateFound, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                                                }
                                                break;
                                        }
                                    }
                                    while (dateFound < now || dateFound < m_ScheduledTriggerBO.BeginDate);
                                    dateFound = CalculateEphemerideDateTime(dateFound);
                                }
                                break;
                            case RecursivityMode.Interval:
                                // Moves in whole days from the start, keeping its time of day. For
                                // example, with a start of Jan 1 10:00 and now Jan 5 08:00, the
                                // gap is 3 whole days, and adding 4 days gives Jan 5 10:00.
                                dateFound = startTime;
                                if (dateFound < now)
                                {
                                    dateFound = dateFound.AddDays(new TimeSpan(now.Ticks - dateFound.Ticks).Days + 1);
                                }
                                break;
                        }
                    }
                    else
                    {
                        dateFound = DateTime.MaxValue;
                    }
                }

                // A run exactly at EndDate is rejected here. The single-date overload still
                // accepts a run at EndDate.
                if (dateFound < m_ScheduledTriggerBO.EndDate)
                {
                    this.m_NextStartDateTime = dateFound;
                }
                else
                {
                    this.m_NextStartDateTime = DateTime.MaxValue;
                }

                // Check if there is not had been an exception launched.
                if ((m_ScheduledTriggerBO.TriggerExceptions != null) && (m_ScheduledTriggerBO.TriggerExceptions.Count > 0))
                {
                    // Matches only on the original date. A Moved exception replaces the next start
                    // with its user date; other types keep it. The instance is stored with the
                    // exception attached, so IsTaskCancelled and the list-filling overloads find
                    // it.
                    TriggerException exception = m_ScheduledTriggerBO.TriggerExceptions.Find(exception2 => exception2.ExceptionDateTime == m_NextStartDateTime);
                    if (exception != null)
                    {
                        if (exception.ExceptionType == TriggerExceptionType.Moved)
                            m_NextStartDateTime = exception.UserDateTime;

                        AddScheduledInstance(m_NextStartDateTime, exception);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("CalculateNextStartDateTime()" + e);
            }
        } // Compute NextStartDateTime


        /// <summary>
        /// Validate Begin Date
        /// </summary>
        private DateTime CalculateStartTime()
        {
            // With ephemeride mode -1, BeginDate is used as it is. Otherwise only its calendar day
            // matters, because the time is recomputed from solar data. For example, Jun 3 14:30
            // becomes Jun 3 00:00.
            DateTime ret = DateTime.MaxValue;

            if (m_ScheduledTriggerBO.EphemerideMode == -1)
            {
                ret = m_ScheduledTriggerBO.BeginDate;
            }
            else
            {
                ret = new DateTime(m_ScheduledTriggerBO.BeginDate.Year, m_ScheduledTriggerBO.BeginDate.Month, m_ScheduledTriggerBO.BeginDate.Day, 0, 0, 0);
            }
            return ret;
        } // DateTime CalculateStartTime()


        /// <summary>
        /// Calculate time step for daily
        /// </summary>
        private DateTime CalculateDaily(DateTime startDate)
        {
            // Adds Step days. With ephemeride mode -1 the time of day is kept; otherwise the time
            // is replaced by the solar time for the new day plus the offset.
            startDate = startDate.AddDays(m_ScheduledTriggerBO.Step);
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        } // DateTime CalculateDaily(DateTime startDate)


        /// <summary>
        /// Calculate time step for one day
        /// </summary>
        private DateTime CalculateOneDay(DateTime startDate)
        {
            // A single run has no stepping, so only the ephemeride time is applied.
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        } // DateTime CalculateOneDay(DateTime startDate)


        /// <summary>
        /// Calculate time step for weekly
        /// </summary>
        private DateTime CalculateEveryWeeks(DateTime startDate)
        {
            // Check if start date has not already been reached
            DateTime now = m_ServerDate;
            // Scans day by day until the day is one of DaysOfWeek and its run time is not before
            // the server date. That run time is the ephemeride-adjusted one when a mode is set,
            // and the raw one otherwise. The result gets the ephemeride time of the chosen day.
            DateTime ephemerideDate = DateTime.MaxValue;
            if (m_ScheduledTriggerBO.EphemerideMode != -1)
            {
                // The offset is taken off so the calendar day being tested is the base day.
                // CalculateEphemerideDateTime adds the offset back when computing the run time.
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
                ephemerideDate = CalculateEphemerideDateTime(startDate);
            }

            while ((m_ScheduledTriggerBO.DaysOfWeek.Contains(startDate.DayOfWeek) == false) || 
                   ((m_ScheduledTriggerBO.EphemerideMode != -1) && (ephemerideDate < now)) ||
                   ((m_ScheduledTriggerBO.EphemerideMode == -1) && (startDate < now)))
            {
                // Weeks run Monday to Sunday here. After Sunday, Step - 1 whole weeks are skipped.
                // For example, with Step 2, Sunday plus 8 days is the Monday of the week after
                // next.
                if (startDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    startDate = startDate.AddDays(7 * (m_ScheduledTriggerBO.Step - 1) + 1);
                }
                else
                {
                    startDate = startDate.AddDays(1);
                }
                ephemerideDate = CalculateEphemerideDateTime(startDate);
            }
            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        } // DateTime CalculateEveryWeeks(DateTime startDate)


        /// <summary>
        /// Returns the first date in dateTime's month that falls on dayOfWeek, keeping hours,
        /// minutes and seconds but dropping milliseconds. At most six days are added. For example,
        /// in a month starting on a Wednesday, asking for Monday gives the 6th.
        /// </summary>
        private DateTime GetFirstDayOfMonth(DateTime dateTime, DayOfWeek dayOfWeek)
        {
            DateTime candidate = new DateTime(dateTime.Year, dateTime.Month, 1, dateTime.Hour, dateTime.Minute, dateTime.Second);
            while (candidate.DayOfWeek != dayOfWeek)
            {
                candidate = candidate.AddDays(1);
            }
            return candidate;
        }

        /// <summary>
        /// Calculate time step (each n month)
        /// </summary>
        private DateTime CalculateEveryMonth(DateTime startDate)
        {
            // Moves a previous run forward by Step months and pins the day according to RankDay,
            // using only the first entry of DaysOfWeek. The ephemeride time is applied at the end.
            // In ephemeride mode the offset is taken off first, because
            // CalculateEphemerideDateTime adds it back.
            if (m_ScheduledTriggerBO.EphemerideMode != -1)
            {
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
            }
            startDate = startDate.AddMonths(m_ScheduledTriggerBO.Step);
            switch (m_ScheduledTriggerBO.RankDay)
            {
                case RankDay.None:
                    // AddMonths clamps to short months, so BeginDate's day is restored whenever
                    // the target month is long enough.
                    if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                    {
                        if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                        {
                            startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                        }
                    }
                    break;
                case RankDay.First:
                    // Aller au premier jour sélectionner
                    startDate = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                    break;
                case RankDay.Second:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(7);
                    }
                    break;
                case RankDay.Third:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(14);
                    }
                    break;
                case RankDay.Fourth:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(21);
                    }
                    break;
                // If the fifth occurrence spills into the next month, the next month's first
                // occurrence minus 7 days is this month's last occurrence.
                case RankDay.Last:
                    {
                        int month = startDate.Month;
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(28);
                        if (startDate.Month != month)
                        {
                            startDate = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                        }
                    }
                    break;
            }

            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        } // DateTime CalculateEveryMonth(DateTime startDate)


        /// <summary>
        /// Calculate time step (each year)
        /// </summary>
        private DateTime CalculateEveryYear(DateTime startDate)
        {
            // Moves a previous run forward by exactly one year, whatever Step is, then pins the
            // day and applies the ephemeride time the same way as the monthly step.
            if (m_ScheduledTriggerBO.EphemerideMode != -1)
            {
                startDate = startDate.AddHours(-m_ScheduledTriggerBO.HourOffset);
                startDate = startDate.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
            }
            startDate = startDate.AddYears(1);

            switch (m_ScheduledTriggerBO.RankDay)
            {
                case RankDay.None:
                    // AddYears only changes the day for Feb 29. Otherwise the day can differ from
                    // BeginDate's day only after a ranked-day run, and this puts it back when the
                    // month is long enough.
                    if (startDate.Day != m_ScheduledTriggerBO.BeginDate.Day)
                    {
                        if (DateTime.DaysInMonth(startDate.Year, startDate.Month) >= m_ScheduledTriggerBO.BeginDate.Day)
                        {
                            startDate = startDate.AddDays(m_ScheduledTriggerBO.BeginDate.Day - startDate.Day);
                        }
                    }
                    break;
                case RankDay.First:
                    // Aller au premier jour sélectionner
                    startDate = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                    break;
                case RankDay.Second:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(7);
                    }
                    break;
                case RankDay.Third:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(14);
                    }
                    break;
                case RankDay.Fourth:
                    {
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(21);
                    }
                    break;
                // The fifth occurrence is tried, with the next month's first occurrence minus 7
                // days as the fallback.
                case RankDay.Last:
                    {
                        int month = startDate.Month;
                        DateTime firstWeekday = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]);
                        startDate = firstWeekday.AddDays(28);
                        if (startDate.Month != month)
                        {
                            startDate = this.GetFirstDayOfMonth(startDate, m_ScheduledTriggerBO.DaysOfWeek[0]).AddDays(-7);
                        }
                    }
                    break;
            }

            startDate = CalculateEphemerideDateTime(startDate);
            return startDate;
        } // DateTime CalculateEveryYear(DateTime startDate)


        /// <summary>
        /// Computes the single run that follows startDateTime. OneDay always gives
        /// DateTime.MaxValue, as does any result after EndDate. Errors are swallowed without
        /// logging, and whatever value had been reached still goes through the EndDate check.
        /// </summary>
        public DateTime CalculateNextStartDateTime(DateTime startDateTime)
        {
            DateTime nextStartDateTime = DateTime.MaxValue;

            try
            {
                switch (this.m_ScheduledTriggerBO.Recursivity)
                {
                    // Trigger at a specific date/time, then remove
                    case RecursivityMode.OneDay:
                        nextStartDateTime = DateTime.MaxValue;
                        break;

                    // Trigger every n days + computing based ephemerides
                    case RecursivityMode.Daily:
                        nextStartDateTime = startDateTime;
                        nextStartDateTime = this.CalculateDaily(nextStartDateTime);
                        break;

                    // Trigger every week on day(s) of week + computing based on ephemerides
                    case RecursivityMode.EveryWeek:
                        // After a Sunday, Step - 1 whole weeks are skipped; otherwise the next day
                        // is taken. CalculateEveryWeeks then scans to a selected weekday whose run
                        // is not before the server date.
                        if (startDateTime.DayOfWeek == DayOfWeek.Sunday)
                        {
                            nextStartDateTime = startDateTime.AddDays(7 * (m_ScheduledTriggerBO.Step - 1) + 1);
                        }
                        else
                        {
                            nextStartDateTime = startDateTime.AddDays(1);
                        }
                        nextStartDateTime = CalculateEveryWeeks(nextStartDateTime);
                        break;

                    // Trigger every n month on day of month + computing based on ephemerides
                    case RecursivityMode.EveryMonth:
                        nextStartDateTime = startDateTime;
                        nextStartDateTime = this.CalculateEveryMonth(nextStartDateTime);
                        break;
                    // Trigger every year + computing based on ephemerides 
                    case RecursivityMode.EveryYear:
                        nextStartDateTime = startDateTime;
                        nextStartDateTime = this.CalculateEveryYear(nextStartDateTime);
                        break;

                    case RecursivityMode.Interval:
                        // Adds the trigger's Interval TimeSpan with no ephemeride adjustment. For
                        // example, 08:00 plus 6 hours gives 14:00.
                        nextStartDateTime = startDateTime + m_ScheduledTriggerBO.Interval;
                        break;
                }
            }
            catch (Exception)
            {
            }

            // A run exactly at EndDate is still accepted. Only later dates become the year-9999
            // marker that callers test for.
            if (nextStartDateTime > m_ScheduledTriggerBO.EndDate)
            {
                nextStartDateTime = DateTime.MaxValue;
            }

            return nextStartDateTime;
        } // DateTime CalculateNextStartDateTime(DateTime startDateTime)

        /// <summary>
        /// With mode -1 the input is returned unchanged. Otherwise only its calendar day is passed,
        /// with the stored longitude and latitude, to the solar calculation. Modes 0, 1, 2 and 3
        /// choose sunrise, sunset, midnight and noon. Any other mode keeps the input date and time.
        /// The offset is then added; for example, a sunrise at 06:12 with an offset of 1 h 30 gives
        /// 07:42.
        /// </summary>
        public DateTime CalculateEphemerideDateTime(DateTime dateTime)
        {
            if (m_ScheduledTriggerBO.EphemerideMode != -1)
            {
                TimeInfoContainer tic = TimeExtendedInfo.GetTimeInfo(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day), m_Longitude, m_Latitude);
                switch (m_ScheduledTriggerBO.EphemerideMode)
                {
                    case 2:
                        dateTime = tic.MidnightTime;
                        break;
                    case 3:
                        dateTime = tic.NoonTime;
                        break;
                    case 0:
                        dateTime = tic.SunriseTime;
                        break;
                    case 1:
                        dateTime = tic.SunsetTime;
                        break;
                }
                dateTime = dateTime.AddHours(m_ScheduledTriggerBO.HourOffset);
                dateTime = dateTime.AddMinutes(m_ScheduledTriggerBO.MinuteOffset);
            }
            return dateTime;
        } // DateTime CalculateEphemerideDateTime(DateTime dateTime)

        /// <summary>
        /// Returns the earliest stored instance that has no exception or a Planned or Moved one. If
        /// no stored instance qualifies, the list is extended from its latest key until one does or
        /// the schedule ends. When the schedule ends first, the result is the last instance added
        /// by the loop or null. An empty list also gives null.
        /// </summary>
        public ScheduledTaskInstance GetNextActivatedStartDateTime()
        {
            ScheduledTaskInstance scheduledInstance = null;
            bool CalculateFlag;
            TriggerException triggerExceptionBO;
            
            lock (((ICollection)m_NextScheduledInstances).SyncRoot)
            {
                if (m_NextScheduledInstances.Count > 0)
                {
                    foreach (ScheduledTaskInstance task in m_NextScheduledInstances.Values)
                    {
                        // Year-9999 entries are the "no run" marker and are never returned as the
                        // next activated run.
                        if (task.ScheduledDateTime.Year != DateTime.MaxValue.Year)
                        {
                            if ((task.TriggerException == null) ||
                                ((task.TriggerException != null) &&
                                 ((task.TriggerException.ExceptionType == TriggerExceptionType.Planned) || (task.TriggerException.ExceptionType == TriggerExceptionType.Moved))))

                            {
                                scheduledInstance = task;
                                break;
                            }
                        }
                    }

                    if ((scheduledInstance == null) || ((scheduledInstance.ScheduledDateTime.Year == DateTime.MaxValue.Year)))
                    {
                        // Calcul de la dernière planification de la trigger
                        DateTime dateTime = m_NextScheduledInstances.Keys[m_NextScheduledInstances.Count - 1];
                        // Extending starts from the latest key, so each new date comes after every
                        // stored key, and Add cannot meet a duplicate.
                        CalculateFlag = false;
                        while (CalculateFlag == false)
                        {
                            // The offset is taken off before stepping so the ephemeride
                            // recalculation, which adds it back, starts from the base day.
                            dateTime = dateTime.AddHours(-m_ScheduledTriggerBO.HourOffset);
                            dateTime = dateTime.AddMinutes(-m_ScheduledTriggerBO.MinuteOffset);
                            dateTime = CalculateNextStartDateTime(dateTime);

                            if (dateTime.Year != DateTime.MaxValue.Year)
                            {
                                // Get any exception corresponding to next start DateTime and add the instance in scheduledInstances.
                                triggerExceptionBO = m_ScheduledTriggerBO.TriggerExceptions.Find(triggerExcep => (triggerExcep.ExceptionDateTime == dateTime));
                                // Here an exception is matched only by its original date, and the
                                // date is stored without applying a moved date. The instance is
                                // added even if its exception type makes it non-activated.
                                scheduledInstance = new ScheduledTaskInstance(m_ScheduledTriggerBO.Id, dateTime, triggerExceptionBO);
                                m_NextScheduledInstances.Add(dateTime, scheduledInstance);

                                // Stops at the first added instance that has no exception or a
                                // Planned or Moved one. Other exception types make the loop take
                                // another step.
                                if ((triggerExceptionBO == null) ||
                                    ((triggerExceptionBO != null) &&
                                     ((triggerExceptionBO.ExceptionType == TriggerExceptionType.Planned) || (triggerExceptionBO.ExceptionType == TriggerExceptionType.Moved))))

                                {
                                    CalculateFlag = true;
                                }
                            }
                            else
                                CalculateFlag = true;
                        } // while (CalculateFlag)
                    }
                }
            }

            return scheduledInstance;
        }
        #endregion Private methods

        #endregion Methodes
    }  
}
