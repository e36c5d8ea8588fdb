/*
 * Keeps each sequence's Trigger object keyed by sequence id, plus two lists loaded from the data
 * layer at construction: sequence-bound scheduler actions (cyclic and scheduled) and house-status
 * scheduled actions. Data-layer change events keep these lists current. Every add or remove of a
 * sequence's triggers is announced through SequenceTriggerModification. Trigger completions are
 * forwarded through SequenceTriggerDone, and scheduler task-done messages are matched by trigger
 * id to either a sequence or a house status. Bookmarks are queued under a lock and drained by one
 * background thread that an AutoResetEvent wakes. Each collection is guarded by locking its
 * SyncRoot.
 */
using System;
using System.Collections;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System.Collections.Generic;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Threading;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using System.Linq;
using log4net;

namespace Braroren.Open.Server.Engine.SequenceEngine.Trigger
{
    public class TriggerManager
    {
        #region constants
        /// <summary>
        /// Name given to the background bookmark thread so it can be told apart in debuggers and
        /// logs.
        /// </summary>
        private const string TRIGGERTHREADNAME = "Thread used to proccess the sequence triggers";
        #endregion

        #region private logger

        /// <summary>
        /// Shared by all instances and writes to the named scheduler engine logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SchedulerEngine");

        #endregion

        #region Events

        /// <summary>
        /// Raised with a sequence id, its new status and an optional pending event. It carries
        /// results forwarded from Trigger objects and also scheduled-task completions, which pass a
        /// null event.
        /// </summary>
        public event Action<int, SequenceStatus, ISequenceEvent> SequenceTriggerDone;

        /// <summary>
        /// Raised with the house status value bound to a scheduled task that completed and matched
        /// no sequence action.
        /// </summary>
        public event Action<int> HouseStatusTriggerReceived;

        /// <summary>
        /// Raised on the caller's thread each time a sequence gains or loses a trigger relation; it
        /// is often raised while a collection lock is held.
        /// </summary>
        public event Action<int, ChangeActionEvent> SequenceTriggerModification;

        #endregion

        #region members

        /// <summary>
        /// Passed unchanged to each Trigger that is built.
        /// </summary>
        private SequenceDataManager m_SequenceDataModel;
        /// <summary>
        /// One Trigger group per sequence id; a sequence can hold at most one entry.
        /// </summary>
        private Dictionary<int, Trigger> m_Triggers;
        private SendMessageCallback m_SendMessage;
        private List<IBookmark> m_TriggerBookmarks;
        /// <summary>
        /// Null until the first bookmark arrives, and replaced whenever the previous thread has
        /// ended.
        /// </summary>
        private Thread m_BookmarkProcessor;
        /// <summary>
        /// Despite its name, this is signaled both when bookmarks are queued and when Stop asks the
        /// thread to end; the thread waits on it before each drain.
        /// </summary>
        private AutoResetEvent m_ProcessThreadStopped;
        /// <summary>
        /// Loop flag for BookmarkProcessing, set true just before a new thread starts and false by
        /// Stop.
        /// </summary>
        private bool m_ContinueProcessing;
        /// <summary>
        /// Holds the cyclic and scheduled actions in one list; lookups match on TriggerId, and add
        /// events only append an id not yet present.
        /// </summary>
        private List<SequenceTriggeredActionBO> m_SchedulerActions;
        /// <summary>
        /// Some methods lock this list's own SyncRoot and others lock the scheduler action list's
        /// SyncRoot.
        /// </summary>
        private List<HouseStatusTriggeredActionBO> m_HouseStatusScheduledAction;
        #endregion

        #region Contructor

        /// <summary>
        /// The event is created non-signaled so a new processing thread blocks until the first Set.
        /// </summary>
        public TriggerManager(SequenceDataManager sequenceDataManager, SendMessageCallback sendMessage)
        {
            m_Triggers = new Dictionary<int, Trigger>();
            m_SendMessage = sendMessage;
            m_SequenceDataModel = sequenceDataManager;
            m_TriggerBookmarks = new List<IBookmark>();
            m_ProcessThreadStopped = new AutoResetEvent(false);
            // Runs last because the data-layer handlers it hooks touch the collections created
            // above.
            InitializeSchedulerTrigger();
        }

        #endregion

        #region private methods

        private void InitializeSchedulerTrigger()
        {
            // The list returned for cyclic actions becomes the combined list, and scheduled
            // actions are appended to it.
            m_SchedulerActions = DALAccessor.Instance.DataLayer.GetCyclicActions();
            m_SchedulerActions.AddRange(DALAccessor.Instance.DataLayer.GetScheduledActions());
            m_HouseStatusScheduledAction = DALAccessor.Instance.DataLayer.GetScheduledHouseStatus();
            // The handlers are attached to the shared data layer singleton, so they can run on the
            // data layer's threads at any time after this point.
            DALAccessor.Instance.DataLayer.CyclicActionChanged += new DataSourceChangedEventHandler<SequenceTriggeredActionBO>(DataLayer_CyclicActionChanged);
            DALAccessor.Instance.DataLayer.ScheduledActionChanged += new DataSourceChangedEventHandler<SequenceTriggeredActionBO>(DataLayer_ScheduledActionChanged);
            DALAccessor.Instance.DataLayer.CyclicTriggerChanged += new DataSourceChangedEventHandler<CyclicTriggerBO>(DataLayer_CyclicTriggerChanged);
            DALAccessor.Instance.DataLayer.ScheduledTriggerChanged += new DataSourceChangedEventHandler<ScheduledTriggerBO>(DataLayer_ScheduledTriggerChanged);
            DALAccessor.Instance.DataLayer.ScheduledHouseStatusChanged += new DataSourceChangedEventHandler<HouseStatusTriggeredActionBO>(DataLayer_ScheduledHouseStatusChanged);
            DALAccessor.Instance.DataLayer.TriggerExceptionChanged += new DataSourceChangedEventHandler<TriggerExceptionBO>(DataLayer_TriggerExceptionChanged);
        }

        #region AUXILLIARY METHODS

        /// <summary>
        /// Announces an Add for every loaded action whose sequence id is positive. A sequence bound
        /// to several actions is announced once per action; for example, actions for sequences 5, 5
        /// and 7 raise three events.
        /// </summary>
        public void ComputeSequenceTriggersRelations()
        {
            lock (((ICollection)m_SchedulerActions).SyncRoot)
                m_SchedulerActions.ForEach(cyclicTrigger =>
               {
                   if (cyclicTrigger.SequenceAction != null && cyclicTrigger.SequenceAction.SequenceId > 0)
                       FireSequenceTriggerModification(cyclicTrigger.SequenceAction.SequenceId, ChangeActionEvent.Add);
               });
        }

        #endregion

        #region sequence based methods

        /// <summary>
        /// subscribe the sequence to its triggers
        /// replace old one with current instance
        /// </summary>
        /// <param name="sequenceId">the sequence identifier</param>
        /// <param name="workflowId">the sequence mandatory workflow id</param>
        /// <param name="triggerDefinition">the sequence triggers definition</param>
        public void SubscribeSequence(int sequenceId, string workflowId, XElement triggerDefinition)
        {
            // A definition with no child node creates no Trigger and raises no event.
            if (triggerDefinition != null && triggerDefinition.FirstNode != null)
            {

                lock (((ICollection)m_Triggers).SyncRoot)
                {
                    // An id already present is left untouched, and nothing is replaced here;
                    // UpdateSequenceTrigger is the path that swaps an existing group.
                    if (!m_Triggers.ContainsKey(sequenceId))
                    {
                        Trigger triggerGroup = new Trigger(sequenceId, workflowId, m_SequenceDataModel, triggerDefinition, m_SendMessage, this);
                        if (triggerGroup != null)
                        {
                            // used to redirect data from the trigger
                            triggerGroup.SequenceTriggerDone += new Action<int, SequenceStatus, ISequenceEvent>(OnSequenceTriggerDone);
                            // add the trigger to the dictionary
                            m_Triggers.Add(sequenceId, triggerGroup);
                            // Raised inside the dictionary lock, so handlers must not wait on
                            // another thread that needs this lock.
                            FireSequenceTriggerModification(sequenceId, ChangeActionEvent.Add);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays a Trigger group's result to this manager's subscribers; it does nothing when no
        /// one is subscribed.
        /// </summary>
        private void OnSequenceTriggerDone(int sequenceId, SequenceStatus newStatus, ISequenceEvent eventPending)
        {
            if (SequenceTriggerDone != null)
            {
                SequenceTriggerDone(sequenceId, newStatus, eventPending);
            }
        }

        /// <summary>
        /// fore the update of the subscription
        /// </summary>
        /// <param name="sequenceId">the sequence identifier</param>
        /// <param name="workflowId">the new sequence workflow to be subscribed with</param>
        /// <param name="triggerDefinition">the sequence triggers definition</param>
        public void UpdateSequenceTrigger(int sequenceId, string workflowId, XElement triggerDefinition)
        {
            // Removing the old group and adding the new one under a single lock means no other
            // caller sees the id missing in between.
            lock (((ICollection)m_Triggers).SyncRoot)
            {
                // first remove the old subscription
                Trigger oldTriggerGroup = null;
                // Only a sequence that is already subscribed is rebuilt; an unknown id is ignored
                // and no modification event is raised.
                if (m_Triggers.TryGetValue(sequenceId, out oldTriggerGroup))
                {
                    // dettach feedback
                    oldTriggerGroup.SequenceTriggerDone -= new Action<int, SequenceStatus, ISequenceEvent>(OnSequenceTriggerDone);
                    // remove the registeration
                    oldTriggerGroup.UnregisterTriggers();
                    // remove the old trigger from the dictionary
                    m_Triggers.Remove(sequenceId);
                    oldTriggerGroup = null;

                    // subscribe the new key
                    Trigger newTriggers = new Trigger(sequenceId, workflowId, m_SequenceDataModel, triggerDefinition, m_SendMessage, this);
                    m_Triggers.Add(sequenceId, newTriggers);
                    newTriggers.SequenceTriggerDone += new Action<int, SequenceStatus, ISequenceEvent>(OnSequenceTriggerDone);
                }
            }
        }

        /// <summary>
        /// clean the subscription
        /// </summary>
        /// <param name="sequenceId">the sequence identifier</param>
        public void CleanSequenceTrigger(int sequenceId)
        {
            // Unlike UnsubscribeSequence, this keeps the sequence's scheduler actions in the list,
            // so GetSequenceTriggers still reports them.
            lock (((ICollection)m_Triggers).SyncRoot)
            {
                // remove the old subscription
                Trigger oldTriggerGroup = null;
                if (m_Triggers.TryGetValue(sequenceId, out oldTriggerGroup))
                {
                    // dettach feedback
                    oldTriggerGroup.SequenceTriggerDone -= new Action<int, SequenceStatus, ISequenceEvent>(OnSequenceTriggerDone);
                    // remove the registeration
                    oldTriggerGroup.UnregisterTriggers();
                    // remove the old trigger from the dictionary
                    m_Triggers.Remove(sequenceId);
                    FireSequenceTriggerModification(sequenceId, ChangeActionEvent.Remove);
                    oldTriggerGroup = null;
                }
            }
        }

        /// <summary>
        /// unsubscribe the sequence
        /// </summary>
        /// <param name="sequenceId">the sequence identifier to unsubscribe</param>
        public void UnsubscribeSequence(int sequenceId)
        {
            // Drops the Trigger group first, then, under a separate lock, drops every scheduler
            // action bound to this sequence id.
            lock (((ICollection)m_Triggers).SyncRoot)
            {
                // remove the registeration
                Trigger oldTriggerGroup = null;
                if (m_Triggers.TryGetValue(sequenceId, out oldTriggerGroup))
                {
                    oldTriggerGroup.UnregisterTriggers();
                    // remove the old trigger from the dictionary
                    m_Triggers.Remove(sequenceId);
                    FireSequenceTriggerModification(sequenceId, ChangeActionEvent.Remove);
                }
            }

            // RemoveAll reads SequenceAction on each action, so each action here is expected to
            // have a SequenceAction.
            lock (((ICollection)m_SchedulerActions).SyncRoot)
                m_SchedulerActions.RemoveAll(stabo => stabo.SequenceAction.SequenceId == sequenceId);
        }

        /// <summary>
        /// clean the trigger manager : unregister all triggers
        /// </summary>
        public void CleanTriggerManager()
        {
            // Unregisters every group and empties the dictionary without raising any modification
            // event.
            lock (((ICollection)m_Triggers).SyncRoot)
            {
                foreach (Trigger triggerGroup in m_Triggers.Values)
                {
                    triggerGroup.UnregisterTriggers();
                }
                m_Triggers.Clear();
            }
        }

        /// <summary>
        /// Stop the Trigger Group
        /// </summary>
        public void Stop()
        {
            // Clears pending bookmarks before waking the thread, so its final pass drains an empty
            // list and then exits the loop on the false flag.
            CleanTriggerManager();
            lock (((ICollection)m_TriggerBookmarks).SyncRoot)
            {
                m_TriggerBookmarks.Clear();
            }
            m_ContinueProcessing = false;
            m_ProcessThreadStopped.Set();
        }

        #endregion

        #endregion

        #region Treatment trigger methods
        /// <summary>
        /// Treatment of the trigger bookmark
        /// </summary>
        /// <param name="bookmark">trigger bookmark</param>
        public void TreatBookmark(IBookmark bookmark)
        {
            // Any number of bookmarks can be queued before the thread runs; the thread drains them
            // all in one pass.
            lock (((ICollection)m_TriggerBookmarks).SyncRoot)
            {
                m_TriggerBookmarks.Add(bookmark);
            }
            // Starts the new thread
            try
            {
                // Join(0) returns true without blocking when the previous thread has ended, for
                // example after an exception, so a fresh thread replaces it.
                if (this.m_BookmarkProcessor == null || this.m_BookmarkProcessor.Join(0))
                {
                    this.m_BookmarkProcessor = new Thread(this.BookmarkProcessing);
                    this.m_BookmarkProcessor.IsBackground = true;
                    this.m_BookmarkProcessor.Name = TRIGGERTHREADNAME;
                    this.m_ContinueProcessing = true;
                    this.m_BookmarkProcessor.Start();
                }
                // Several Sets before the thread waits collapse into one wake-up. No bookmark is
                // lost, because each wake-up copies the whole queue.
                m_ProcessThreadStopped.Set();
            }
            catch (Exception exception)
            {
                // Errors from starting the thread are only logged; the bookmark stays queued for
                // the next wake-up.
                logger.Error("Trigger Manager ThreatBookmark " + exception.Message);
            }
        }
        /// <summary>
        /// Bookmark thread method
        /// </summary>
        private void BookmarkProcessing()
        {
            try
            {
                // GetHashCode of the thread object is logged as its identifier.
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + "Bookmark Processing Start Thread ID : " + Thread.CurrentThread.GetHashCode());
                }
                // The flag is checked only after a full pass, so a pass that has started always
                // finishes its copied batch.
                while (m_ContinueProcessing)
                {
                    // wait until new bookmarks are signaled
                    m_ProcessThreadStopped.WaitOne();
                    List<IBookmark> bookmarks = null;
                    lock (((ICollection)m_TriggerBookmarks).SyncRoot)
                    {
                        // Copying and clearing under the lock lets ContinueAt run without the lock
                        // held, so new bookmarks can be queued meanwhile.
                        bookmarks = new List<IBookmark>(m_TriggerBookmarks);
                        m_TriggerBookmarks.Clear();
                    }
                    // treat the bookmarks received
                    bookmarks.ForEach(bookmark => bookmark.ContinueAt(bookmark));
                }
            }
            catch (Exception exception)
            {
                // Any exception from ContinueAt ends the thread; the next TreatBookmark call
                // starts a new one.
                logger.Error("Trigger Manager BookmarkProcessing thread " + exception.Message, exception);
            }
        }
        #endregion

        #region Scheduler methods

        /// <summary>
        /// Runs for every change kind. Each sequence bound to the exception's trigger gets a
        /// history modification record; with one trigger id, at most one sequence matches.
        /// </summary>
        private void DataLayer_TriggerExceptionChanged(ChangeActionEvent sourceEvent, TriggerExceptionBO source)
        {
            Dictionary<Guid, int> sequencesDict = GetSequencesForScheduledTasks(new List<Guid>() { source.TriggerId });
            // create a new list in order to avoid work on the current one which can be modified during the iteration
            List<int> sequenceIDList = new List<int>(sequencesDict.Values);
            // treat through all actions left in the list
            sequenceIDList.ForEach((sequenceID) =>
            {
                DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.Sequence, sequenceID.ToString());
            });
        }

        /// <summary>
        /// Only Add is handled; house-status actions leave the list through
        /// RemoveScheduledTriggerSubscription when their scheduled trigger is removed.
        /// </summary>
        private void DataLayer_ScheduledHouseStatusChanged(ChangeActionEvent sourceEvent, HouseStatusTriggeredActionBO source)
        {
            if (source != null)
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.Add:
                        AddNewTriggeredAction(source);
                        break;
                }
            }
        }
        /// <summary>
        /// update the add the new action
        /// </summary>
        /// <param name="newAction">the new action</param>
        private void AddNewTriggeredAction(HouseStatusTriggeredActionBO newAction)
        {

            // The duplicate check searches the house status list; the lock is on the sequence
            // action list, which the house status readers also lock.
            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // check if the trigger exist and if not store it into the list
                HouseStatusTriggeredActionBO existingAction = m_HouseStatusScheduledAction.Find(action => action.TriggerId == newAction.TriggerId);
                // check if the trigger exist in the manager
                // no change required
                if (existingAction == null)
                {
                    // add the new action  
                    m_HouseStatusScheduledAction.Add(newAction);
                }
            }
        }

        /// <summary>
        /// The Add event and history record are produced even when AddNewTriggeredAction finds the
        /// trigger id already listed and skips the append.
        /// </summary>
        private void DataLayer_ScheduledActionChanged(ChangeActionEvent sourceEvent, SequenceTriggeredActionBO source)
        {
            if (source != null)
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.Add:
                        AddNewTriggeredAction(source);
                        FireSequenceTriggerModification(source.SequenceAction.SequenceId, ChangeActionEvent.Add);
                        DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.Sequence, source.SequenceAction.SequenceId.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Same as the scheduled case, except that no history record is written.
        /// </summary>
        private void DataLayer_CyclicActionChanged(ChangeActionEvent sourceEvent, SequenceTriggeredActionBO source)
        {
            if (source != null)
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.Add:
                        AddNewTriggeredAction(source);
                        FireSequenceTriggerModification(source.SequenceAction.SequenceId, ChangeActionEvent.Add);
                        break;
                }
            }
        }

        /// <summary>
        /// update the add the new action
        /// </summary>
        /// <param name="newAction">the new action</param>
        private void AddNewTriggeredAction(SequenceTriggeredActionBO newAction)
        {

            // Appends only when no action with the same TriggerId exists, keeping trigger ids
            // unique for event-added actions.
            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // check if the trigger exist and if not store it into the list
                SequenceTriggeredActionBO existingAction = m_SchedulerActions.Find(action => action.TriggerId == newAction.TriggerId);
                // check if the trigger exist in the manager
                // no change required
                if (existingAction == null)
                {
                    // add the new action  
                    m_SchedulerActions.Add(newAction);
                }
            }
        }

        /// <summary>
        /// The history is recorded before the switch so that, on Remove, the action is still in the
        /// list and its sequence can be found.
        /// </summary>
        private void DataLayer_ScheduledTriggerChanged(ChangeActionEvent sourceEvent, ScheduledTriggerBO source)
        {
            if (source != null)
            {
                // check the sequence for connected to the targeted 
                Dictionary<Guid, int> sequences = GetSequencesForScheduledTasks(new List<Guid>() { source.Id });
                //create a new list in order to avoid work on the current one which can be modified during the iteration
                List<int> sequenceIDList = new List<int>(sequences.Values);
                //treat through all actions left in the list
                sequenceIDList.ForEach((sequenceID) =>
                {
                    DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.Sequence, sequenceID.ToString());
                });

                // Add and Update need no list change because actions arrive through their own
                // action events.
                switch (sourceEvent)
                {
                    case ChangeActionEvent.Add:
                    case ChangeActionEvent.Update:
                        break;
                    case ChangeActionEvent.Remove:
                        this.RemoveScheduledTriggerSubscription(source);
                        break;
                }
            }
        }

        private void DataLayer_CyclicTriggerChanged(ChangeActionEvent sourceEvent, CyclicTriggerBO source)
        {
            if (source != null)
            {

                switch (sourceEvent)
                {
                    case ChangeActionEvent.Add:
                    case ChangeActionEvent.Update:
                        break;
                    case ChangeActionEvent.Remove:
                        this.RemoveCyclicTriggerSubscription(source);
                        break;
                }
            }
        }

        /// <summary>
        /// Remove the subscribtion for the scheduled trigger
        /// </summary>
        /// <param name="source">the trigger to remove</param>
        private void RemoveScheduledTriggerSubscription(ScheduledTriggerBO source)
        {
            // Sequence actions are searched first, and a match returns at once, so the
            // house-status list is touched only when no sequence action holds this trigger id.
            // Only the first match is removed.
            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // look for it in the triggered actions  
                SequenceTriggeredActionBO found = m_SchedulerActions.Find(scheduledAction => scheduledAction.TriggerId == source.Id);
                if (found != null)
                {
                    m_SchedulerActions.Remove(found);
                    FireSequenceTriggerModification(found.SequenceAction.SequenceId, ChangeActionEvent.Remove);
                    return;
                }
            }
            lock (((ICollection)m_HouseStatusScheduledAction).SyncRoot)
            {
                // look for it in the triggered actions 
                HouseStatusTriggeredActionBO found = m_HouseStatusScheduledAction.Find(hsAction => hsAction.TriggerId == source.Id);
                // check if the trigger exist in the manager
                // no change required
                if (found != null)
                {
                    m_HouseStatusScheduledAction.Remove(found);
                }
            }
        }
        /// <summary>
        /// Only the first action with the trigger id is removed, and an Add-free Remove event is
        /// raised for its sequence.
        /// </summary>
        private void RemoveCyclicTriggerSubscription(CyclicTriggerBO source)
        {
            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // look for it in the triggered modes
                SequenceTriggeredActionBO found = m_SchedulerActions.Find(cyclicAction => cyclicAction.TriggerId == source.Id);
                // check if the trigger exist in the manager
                // no change required
                if (found != null)
                {
                    m_SchedulerActions.Remove(found);
                    FireSequenceTriggerModification(found.SequenceAction.SequenceId, ChangeActionEvent.Remove);
                }
            }
        }

        /// <summary>
        /// Takes an object, as a callback does. Only bookmarks whose Response is a task-done
        /// message are handled, and TaskId is compared with TriggerId.
        /// </summary>
        public void TreatScheduledMessage(object bookmark)
        {
            // check the bookmark and its response
            if (bookmark != null && ((IBookmark)bookmark).Response is SequenceTaskDoneScheduledMessage)
            {
                SequenceTaskDoneScheduledMessage schedulerMessage = (SequenceTaskDoneScheduledMessage)((IBookmark)bookmark).Response;
                SequenceTriggeredActionBO schActionTrigger = null;
                lock (((ICollection)m_SchedulerActions).SyncRoot)
                {
                    // look for the scheduled action of the task
                    schActionTrigger = m_SchedulerActions.Find(schTrigger => schTrigger.TriggerId == schedulerMessage.TaskId);
                }
                // A sequence match wins: its sequence is reported as Triggered with no pending
                // event, and the house-status list is not searched.
                if (schActionTrigger != null)
                {
                    SequenceTriggerDone(schActionTrigger.SequenceAction.SequenceId, SequenceStatus.Triggered, null);
                    return;
                }
                HouseStatusTriggeredActionBO scheduledHouseStatus;
                lock (((ICollection)m_HouseStatusScheduledAction).SyncRoot)
                {
                    // look for the scheduled house status of the task
                    scheduledHouseStatus = m_HouseStatusScheduledAction.Find(hssa => hssa.TriggerId == schedulerMessage.TaskId);
                }
                // The house-status event is raised only when a match exists and someone is
                // subscribed; otherwise the message is dropped.
                if (scheduledHouseStatus != null && HouseStatusTriggerReceived != null)
                {
                    HouseStatusTriggerReceived(scheduledHouseStatus.HouseStatus);
                }
            }
        }

        /// <summary>
        /// Maps each given task id to the sequence of its first matching action, and ids with no
        /// action are left out. For example, [A, B] with only A bound to sequence 5 gives {A: 5}. A
        /// null list gives an empty map, and an id listed twice makes Add throw.
        /// </summary>
        public Dictionary<Guid, int> GetSequencesForScheduledTasks(List<Guid> taskIds)
        {
            Dictionary<Guid, int> scheduledSequences = new Dictionary<Guid, int>();
            if (taskIds != null)
            {
                lock (((ICollection)m_SchedulerActions).SyncRoot)
                {
                    taskIds.ForEach(taskId =>
                                    {
                                        // get the first scheduled action in the list
                                        SequenceTriggeredActionBO existingAction = m_SchedulerActions.Find(sTABO => sTABO.TriggerId == taskId);
                                        if (existingAction != null)
                                        {
                                            scheduledSequences.Add(existingAction.TriggerId, existingAction.SequenceAction.SequenceId);
                                        }
                                    });
                }
            }
            return scheduledSequences;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated TriggerId, so this expects each trigger id to appear
        /// once in the list.
        /// </summary>
        public Dictionary<Guid, int> GetSequenceTriggerRelations()
        {
            Dictionary<Guid, int> scheduledSequences = new Dictionary<Guid, int>();

            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // add all triggered sequences
                m_SchedulerActions.ForEach(sequTrigAction =>
                                            {
                                                scheduledSequences.Add(sequTrigAction.TriggerId, sequTrigAction.SequenceAction.SequenceId);
                                            });
            }

            return scheduledSequences;
        }

        /// <summary>
        /// Maps each house-status trigger id to its house status value. The lock taken is the
        /// scheduler action list's, which AddNewTriggeredAction for house status also takes.
        /// </summary>
        public Dictionary<Guid, int> GetHouseStatusTriggerRelations()
        {
            Dictionary<Guid, int> scheduledSequences = new Dictionary<Guid, int>();

            lock (((ICollection)m_SchedulerActions).SyncRoot)
            {
                // add all triggered sequences
                m_HouseStatusScheduledAction.ForEach(hsTrigAction =>
                                            {
                                                scheduledSequences.Add(hsTrigAction.TriggerId, hsTrigAction.HouseStatus);
                                            });
            }
            return scheduledSequences;
        }

        public List<Guid> GetSequenceTriggers(int sequenceId)
        {
            List<Guid> sequenceTriggers = new List<Guid>();
            // Ids of zero or below give an empty list without taking the lock.
            if (sequenceId > 0)
            {
                lock (((ICollection)m_SchedulerActions).SyncRoot)
                {
                    var query =
                        from item in m_SchedulerActions
                        where (item.SequenceAction.SequenceId == sequenceId)
                        select item.TriggerId;
                    // The LINQ query is deferred, so AddRange is what enumerates it, inside the
                    // lock, while the list cannot change.
                    sequenceTriggers.AddRange(query);
                }
            }
            return sequenceTriggers;
        }

        public List<Guid> GetHouseStatusTriggers(int houseStatus)
        {
            List<Guid> sequenceTriggers = new List<Guid>();
            // Zero counts as a valid house status; only negative values give an empty list.
            if (houseStatus > -1)
            {
                lock (((ICollection)m_SchedulerActions).SyncRoot)
                {
                    var query =
                        from item in m_HouseStatusScheduledAction
                        where (item.HouseStatus == houseStatus)
                        select item.TriggerId;
                    // The deferred query is enumerated here, while the scheduler action lock is
                    // still held.
                    sequenceTriggers.AddRange(query);
                }
            }
            return sequenceTriggers;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Subscribers run synchronously on the calling thread, often while a collection lock is
        /// held.
        /// </summary>
        private void FireSequenceTriggerModification(int sequenceId, ChangeActionEvent changeAction)
        {
            if (SequenceTriggerModification != null)
            {
                SequenceTriggerModification(sequenceId, changeAction);
            }
        }

        #endregion
    }
}
