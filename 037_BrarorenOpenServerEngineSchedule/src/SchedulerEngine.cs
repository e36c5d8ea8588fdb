/*
 * Runs a background scheduler that keeps a sorted list of timed tasks and publishes each task's
 * message when it falls due. It also publishes hour, day, month and system-time-change messages.
 * Tasks come from three places: gateway messages handled in TreatMessage (delays, cycles, fixed
 * times and unsubscriptions), cyclic and scheduled triggers loaded from the data layer in Start,
 * and the data layer's change events, which keep those triggers current along with the server
 * coordinates that scheduled tasks use. Handlers change the list under a lock on its SyncRoot, and
 * the scheduler thread takes the same lock each 500 ms cycle before walking the list from the
 * front. Start loads the list and launches the thread, Stop clears the loop flag, detaches the
 * data layer handlers and empties the list, and a system clock change recalculates every task
 * against the last trusted time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using Braroren.Framework.Messaging;
using Braroren.Open.Server.DAL.DALAccessor;
using log4net;
using Braroren.Open.Server.Engine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Microsoft.Win32;

namespace Braroren.Open.Server.Engine.SchedulerEngine
{
    /// <summary>
    /// The engine used to create timebase messages
    /// </summary>
    public class SchedulerEngine :
        ASubscriber,
        IEngine,
        ISchedulerEngine
    {
        #region Constants
        //Logger
        private static readonly log4net.ILog logger = LogManager.GetLogger("Server.Core.SchedulerEngine");

        /// <summary>
        /// Id of the engine
        /// </summary>
        public const string ENGINEID = "SchedulerEngine";
        private const string SCHEDULERTHREADNAME = "Scheduler thread to raise scheduled messages";

        /// <summary>
        /// Number of scheduler cycles between attempts to save m_SavedDateTime; since the check is
        /// strictly greater than, a save is tried on every 31st cycle, roughly every 15.5 seconds
        /// with the 500 ms sleep plus processing time.
        /// </summary>
        private static int m_SaveDateTimeNumber = 30;

        #endregion Constants

        #region Fields
        /// <summary>
        /// Reported by IsRunning; set at the top of Start and cleared in Stop, independently of
        /// whether the scheduler thread is actually alive.
        /// </summary>
        private bool m_IsRunning = false;

        // Scheduler task
        private Thread m_SchedulerThread;
        /// <summary>
        /// Loop condition of MessageSchedulation; Stop clears it, and the thread leaves at its next
        /// loop check after the current sleep.
        /// </summary>
        private bool m_ContinueWhile;

        /// <summary>
        /// Pending tasks of every kind, kept sorted so the scheduler loop can stop at the first
        /// task that is not yet due; shared by the message, data layer, system event and scheduler
        /// threads through the lock on its SyncRoot.
        /// </summary>
        private List<IScheduledTask> m_RegisteredTasks;

        // Exd server
        private double m_Longitude;
        /// <summary>
        /// Server coordinates handed to every ScheduledTask when it is built; refreshed by
        /// DataLayer_ServerChanged, which also pushes them into existing tasks.
        /// </summary>
        private double m_Latitude;

        /// <summary>
        /// Last wall-clock time taken as trustworthy; after a clock change, DelayTask and TimeTask
        /// entries are shifted relative to it in UpdateTriggersOnTimeChangedEvents.
        /// </summary>
        private DateTime m_SavedDateTime;

        /// <summary>
        /// Time whose month, day and hour were last announced by the scheduler loop; each
        /// announcement replaces it with the current time.
        /// </summary>
        private DateTime m_CurrentDate;
        /// <summary>
        /// False until the scheduler loop has sent its first hour message; Stop does not reset it,
        /// so after a Restart no second startup hour message is sent.
        /// </summary>
        private bool m_HasCurrentDateBeenInitialised;

        // Use for testing purpose
        public void Restart()
        {
            // Stop empties the list and Start reloads only data layer triggers, so delay, cyclic
            // and time tasks registered through gateway messages are gone after a restart.
            Stop();
            Start();
        }

        private int m_Delay = 500; // The system thread waits %m_Delay% ms before checking if time has changed

        /// <summary>
        /// MinValue makes the first time change event always pass the five-second filter in
        /// FireSystemTimeHasChangedMessage.
        /// </summary>
        private DateTime m_LastTimeChangeDateTime = DateTime.MinValue;
        private TimeSpan m_TimeChangeDelay = new TimeSpan(0, 0, 5); // Time Change event fires multiple times, treat it only every five seconds
        
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulerEngine"/> class.
        /// </summary>
        public SchedulerEngine()
        {
            //Update the subscribedTypesList
            m_SubscribedTypeList.Add(typeof(SequenceUnsubscriptionMessage));
            // Message types routed to this engine; TreatMessage turns each scheduler message into
            // its task kind and the unsubscription message into removals.
            m_SubscribedTypeList.Add(typeof(SchedulerDelayMessage));
            m_SubscribedTypeList.Add(typeof(SchedulerCyclicMessage));
            m_SubscribedTypeList.Add(typeof(SchedulerTimeMessage));

            m_RegisteredTasks = new List<IScheduledTask>();

            // Subscribed once per instance, here in the constructor rather than in Start, so clock
            // change events reach this instance independently of Start and Stop.
            SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);

            // Seeds the month, day and hour comparison so the loop's first pass does not report a
            // calendar change.
            m_CurrentDate = DateTime.Now;
        }

        /// <summary>
        /// Do not reimplement this methode, reimplement TreatPublicMessageInList
        /// </summary>
        /// <param name="gatewayMessages"></param>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // The catch is outside the ForEach, so an exception ends the whole batch: later
            // messages are not handled and the failing one is not acknowledged.
            try
            {
                if (gatewayMessages != null)
                {
                    gatewayMessages.ForEach(gatewayMessage =>
                    {
                        // Each message is bracketed by the base class's mark and acknowledge
                        // calls, including message types that match none of the branches.
                        MarkLastMessageTreat(gatewayMessage);

                        // Exact type matches, so subclasses of the three scheduler messages fall
                        // through unhandled, while the unsubscription branch uses is and also
                        // accepts subclasses.
                        if (gatewayMessage.GetType() == typeof(SchedulerDelayMessage))
                        {
                            RegisterMessage((SchedulerDelayMessage)gatewayMessage);
                        }
                        else if (gatewayMessage.GetType() == typeof(SchedulerCyclicMessage))
                        {
                            RegisterMessage((SchedulerCyclicMessage)gatewayMessage);
                        }
                        else if (gatewayMessage.GetType() == typeof(SchedulerTimeMessage))
                        {
                            RegisterMessage((SchedulerTimeMessage)gatewayMessage);
                        }
                        else if (gatewayMessage is SequenceUnsubscriptionMessage)
                        {
                            UnregisterMessage((SequenceUnsubscriptionMessage)gatewayMessage);
                        }

                        AckLastMessageTreat();
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine TreatMessage " + ex.Message, ex);
            }
        }

        private void RegisterMessage(SchedulerDelayMessage sRM)
        {
            // Add and re-sort happen inside the same lock, so the scheduler loop never walks an
            // unsorted list.
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.Add(new DelayTask(sRM));
                m_RegisteredTasks.Sort();
            }
        }

        private void RegisterMessage(SchedulerCyclicMessage sRM)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.Add(new CyclicTask(sRM));
                m_RegisteredTasks.Sort();
            }
        }

        private void RegisterMessage(SchedulerTimeMessage sRM)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.Add(new TimeTask(sRM));
                m_RegisteredTasks.Sort();
            }
        }

        private void UnregisterMessage(SequenceUnsubscriptionMessage sUM)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Matches are collected first because removing from the list inside List.ForEach
                // throws InvalidOperationException; every task whose Id equals the correlation id
                // is dropped, whatever its kind.
                var toRemove = new List<IScheduledTask>();

                m_RegisteredTasks.ForEach(task =>
                {
                    if (task.Id == sUM.CorrelationId)
                    {
                        toRemove.Add(task);
                    }

                });

                toRemove.ForEach(task => m_RegisteredTasks.Remove(task));
            }
        }

        private void RemoveAllTimeTasks()
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                var i = 0;

                while (i < m_RegisteredTasks.Count)
                {
                    if (m_RegisteredTasks[i] is TimeTask)
                    {
                        m_RegisteredTasks.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Body of the scheduler thread: each cycle fires and advances due tasks, maintains
        /// m_SavedDateTime, announces calendar changes, then sleeps m_Delay ms. An exception ends
        /// the thread after logging, after which Check reports false.
        /// </summary>
        private void MessageSchedulation()
        {
            try
            {
                var now = DateTime.Now;

                // The trusted-time reference starts at the moment the thread starts.
                m_SavedDateTime = now;

                var saveDateTime = 0;           // For performance, save the last datetime only every few cycles

                while (m_ContinueWhile)
                {
                    now = DateTime.Now;
                    var removeTasks = new List<IScheduledTask>();

                    // Thread Safety
                    lock (((ICollection)m_RegisteredTasks).SyncRoot)
                    {
                        var needToSort = false;

                        // Enumerates a copy, so removing or re-sorting the live list cannot
                        // invalidate the foreach.
                        var registeredTasksShallowCopy = new List<IScheduledTask>(m_RegisteredTasks);
                        foreach(var task in registeredTasksShallowCopy)
                        {
                            // Relies on the sort putting the earliest NextStartDateTime first: the
                            // first task not strictly overdue ends the pass, and a task due
                            // exactly at now waits for the next cycle.
                            if (now <= task.NextStartDateTime) break;

                            // Only tasks due within the last ten seconds and not cancelled send
                            // their message. A task due at 12:00:25 when now is 12:00:30 fires,
                            // but one due at 12:00:15 is still advanced or removed without firing,
                            // so a stalled thread or a forward clock jump does not release a
                            // backlog.
                            if (now.AddSeconds(-10) < task.NextStartDateTime && task.IsTaskCancelled == false)
                            {
                                FireMessage(task.MessageToSend);
                            }
                            
                            // Tasks flagged for removal are cleaned now but taken out of the list
                            // only after the pass; the rest compute their next start.
                            if (task.RemoveTask)
                            {
                                task.CleanTaskInstance();
                                removeTasks.Add(task);
                            }
                            else task.UpdateStartDateTime();

                            // Each processed task either moved its start or is about to be
                            // removed, so order must be restored after the pass.
                            needToSort = true;
                        }

                        removeTasks.ForEach(task => m_RegisteredTasks.Remove(task));

                        if (needToSort)
                        {
                            m_RegisteredTasks.Sort();
                        }

                        saveDateTime++;

                        if (saveDateTime > m_SaveDateTimeNumber)
                        {
                            //  To handle system time change, save the last datetime only if it moved less than a minute
                            var deltaDateTime = new TimeSpan(0, 1, 0);
                            // Saves now only when it lies within one minute of the last saved
                            // value in either direction. With about 15 s between checks, a
                            // one-hour jump leaves m_SavedDateTime at the pre-jump time, and it
                            // stays there because later deltas also exceed a minute, until
                            // UpdateTriggersOnTimeChangedEvents resets it.
                            var deltaTick = Math.Abs(now.Ticks - m_SavedDateTime.Ticks);
                            var delta = new TimeSpan(deltaTick);

                            if (delta < deltaDateTime)
                            {
                                m_SavedDateTime = now;
                            }

                            saveDateTime = 0;
                        }
                    }

                    #region Fire hour and day messages (system time messages are fired in SystemEvents_TimeChanged)

                    // Checked from the largest unit down, so one cycle sends one set only: a new
                    // month sends hour, month and day messages, a new day sends hour and day, a
                    // new hour sends hour. The hour message carries now truncated to the hour,
                    // e.g. 14:37:12 gives 14:00:00.
                    if (m_CurrentDate.Month != now.Month)
                    {
                        FireMessage(new HourHasChangedMessage(new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0)));
                        FireMessage(new MonthHasChangedMessage());
                        FireMessage(new DayHasChangedMessage());

                        m_CurrentDate = now;
                    }
                    else if (m_CurrentDate.Day != now.Day)
                    {
                        FireMessage(new HourHasChangedMessage(new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0)));
                        FireMessage(new DayHasChangedMessage());

                        m_CurrentDate = now;
                    }
                    else if (m_CurrentDate.Hour != now.Hour)
                    {
                        FireMessage(new HourHasChangedMessage(new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0)));

                        m_CurrentDate = now;
                    }

                    // Handle first time Ex'd starts
                    if (m_HasCurrentDateBeenInitialised == false)
                    {
                        // On the first pass the current hour is announced even without a change,
                        // so subscribers learn the hour at startup.
                        FireMessage(new HourHasChangedMessage(new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0)));

                        m_HasCurrentDateBeenInitialised = true;
                    }

                    #endregion

                    // Sleeping outside the lock lets handlers update the list between cycles; it
                    // also sets the longest wait before a cleared m_ContinueWhile is seen.
                    Thread.Sleep(m_Delay);
                }
            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine MessageSchedulation thread " + ex.Message, ex);
            }
        }

        #region IEngineImplementation
        /// <summary>
        /// True only while started and while the scheduler thread exists and has not ended; Join(0)
        /// returns at once, true if the thread has already finished.
        /// </summary>
        public bool Check()
        {
            //It is started
            return IsRunning && (m_SchedulerThread != null) && !m_SchedulerThread.Join(0);
        }

        public void Start()
        {
            try
            {
                // Flags are set before anything can throw, so if a later step fails the error is
                // only logged and IsRunning still reports true.
                m_IsRunning = true;
                m_ContinueWhile = true;

                // Get the server
                var exdServer = DALAccessor.Instance.DataLayer.GetExDServer();


                // Coordinates read once here feed every ScheduledTask built below and in
                // AddScheduledTrigger until a server update changes them.
                m_Latitude = exdServer.Latitude;
                m_Longitude = exdServer.Longitude;
                
                DALAccessor.Instance.DataLayer.ServerChanged += DataLayer_ServerChanged;
                
                // Load all periodic tasks
                var cylicTriggers = DALAccessor.Instance.DataLayer.GetCyclicTriggers();

                DALAccessor.Instance.DataLayer.CyclicTriggerChanged += DataLayer_CyclicTriggerChanged;

                cylicTriggers.ForEach(cyclicTrigger =>
                {
                    // Cyclic triggers with a zero delay are not registered; AddCyclicTrigger
                    // applies the same rule for later inserts.
                    if (cyclicTrigger.CyclicDelay != TimeSpan.Zero)
                        m_RegisteredTasks.Add(new CyclicTask(cyclicTrigger));
                });

                // Load all Scheduled tasks
                DALAccessor.Instance.DataLayer.ScheduledTriggerChanged += DataLayer_ScheduledTriggerChanged;
                DALAccessor.Instance.DataLayer.TriggerExceptionChanged += DataLayer_TriggerExceptionChanged;

                var scheduledTriggers = DALAccessor.Instance.DataLayer.GetScheduledTriggers();

                scheduledTriggers.ForEach(scheduledTrigger =>
                {
                    m_RegisteredTasks.Add(new ScheduledTask(scheduledTrigger, m_Latitude, m_Longitude));
                });

                // One sort after the bulk load instead of one per added task.
                m_RegisteredTasks.Sort();

                StartMessageProcessing();

                // Runs MessageSchedulation until m_ContinueWhile is cleared; IsBackground is left
                // at its default of false, so it is a foreground thread.
                m_SchedulerThread = new Thread(MessageSchedulation);
                m_SchedulerThread.Name = SCHEDULERTHREADNAME;
                m_SchedulerThread.Start();
                
            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine Start " + ex.Message, ex);
            }
        }

        #region Listen on Exd server changes

        private void DataLayer_ServerChanged(Common.Enumerations.ChangeActionEvent sourceEvent, ServerBOV4 source)
        {
            try
            {
                // Only Update is handled; any other action on the server is ignored.
                switch (sourceEvent)
                {
                    case Common.Enumerations.ChangeActionEvent.Update:
                        {
                            // Nothing changes unless longitude or latitude actually differ. Then
                            // every ScheduledTask receives the new coordinates, and those whose
                            // EphemerideMode is not -1 get their stored trigger exceptions removed
                            // through the data layer, their cached instances cleared and their
                            // next start recalculated, before one final sort.
                            if((source.Longitude != m_Longitude) || (source.Latitude != m_Latitude))
                            {
                                // Update the latitude and longitude between all tasks for calculation
                                m_Longitude = source.Longitude;
                                m_Latitude = source.Latitude;

                                lock (((ICollection)m_RegisteredTasks).SyncRoot)
                                {
                                m_RegisteredTasks.ForEach(scheduledTask =>
                                {
                                    if (scheduledTask is ScheduledTask)
                                    {
                                        var task = (ScheduledTask)scheduledTask;

                                        task.Longitude = m_Longitude;
                                        task.Latitude = m_Latitude;

                                        if (task.ScheduledTriggerBO.EphemerideMode != -1)
                                        {
                                            // Clear all the exeptions if they exist
                                            if (task.ScheduledTriggerBO.TriggerExceptions != null && task.ScheduledTriggerBO.TriggerExceptions.Count > 0)
                                                DALAccessor.Instance.DataLayer.RemoveTriggerException(task.ScheduledTriggerBO.Id);

                                            task.ClearNextInstances();

                                            task.CalculateNextStartDateTime();
                                        }
                                    }
                                });

                                m_RegisteredTasks.Sort();
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine DataLayer_ServerChanged " + ex.Message, ex);
            }            
        }
        #endregion

        #region Listen on Cyclic and Scheduled changes

        private void DataLayer_CyclicTriggerChanged(Common.Enumerations.ChangeActionEvent sourceEvent, CyclicTriggerBO source)
        {
            try
            {
                // Insert, Delete and Update go to the helpers below; other actions are ignored,
                // and exceptions are logged and swallowed so they do not propagate back to the
                // code raising the event.
                switch (sourceEvent)
                {
                    case Common.Enumerations.ChangeActionEvent.Insert:
                        {
                            AddCyclicTrigger(source);

                            break;
                        }
                    case Common.Enumerations.ChangeActionEvent.Delete:
                        {
                            RemoveCyclicTrigger(source);

                            break;
                        }
                    case Common.Enumerations.ChangeActionEvent.Update:
                        {
                            UpdateCyclicTrigger(source);

                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine DataLayer_CyclicTriggerChanged " + ex.Message, ex);
            }
        }

        private void AddCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                if (cyclicTrigger.CyclicDelay != TimeSpan.Zero)
                {
                    m_RegisteredTasks.Add(new CyclicTask(cyclicTrigger));
                    m_RegisteredTasks.Sort();
                }
            }
        }

        private void RemoveCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Removes every task of exact type CyclicTask built from this trigger id; removal
                // keeps the remaining order, so no sort is needed.
                m_RegisteredTasks.RemoveAll(scheduledTask =>
                    scheduledTask.GetType() == typeof(CyclicTask) && ((CyclicTask)scheduledTask).CyclicTriggerBO.Id == cyclicTrigger.Id);
            }
        }

        private void UpdateCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Only an existing task is updated: unlike UpdateScheduledTrigger, a missing one,
                // such as a trigger skipped at insert for its zero delay, is not added, and a new
                // zero delay does not remove an existing task.
                var task = m_RegisteredTasks.Find(scheduledTask => scheduledTask is CyclicTask && ((CyclicTask)scheduledTask).CyclicTriggerBO.Id == cyclicTrigger.Id);

                if (task != null)
                {
                    ((CyclicTask)task).CyclicTriggerBO = cyclicTrigger;
                    // The trigger data is replaced before the start is recomputed, then the list
                    // is re-sorted so the loop sees the new position.
                    task.CalculateNextStartDateTime();
                    m_RegisteredTasks.Sort();
                }
            }
        }

        private void DataLayer_ScheduledTriggerChanged(Common.Enumerations.ChangeActionEvent sourceEvent, ScheduledTriggerBO source)
        {
            try
            {
                switch (sourceEvent)
                {
                    case Common.Enumerations.ChangeActionEvent.Insert:
                        {
                            AddScheduledTrigger(source);

                            break;
                        }
                    case Common.Enumerations.ChangeActionEvent.Delete:
                        {
                            RemoveScheduledTrigger(source);

                            break;
                        }
                    case Common.Enumerations.ChangeActionEvent.Update:
                        {
                            UpdateScheduledTrigger(source);
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine DataLayer_ScheduledTriggerChanged " + ex.Message, ex);
            }
        }

        private void AddScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Built with the current server coordinates held in the fields.
                m_RegisteredTasks.Add(new ScheduledTask(scheduledTrigger, m_Latitude, m_Longitude));
                m_RegisteredTasks.Sort();
            }
        }

        private void RemoveScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Every ScheduledTask for the trigger id is removed; the remaining order is kept,
                // so no sort follows.
                m_RegisteredTasks.RemoveAll(schTask =>
                    schTask is ScheduledTask && ((ScheduledTask)schTask).ScheduledTriggerBO.Id == scheduledTrigger.Id);
            }
        }

        private void UpdateScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {

            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                var task = m_RegisteredTasks.Find(scheduledT => scheduledT is ScheduledTask && ((ScheduledTask)scheduledT).ScheduledTriggerBO.Id == scheduledTrigger.Id);

                // An update for a trigger with no registered task is treated as an insert.
                if (task == null)
                {
                    task = new ScheduledTask(scheduledTrigger, m_Latitude, m_Longitude);
                    m_RegisteredTasks.Add(task);
                }
                else if (task != null)
                {
                    var schTask = (ScheduledTask)task;
                    schTask.ScheduledTriggerBO = scheduledTrigger;
                    // A changed trigger drops its in-memory exceptions and cached instances and
                    // then recomputes its start; the exceptions are not reloaded here.
                    schTask.ClearExceptions();
                    schTask.ClearNextInstances();
                    task.CalculateNextStartDateTime();
                }

                m_RegisteredTasks.Sort();
            }
        }

        private void DataLayer_TriggerExceptionChanged(Common.Enumerations.ChangeActionEvent sourceEvent, TriggerExceptionBO source)
        {
            try
            {
                // Null sources and any action other than Insert or Delete are ignored. Each case
                // sorts in a second lock after the helper has released its own, since adding or
                // removing an exception can move the task's next start.
                if (source != null)
                {
                    switch (sourceEvent)
                    {
                        case Common.Enumerations.ChangeActionEvent.Insert:
                            AddTriggerException(source);

                            lock (((ICollection)m_RegisteredTasks).SyncRoot)
                            {
                                m_RegisteredTasks.Sort(); 
                            }

                            break;
                        case Common.Enumerations.ChangeActionEvent.Delete:
                            RemoveTriggerException(source);

                            lock (((ICollection)m_RegisteredTasks).SyncRoot)
                            {
                                m_RegisteredTasks.Sort();
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SchedulerEngine DataLayer_TriggerExceptionChanged " + ex.Message, ex);
            }
        }

        private void AddTriggerException(TriggerExceptionBO source)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Matches the task's Id against TriggerId; an exception for a trigger with no
                // registered ScheduledTask is dropped.
                var task = m_RegisteredTasks.Find(scheduledT => scheduledT is ScheduledTask && scheduledT.Id == source.TriggerId);

                if (task != null)
                {
                    ((ScheduledTask)task).AddScheduledException(source);
                }
            }
        }

        private void RemoveTriggerException(TriggerExceptionBO source)
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                // Finds the first task of exact type ScheduledTask with a matching Id; when none
                // exists the removal does nothing.
                var task = (ScheduledTask)m_RegisteredTasks.Find(schTask => schTask.Id == source.TriggerId && schTask.GetType() == typeof(ScheduledTask));

                if (task != null)
                {
                    task.RemoveScheduledException(source);
                }
            }
        }
        #endregion
        public void Stop()
        {
            // Order: base-class message processing stops, the loop flag is cleared, the data layer
            // handlers are detached, then the list is emptied under the lock, so a scheduler cycle
            // that is still running finds nothing to fire. Stop does not wait for the thread to
            // end.
            StopMessageProcessing();

            m_IsRunning = false;
            m_ContinueWhile = false;

            DALAccessor.Instance.DataLayer.ServerChanged -= DataLayer_ServerChanged;
            DALAccessor.Instance.DataLayer.CyclicTriggerChanged -= DataLayer_CyclicTriggerChanged;
            DALAccessor.Instance.DataLayer.ScheduledTriggerChanged -= DataLayer_ScheduledTriggerChanged;
            DALAccessor.Instance.DataLayer.TriggerExceptionChanged -= DataLayer_TriggerExceptionChanged;

            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.Clear(); 
            }
        }

        public void UpdateTriggers()
        {
            // Public entry to recalculate every task; the system time change handler goes through
            // this same path.
            UpdateTriggersOnTimeChangedEvents();
        }

        public string Description
        {
            get { return "The engine used to scheduled messages"; }
        }

        public bool IsRunning
        {
            get { return m_IsRunning; }
        }
        
        #endregion IEngineImplementation

        #region ISchedulerService implementation

        /// <summary>
        /// Returns a list of DateTime of activation for tasks
        /// </summary>
        /// <param name="tasks">If null examinates all understanding tasks else only for these tasks</param>
        /// <param name="count">Number of result</param>
        /// <returns></returns>
        public List<ScheduledTaskInstanceBO> GetNextStartDateTime(List<Guid> tasks, int count)
        {
            // Each matching ScheduledTask is asked for count instances, and the merged list is
            // sorted and cut to count; e.g. three tasks returning five each with count 5 give
            // fifteen, of which the five earliest are returned. A null filter includes every
            // ScheduledTask, and a null result from a task adds nothing.
            var scheduledDateTimes = new List<ScheduledTaskInstanceBO>();

            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.ForEach(scheduledTask =>
                    {
                        if (scheduledTask is ScheduledTask && (tasks == null || tasks.Contains(((ScheduledTask)scheduledTask).Id)))
                        {
                            var result = ((ScheduledTask)scheduledTask).CalculateNextStartDateTime(count);

                            if (result != null)
                                scheduledDateTimes.AddRange(result);
                        }
                    }
                );
            }

            // Sorting and trimming run outside the lock because they touch only the local list.
            scheduledDateTimes.Sort();

            if (scheduledDateTimes.Count > count)
            {
                scheduledDateTimes = scheduledDateTimes.GetRange(0, count);
            }

            return scheduledDateTimes;
        }

        /// <summary>
        /// Returns the next activation of the first scheduled tasks belonging to the given triggers
        /// </summary>
        /// <param name="count">Number of registered tasks to examine</param>
        /// <param name="triggers">Triggers to consider</param>
        /// <returns></returns>
        public Dictionary<Guid, ScheduledTaskInstanceBO> GetNextScheduledTasks(int count, List<Guid> triggers)
        {
            var schDates = new Dictionary<Guid, ScheduledTaskInstanceBO>();

            if (count > 0)
            {
                lock (((ICollection)m_RegisteredTasks).SyncRoot)
                {
                    // count bounds the positions examined in the sorted list, not the number of
                    // results: with count 3 and a list of a cyclic task, scheduled A, a delay task
                    // and scheduled B, only A is returned.
                    if (count > m_RegisteredTasks.Count)
                        count = m_RegisteredTasks.Count;

                    for (int i = 0; i < count; i++)
                    {
                        // The filter compares the task's Id, while the dictionary key below is its
                        // trigger's Id; two examined tasks with the same trigger Id make
                        // Dictionary.Add throw ArgumentException.
                        if (m_RegisteredTasks[i] != null && m_RegisteredTasks[i] is ScheduledTask && (triggers.Contains(m_RegisteredTasks[i].Id)))
                        {
                            var task = (ScheduledTask)m_RegisteredTasks[i];   
                            schDates.Add(task.ScheduledTriggerBO.Id, task.GetNextActivatedStartDateTime());
                        }
                    }
                }
            }

            return schDates;
        }

        /// <summary>
        /// Returns the next activation of the first scheduled tasks
        /// </summary>
        /// <param name="count">Number of registered tasks to examine</param>
        /// <returns></returns>
        public Dictionary<Guid, ScheduledTaskInstanceBO> GetNextScheduledTasks(int count)
        {
            // Same walk as the overload above without the trigger filter, so every ScheduledTask
            // among the first count positions is returned.
            var schDates = new Dictionary<Guid, ScheduledTaskInstanceBO>();

            if (count > 0)
            {
                lock (((ICollection)m_RegisteredTasks).SyncRoot)
                {
                    if (count > m_RegisteredTasks.Count)
                        count = m_RegisteredTasks.Count;

                    for (int i = 0; i < count; i++)
                    {
                        if (m_RegisteredTasks[i] != null && m_RegisteredTasks[i] is ScheduledTask)
                        {
                            var task = (ScheduledTask)m_RegisteredTasks[i];
                            schDates.Add(task.ScheduledTriggerBO.Id, task.GetNextActivatedStartDateTime());
                        }
                    }
                }
            }

            return schDates;
        }

        public ScheduledTaskInstanceBO GetNextLaunchDate(List<Guid> taskId)
        {
            // Returns the instance with the earliest ScheduledDateTime among ScheduledTasks whose
            // trigger id is listed, or null when none match; on a tie the one found first in list
            // order is kept, because the comparison is strict.
            ScheduledTaskInstanceBO nextTaskInstance = null;

            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                m_RegisteredTasks.ForEach(schTask =>
                {
                    if (schTask is ScheduledTask)
                    {
                        ScheduledTask task = (ScheduledTask)schTask;

                        if (taskId.Contains(task.ScheduledTriggerBO.Id))
                        {
                            ScheduledTaskInstanceBO localNextTaskInstance = task.GetNextActivatedStartDateTime();

                            if (nextTaskInstance == null)
                            {
                                nextTaskInstance = localNextTaskInstance;
                            }
                            else
                            {
                                if (localNextTaskInstance.ScheduledDateTime < nextTaskInstance.ScheduledDateTime)
                                {
                                    nextTaskInstance = localNextTaskInstance;
                                }
                            }
                        }
                    }
                });
            }

            return nextTaskInstance;

        }

        public SequenceInstanceBO GetSequenceInstanceState(int sequenceId, string patternId, DateTime dateTime)
        {
            return null;
        }
        #endregion ISchedulerService implementation

        #region System time management

        /// <summary>
        /// Handle time change event on system
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            FireSystemTimeHasChangedMessage();
        }

        /// <summary>
        /// Every event updates m_LastTimeChangeDateTime, so a burst of events is handled once, at
        /// its start: events at 0, 2, 4 and 10 s act at 0 and 10 only, since 10 is six seconds
        /// after 4. Math.Abs lets backward clock moves count too.
        /// </summary>
        private void FireSystemTimeHasChangedMessage()
        {
            var now = DateTime.Now;
            var deltaTick = Math.Abs(now.Ticks - m_LastTimeChangeDateTime.Ticks);

            // Time Change event fires multiple times, treat it only every five seconds
            if (deltaTick > m_TimeChangeDelay.Ticks)
            {
                //  Send messages depending on time states (BRIGHT etc.)
                UpdateTriggers();
                //BRIGHT UPDATE
                SystemTimeHasChangedMessage message = new SystemTimeHasChangedMessage();
                this.FireMessage(message);
            }

            m_LastTimeChangeDateTime = now;
        }

        /// <summary>
        /// Recalculates every task after a clock change, dispatched by exact type. Scheduled tasks
        /// drop cached instances and recompute, cyclic tasks recompute, delay and time tasks are
        /// shifted using the pre-change reference m_SavedDateTime and the current time, and any
        /// other kind simply advances.
        /// </summary>
        private void UpdateTriggersOnTimeChangedEvents()
        {
            lock (((ICollection)m_RegisteredTasks).SyncRoot)
            {
                var now = DateTime.Now;

                m_RegisteredTasks.ForEach(task =>
                    {
                        if (task.GetType() == typeof(ScheduledTask))
                        {
                            ScheduledTask schTask = (ScheduledTask)task;

                            schTask.ClearNextInstances();
                            schTask.CalculateNextStartDateTime();
                        }
                        else if (task.GetType() == typeof(CyclicTask))
                        {
                            CyclicTask schTask = (CyclicTask)task;
                            schTask.CalculateNextStartDateTime();
                        }
                        else if (task.GetType() == typeof(DelayTask))
                        {
                            DelayTask schTask = (DelayTask)task;
                            schTask.UpdateStartDateTime(m_SavedDateTime, now);
                        }
                        else if (task.GetType() == typeof(TimeTask))
                        {
                            TimeTask schTask = (TimeTask)task;
                            schTask.UpdateStartDateTime(m_SavedDateTime, now);
                        }
                        else
                        {
                            task.UpdateStartDateTime();
                        }
                    });

                // The new time becomes the trusted reference, which lets the loop resume saving it
                // after a jump; a single sort then restores order.
                m_SavedDateTime = now;

                m_RegisteredTasks.Sort();
            }
        }
        
        #endregion System time management
    }
}
