/*
 * Runs home-automation sequences. It loads sequence definitions and their variables from the data
 * layer, wires them to trigger, bookmark, house-status and notification managers, and drives each
 * sequence's status through a processor. Control enters from four sides: trigger events, gateway
 * messages in TreatMessage, data-layer change events, and messages that sequences send back
 * through SendMessageCB. Loaded sequences live in one dictionary keyed by id, and most accesses
 * lock its SyncRoot. That lock is re-entrant, so handlers that already hold it can call the public
 * id-based methods. Start creates every manager, so the other members rely on it having run, and
 * Stop tears them down again.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.Enumerations;

using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;

using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Engine.SequenceEngine.Trigger;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;

using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;




using Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.SequenceEngine
{
    /// <summary>
    /// Each Start replaces every manager field with a new instance, so a Restart rebuilds the
    /// sequence set from the data layer rather than reusing the loaded sequences.
    /// </summary>
    public class SequenceEngine : ASubscriber , ISequenceEngine
    {
        public const String ENGINEID = "SequenceEngine";

        /// <summary>
        /// Description of the engine
        /// </summary>
        public string Description 
        { 
            get 
            {
                return @"The engine used to execute HomeAutomation scripts";
            }
        }

        /// <summary>
        /// Set at the very beginning of Start and cleared in Stop only after sequences are stopped
        /// and message processing has ended; Check combines it with the processor's own check.
        /// </summary>
        private bool m_IsRunning;
        /// <summary>
        /// Indicates if the Sequence Engine is running
        /// </summary>
        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        /// <summary>
        /// Loaded sequences keyed by sequence id. Only sequences with non-empty SRML whose
        /// construction did not throw ArgumentException end up here; readers and writers lock its
        /// ICollection.SyncRoot.
        /// </summary>
        private Dictionary<int, ISequenceBase> m_Sequences = new Dictionary<int, ISequenceBase>();

        /// <summary>
        /// Holds sequence variables and the data model; it is filled from the data layer in Start
        /// and written back in Stop and whenever it raises VariableBufferFull.
        /// </summary>
        private SequenceDataManager m_SequenceDataManager;

        /// <summary>
        /// Parks sequences waiting on a response. The keys this class gives it are message id text,
        /// Guid payload text, or SEQUENCE_START followed by a sequence id.
        /// </summary>
        private BookmarkManager m_BookmarkManager;

        /// <summary>
        /// Maps triggers to sequences; it reports fired triggers through SequenceTriggerDone and
        /// changes in a sequence's trigger count through SequenceTriggerModification.
        /// </summary>
        private TriggerManager m_TriggerManager;

        /// <summary>
        /// Tracks the current house status, answers IsSequenceAllowed for triggered sequences, and
        /// raises HouseStatusChangeActions with a target status per sequence id.
        /// </summary>
        private HouseStatusManager m_HouseStatusManager;

        /// <summary>
        /// Records notifications sent with a bookmark per sequence, so stopping a sequence can fire
        /// a cancel message and incoming gateway messages can remove them.
        /// </summary>
        private NotificationManager m_NotificationManager;
        
        /// <summary>
        /// Runs queued sequences; the private ChangeSequenceStatus is the only place in this class
        /// that queues, wakes, removes or rolls back sequences on it.
        /// </summary>
        private SequenceProcessor m_sequenceProcessor;

        /// <summary>
        /// These two delegates are built once in the constructor and handed to every Sequence
        /// created, so all sequences report completion and outgoing messages back into this engine.
        /// </summary>
        private DoneEventCallback m_sequenceDoneEventCB;
        
        private SendMessageCallback m_sequenceSendMessageCB;

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");


        /// <summary>
        /// Creates the callbacks and the subscription list only; no manager exists until Start
        /// runs.
        /// </summary>
        public SequenceEngine()
        {
            m_sequenceDoneEventCB = new DoneEventCallback(DoneEventCB);

            m_sequenceSendMessageCB = new SendMessageCallback(SendMessageCB);

            //Fill the subscribed messages
            m_SubscribedTypeList.Add(typeof(FieldBusReadResponseMessage));
            // Fills the inherited subscription list with the message types this engine accepts.
            // VariableSubscribeMessage and SequenceActionMessage also appear as outgoing types
            // handled locally in SendMessageCB.
            m_SubscribedTypeList.Add(typeof(DeviceReadResponseMessage));
            m_SubscribedTypeList.Add(typeof(DeviceNotFoundMessage));
            m_SubscribedTypeList.Add(typeof(SequenceDelayMessage));
            m_SubscribedTypeList.Add(typeof(SequenceTriggerMessage));
            m_SubscribedTypeList.Add(typeof(Braroren.Framework.Messaging.TimeOutMessage));
            m_SubscribedTypeList.Add(typeof(ExtendedNotificationResponseMessage));
            m_SubscribedTypeList.Add(typeof(SequenceTaskDoneScheduledMessage));
            m_SubscribedTypeList.Add(typeof(VariableSubscribeMessage));
            m_SubscribedTypeList.Add(typeof(SequenceActionMessage));
            m_SubscribedTypeList.Add(typeof(SequenceCallMethodMessage));
        }

        /// <summary>
        /// Stop leaves the dictionary empty and the managers cleaned; Start then builds fresh
        /// managers and reloads the sequences from the data layer.
        /// </summary>
        public void Restart()
        {
            Stop();
            Start();
        }

        /// <summary>
        /// Before the first Start the processor is null, so this returns false; afterwards it needs
        /// the running flag and the processor's own check to both be true.
        /// </summary>
        public bool Check()
        {
            return IsRunning && m_sequenceProcessor != null && m_sequenceProcessor.Check();
        }

        public void Start()
        {
            try
            {
                // The flag is set before any manager is built. An exception anywhere below is
                // logged and swallowed, and whatever was already built stays in place.
                m_IsRunning = true;

                m_sequenceProcessor = new SequenceProcessor();

                m_SequenceDataManager = new SequenceDataManager();
                m_SequenceDataManager.VariableBufferFull += m_SequenceDataManager_VariableBufferFull;
                m_SequenceDataManager.DataModelVariableUpdated += m_SequenceDataManager_DataModelVariableUpdated;
                // The data manager is filled before it is handed to the trigger manager and,
                // through it, to the bookmark manager below.
                List<SequenceDataBO> sequenceDataBONationalList = DALAccessor.Instance.DataLayer.GetSequenceDataBO();

                m_SequenceDataManager.AddSequenceData(sequenceDataBONationalList);

                m_TriggerManager = new TriggerManager(m_SequenceDataManager, SendMessageCB);
                m_TriggerManager.SequenceTriggerDone += OnSequenceTriggerDone;
                m_TriggerManager.HouseStatusTriggerReceived += OnHouseStatusTriggerReceived;
                m_TriggerManager.SequenceTriggerModification += OnSequenceTriggerModification;
                
                // The bookmark manager takes the trigger manager, so that manager must exist
                // first; bookmarks it resolves come back through OnBookmarkResponseReceived to the
                // processor.
                m_BookmarkManager = new BookmarkManager(SendMessageCB, m_TriggerManager);
                m_BookmarkManager.OnBookmarkResponseReceived += m_BookmarkManager_OnBookmarkResponseReceived;

                m_HouseStatusManager = new HouseStatusManager();
                m_HouseStatusManager.HouseStatusChangeActions += m_HouseStatusManager_HouseStatusChangeActions;

                m_NotificationManager = new NotificationManager();

                // Sequences are loaded, and their triggers subscribed, before the relations are
                // computed, so the relation tables include the loaded sequences.
                InitializeSequences();

                m_TriggerManager.ComputeSequenceTriggersRelations();

                // Hooked only after the initial load; a sequence change raised before this point
                // does not reach this engine.
                DALAccessor.Instance.DataLayer.SequenceChanged += DataLayer_SequenceChanged;
                DALAccessor.Instance.DataLayer.SequenceDataChanged += DataLayer_SequenceDataChanged;

                StartMessageProcessing();

                // Init sequences are launched last, once message processing has started and every
                // manager is wired.
                LaunchInitSequences();
            }
            catch (Exception ex)
            {
                logger.Error("Sequence Engine Start " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Each loaded sequence flagged IsInitSequence is set to SEQUENCE_LAUNCHING, which in
        /// ChangeSequenceStatus sets its status and queues it on the processor. The dictionary lock
        /// is held for the whole loop.
        /// </summary>
        private void LaunchInitSequences()
        {
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                foreach (Sequence seq in m_Sequences.Values)
                {
                    if (seq.IsInitSequence)
                        ChangeSequenceStatus(seq, SequenceStatus.SEQUENCE_LAUNCHING);
                }
            }
        }

        private void m_BookmarkManager_OnBookmarkResponseReceived(IBookmark bookmark)
        {
            // A null bookmark is dropped; any other is queued on the processor for processing.
            if (bookmark != null)
                m_sequenceProcessor.AddBookmarkToProcess(bookmark);
        }

        //Sequence id can be added or removed from the trigger and this event is received to store the event count of number of triggers for a sequence
        private void OnSequenceTriggerModification(int sequenceId, ChangeActionEvent changeAction)
        {
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceId, out sequence))
                {
                    // Keeps TriggersCounter equal to the number of triggers tied to the sequence,
                    // and switches mode at zero. Example: counter 0 and manual mode, then one add
                    // gives automatic mode and a counter of 1; a later non-add event gives 0 and
                    // manual mode. Any action other than EVENT_ADD counts as a removal, and an
                    // unknown id is ignored.
                    switch (changeAction)
                    {
                        case ChangeActionEvent.EVENT_ADD:
                            if (sequence.TriggersCounter == 0 && sequence.Mode == SequenceMode.MANUAL_MODE)
                            {
                                // SetSequenceMode takes the same dictionary lock again, which
                                // works because the lock is re-entrant on this thread. It also
                                // clears queued trigger ids and persists the mode.
                                this.SetSequenceMode(sequenceId, SequenceMode.AUTOMATIC_MODE);
                            }
                            sequence.TriggersCounter += 1;
                            break;
                        default:
                            sequence.TriggersCounter -= 1;
                            if (sequence.TriggersCounter == 0)
                            {
                                this.SetSequenceMode(sequenceId, SequenceMode.MANUAL_MODE);
                            }
                            break;
                    }
                }
            }
        }

        private void OnHouseStatusTriggerReceived(int houseStatusId)
        {
            // A house status trigger only moves the house status; any resulting sequence status
            // changes come through HouseStatusChangeActions.
            m_HouseStatusManager.ChangeHouseStatus(houseStatusId);
        }

        /// <summary>
        /// A fired trigger is acted on only for a loaded sequence that the house status allows and
        /// that is in automatic mode; a manual sequence only logs, and an unknown id is ignored.
        /// </summary>
        private void OnSequenceTriggerDone(int sequenceId, SequenceStatus newStatus, ISequenceEvent eventPending)
        {
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceId, out sequence))
                {
                    //Sequence is not allowed to be run, ignore it
                    if (!m_HouseStatusManager.IsSequenceAllowed(sequenceId))
                    {
                        return;
                    }

                    //The sequence is in automatic mode
                    if (sequence.Mode == SequenceMode.AUTOMATIC_MODE)
                    {
                        // The id queued on RemainingTriggersDoneIds defaults to ManualSequence.
                        // When the pending event carries a ComparisonOperation, its ComparisonId
                        // is used instead, or an empty string when that id is null or empty.
                        var queueEvent = false;
                        var comparisonId = "ManualSequence";

                        if (eventPending is EventPending)
                        {
                            var eventPendingLocal = (eventPending as EventPending);
                            queueEvent = eventPendingLocal.QueueEvent;
                            if (eventPendingLocal.Condition is ComparisonOperation)
                            {
                                var comparisonOperationLocal = eventPendingLocal.Condition as ComparisonOperation;
                                comparisonId = !string.IsNullOrEmpty(comparisonOperationLocal.ComparisonId) ? comparisonOperationLocal.ComparisonId : string.Empty;
                            }
                        
                        }

                        // With QueueEvent set, each firing queues its id, so three firings leave
                        // three entries; otherwise an id is queued only when RemainingTriggers
                        // reads zero. The sequence object itself is the lock for its queue, as in
                        // SetSequenceMode.
                        if (queueEvent)
                            //queue up all fired events
                            lock(sequence)
                                sequence.RemainingTriggersDoneIds.Enqueue(comparisonId);
                        else
                            //launch sequence only when all events are fired
                            lock (sequence)
                            {
                                if (sequence.RemainingTriggers == 0)
                                    sequence.RemainingTriggersDoneIds.Enqueue(comparisonId);
                            }

                        // The status change runs even when no id was queued above; newStatus is
                        // passed on exactly as the trigger manager gave it.
                        ChangeSequenceStatus(sequence, newStatus);
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("SequenceEngine OnSequenceTriggerDone can't change status sequence is in manu mode !");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// stop the engine
        /// </summary>
        public void Stop()
        {
            try
            {
                // Sequences are stopped first, while the processor, bookmark and notification
                // managers still exist, because the stopping branch of ChangeSequenceStatus uses
                // all three. The keys are copied before the loop, and each id goes through the
                // locking overload, which skips an id that is no longer present.
                m_Sequences.Keys.ToList().ForEach(delegate(int sequenceId)
                {
                    ChangeSequenceStatus(sequenceId, SequenceStatus.SEQUENCE_STOPPING);
                });

                if (m_sequenceProcessor != null )
                {
                    m_sequenceProcessor.Stop();
                }

                lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
                {
                    // Once the dictionary is cleared, later id-based status calls find nothing and
                    // do nothing.
                    m_Sequences.Clear();
                }

                StopMessageProcessing();
                
                DALAccessor.Instance.DataLayer.SequenceChanged -= DataLayer_SequenceChanged;

                m_IsRunning = false;

                

                // Each manager is null-checked because Stop can run before any Start, as Restart
                // does on a fresh engine, or after a Start that failed part way.
                if (m_BookmarkManager != null)
                {
                    m_BookmarkManager.OnBookmarkResponseReceived -= m_BookmarkManager_OnBookmarkResponseReceived;
                    m_BookmarkManager.CleanBookmarkManager();
                }

                if(m_TriggerManager != null)
                {
                    m_TriggerManager.SequenceTriggerDone -= OnSequenceTriggerDone;
                    m_TriggerManager.Stop();
                }
                
                if (m_SequenceDataManager != null)
                {
                    m_SequenceDataManager.VariableBufferFull -= m_SequenceDataManager_VariableBufferFull;

                    // The variable thread is stopped before the buffered variables are written,
                    // and the buffer is written before CleanSequenceData runs.
                    m_SequenceDataManager.StopVariableThread();

                    SaveModifiedVariablesConstants();
                    m_SequenceDataManager.CleanSequenceData();                   
                    
                }

                if (m_HouseStatusManager != null)
                {
                    m_HouseStatusManager.HouseStatusChangeActions -= m_HouseStatusManager_HouseStatusChangeActions;
                    m_HouseStatusManager.Clean();
                }


                DALAccessor.Instance.DataLayer.SequenceChanged -= DataLayer_SequenceChanged;
                DALAccessor.Instance.DataLayer.SequenceDataChanged -= DataLayer_SequenceDataChanged;
            }
            catch (Exception ex)
            {
                logger.Error("Sequence Engine Stop " + ex.Message, ex);
            }
        }

        private void InitializeSequences()
        {
            // Reads the full sequence list from the data layer. Only ArgumentException is caught
            // per sequence, so any other exception ends the load and reaches the catch in Start,
            // skipping the rest of Start.
            DALAccessor.Instance.DataLayer.GetSequences().ForEach
            (
                delegate(SequenceBO sequence)
                {
                    // Sequences with no SRML are never loaded, so they have no triggers and ignore
                    // status commands. One whose SRML cannot be read is not loaded either, and the
                    // others still are.
                    if (!String.IsNullOrEmpty(sequence.SRML))
                    {
                        try
                        {
                            AddSequenceToEngine(sequence);
                        }
                        catch (ArgumentException ex)
                        {
                            logger.Error("InitializeSequences sequence " + sequence.ID + " not loaded", ex);
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Called when a message was launch by a sequence
        /// </summary>
        /// <param name="message"></param>
        private void OnMessageLaunched(IGatewayMessage message)
        {
            // Messages a sequence launches this way go straight to the messaging layer, unlike
            // those sent through SendMessageCB, which are first checked for local handling.
            if (message != null)
                FireMessage(message);
        }

        /// <summary>
        /// Event fired when the sequence status is changed
        /// </summary>
        /// <param name="sequenceId"></param>
        /// <param name="sequenceWorkflowId"></param>
        /// <param name="status"></param>
        private void newSequence_SequenceStatusChanged(int sequenceId, string sequenceWorkflowId, SequenceStatus status)
        {
            // A stopping sequence has its bookmarks removed with the false flag and a canceled one
            // has them canceled; other statuses only publish. The status message goes through
            // SendMessageCB with no bookmark, and its type is not one handled locally there, so it
            // is fired; the sequence is then marked modified in history.
            switch (status)
            {
                case SequenceStatus.SEQUENCE_STOPPING:
                    m_BookmarkManager.RemoveSequenceBookmark(sequenceWorkflowId, false);
                    break;
                case SequenceStatus.SEQUENCE_CANCELED:
                    m_BookmarkManager.CancelSequenceBookmark(sequenceWorkflowId);
                    break;

            }
            SequenceStatusChangedMessage messageStatus = new SequenceStatusChangedMessage();
            messageStatus.Parameters.Add("status", status);
            messageStatus.Parameters.Add("sequenceID", sequenceId);

            SendMessageCB(messageStatus);

            DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.SEQUENCE, sequenceId.ToString());
        }

        /// <summary>
        /// Builds the runtime sequence from its definition; the Sequence constructor can throw
        /// ArgumentException, which InitializeSequences catches. If the id is already loaded, the
        /// new instance is discarded and the existing one keeps its events and triggers.
        /// </summary>
        private void AddSequenceToEngine(SequenceBO sequenceBO)
        {
            if (sequenceBO != null)
            {
                ISequenceBase newSequence = new Sequence(sequenceBO, m_sequenceDoneEventCB, m_sequenceSendMessageCB);
                if (newSequence != null)
                {
                    lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
                    {
                        if (!m_Sequences.ContainsKey(newSequence.Id))
                        {
                            m_Sequences.Add(newSequence.Id, newSequence);
                            newSequence.SequenceStatusChanged += newSequence_SequenceStatusChanged;
                            newSequence.MessageLaunched += OnMessageLaunched;

                            // Triggers are subscribed only when the sequence defines some; a
                            // sequence without triggers can still be run through status calls or
                            // messages.
                            if (newSequence.SequenceTriggers != null)
                            {
                                m_TriggerManager.SubscribeSequence(newSequence.Id, newSequence.WorkflowId, newSequence.SequenceTriggers);
                            }
                        }
                    }
                }
            }
        }

        private void RemoveSequenceFromEngine(SequenceBO sequenceBO)
        {
            if (sequenceBO != null)
            {
                ISequenceBase sequence;
                lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
                {
                    sequence = null;
                    if (m_Sequences.TryGetValue(sequenceBO.ID, out sequence))
                    {
                        // The stop runs while the sequence is still in the dictionary and still
                        // has its status handler, because the id-based overload looks it up there;
                        // removing it first would skip the stop. Bookmarks are then removed with
                        // the true flag, unlike the false used when a sequence only stops.
                        ChangeSequenceStatus(sequenceBO.ID, SequenceStatus.SEQUENCE_STOPPING);
                        sequence.SequenceStatusChanged -= newSequence_SequenceStatusChanged;

                        m_BookmarkManager.RemoveSequenceBookmark(sequence.WorkflowId, true);
                        m_Sequences.Remove(sequenceBO.ID);                    
                        m_TriggerManager.UnsubscribeSequence(sequenceBO.ID);
                    }
                }
            }
        }
        /// <summary>
        /// Technical process for updating sequences
        /// </summary>
        /// <param name="sequenceBO"></param>
        private void UpdateSequenceInEngine(SequenceBO sequenceBO)
        {
            if (sequenceBO != null)
            {
                ISequenceBase sequence;
                lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
                {
                    sequence = null;
                    // Unlike removal, the same instance stays in the dictionary and keeps its
                    // event handlers. Only its workflow is rebuilt from the new definition, and
                    // its triggers are dropped and subscribed again from that definition.
                    if (m_Sequences.TryGetValue(sequenceBO.ID, out sequence))
                    {
                        //Stop the sequence 
                        ChangeSequenceStatus(sequenceBO.ID, SequenceStatus.SEQUENCE_STOPPING);
                        
                        //Remove bookmarks for the sequence
                        m_BookmarkManager.RemoveSequenceBookmark(sequence.WorkflowId, true);

                        //Update the sequence
                        sequence.UpdateSequenceWorkflow(sequenceBO);

                        //Remove triggers subscription
                        m_TriggerManager.CleanSequenceTrigger(sequenceBO.ID);

                        //Subscribe to new triggers
                        if (sequence.SequenceTriggers != null)
                            m_TriggerManager.SubscribeSequence(sequenceBO.ID, sequence.WorkflowId, sequence.SequenceTriggers);
                    }

                }
            }
        }

        /// <summary>
        /// Writes each buffered variable back through the data layer; within this class it is
        /// called only from Stop.
        /// </summary>
        private void SaveModifiedVariablesConstants()
        {
            m_SequenceDataManager.VariableBuffer.ForEach
                (
                    delegate(SequenceDataBO sequenceData)
                    {
                        DALAccessor.Instance.DataLayer.SetSequenceData(sequenceData);
                    }
                );
        }

        #region Sequence Data events

        private void m_SequenceDataManager_VariableBufferFull(List<SequenceDataBO> variableBuffer)
        {
            // Raised by the data manager when its variable buffer fills; the entries are written
            // one at a time, and a null list is ignored.
            if (variableBuffer != null)
            {
                //Save the variables to the database
                variableBuffer.ForEach
                (
                    delegate(SequenceDataBO sequenceData)
                    {
                        DALAccessor.Instance.DataLayer.SetSequenceData(sequenceData);
                    }
                );
            }
        }

        private void m_SequenceDataManager_DataModelVariableUpdated(List<VariableSubscribeMessage> variableMessages)
        {
            // Data model changes reach the bookmark manager as VariableSubscribeMessage objects,
            // the same path gateway messages take in TreatMessage; a null list is ignored.
            if (variableMessages != null)
            {
                variableMessages.ForEach(variableSubscribeMsg => m_BookmarkManager.TreatMessage(variableSubscribeMsg));
            }
        }

        #endregion
        #region DAL events
        
        private void DataLayer_SequenceChanged(ChangeActionEvent sourceEvent, SequenceBO source)
        {
            // Keeps loaded sequences in step with the data layer: add loads, remove stops and
            // unloads, and update reloads in place. Updates whose SRML is null are ignored, and
            // any exception is logged rather than passed back to whoever raised the event.
            try
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.EVENT_ADD:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceChanged Add " + source.ID);
                            }
                            // Added sequences take the same path as at startup; an
                            // ArgumentException from building one ends up in the general catch
                            // below.
                            AddSequenceToEngine(source);
                        }
                        break;
                    case ChangeActionEvent.EVENT_REMOVE:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceChanged Remove " + source.ID);
                            }

                            RemoveSequenceFromEngine(source);
                        }
                        break;
                    case ChangeActionEvent.EVENT_UPDATE:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceChanged Update " + source.ID);
                            }
                            if (source.SRML != null)
                            {                                
                                UpdateSequenceInEngine(source);
                            }
                        }
                        break;
                    default:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceChanged default case do Nothing");
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Sequence Engine DataLayer_SequenceChanged " + ex.Message, ex);
            }
        }

        private void DataLayer_SequenceDataChanged(ChangeActionEvent sourceEvent, SequenceDataBO source)
        {
            // Forwards variable changes to the data manager one to one; unknown actions only log,
            // and exceptions are logged rather than passed back.
            try
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.EVENT_ADD:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceDataChanged Add " + source.Id);
                            }
                            m_SequenceDataManager.AddSequenceData(source);
                        }
                        break;
                    case ChangeActionEvent.EVENT_REMOVE:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceDataChanged Remove " + source.Id);
                            }

                            m_SequenceDataManager.RemoveSequenceData(source);
                        }
                        break;
                    case ChangeActionEvent.EVENT_UPDATE:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceDataChanged Update " + source.Id);
                            }
                            m_SequenceDataManager.UpdateSequenceData(source);
                        }
                        break;
                    default:
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("DataLayer_SequenceDataChanged default case do Nothing");
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Sequence Engine DataLayer_SequenceDataChanged " + ex.Message, ex);
            }
        }

        #endregion  
        #region ISequenceEngine

        /// <summary>
        /// Locks the dictionary and does nothing for an unknown id; handlers already holding the
        /// lock can call it because the lock is re-entrant.
        /// </summary>
        public void ChangeSequenceStatus(int sequenceID, SequenceStatus sequenceNewStatus)
        {
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceID, out sequence))
                {
                    ChangeSequenceStatus(sequence, sequenceNewStatus);
                }
            }
        }

        /// <summary>
        /// An unknown or unloaded id reports SEQUENCE_STOPPING.
        /// </summary>
        public SequenceStatus GetSequenceStatus(int sequenceID)
        {
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceID, out sequence))
                {
                    return sequence.CurrentStatus;
                }
            }

            return SequenceStatus.SEQUENCE_STOPPING;
        }

        /// <summary>
        /// Completion callback given to every Sequence. When the finished element is the whole
        /// workflow, it is set to SEQUENCE_IDLE; completion of any other element changes nothing
        /// here.
        /// </summary>
        private void DoneEventCB(IWorkflowElement workflowElement)
        {
            if (workflowElement is Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflow)
            {
                (workflowElement as Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflow).CurrentStatus = SequenceStatus.SEQUENCE_IDLE;
            }
        }

        /// <summary>
        /// Callback that will be called by the sequences/constructs
        /// </summary>
        /// <param name="message"></param>
        private void SendMessageCB(IGatewayMessage message, IBookmark bookmark = null)
        {
            // Routes each message that a sequence or manager sends. Types handled locally return
            // early, without firing or storing a bookmark under the message id. Variable watch
            // requests are registered and get their bookmark stored, but they are not fired.
            // Everything else is fired on the messaging layer.
            if (message != null)
            {
                // Cleared only for variable watch messages, which stay inside this engine.
                bool messages_is = true;
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("############ SendMessageCB : " + message.GetType());
                }

                Type messageType = message.GetType();
                
                // The is test also matches subclasses of DeviceActionMessage, while the branches
                // below compare exact types, so a subclass of a locally handled type falls through
                // and is fired. A device action is replaced by the result of FindAndReplaceData
                // before anything else happens.
                if (message is DeviceActionMessage)
                {
                    message = m_SequenceDataManager.FindAndReplaceData(message);
                }
                else if (messageType == typeof(ReadDataModelMessage))
                {
                    TreatReadDataModelMessage(message, bookmark);
                    return;
                }
                else if (messageType == typeof(WriteDataModelMessage))
                {
                    TreatWriteDataModelMessage(message, bookmark);
                    return;
                }
                else if (messageType == typeof(SequenceStatusMessage))
                {
                    TreatSequenceStatusMessage(message, bookmark);
                    return;
                }
                else if (messageType == typeof(SequenceActionMessage))
                {
                    TreatSequenceActionMessage(message, bookmark);
                    return;
                }
                else if (messageType == typeof(HouseStatusActionMessage))
                {
                    TreatHouseStatusActionMessage(message);
                    return;
                }
                else if (messageType == typeof(HouseStatusReadMessage))
                {
                    TreatHouseStatusReadMessage(message, bookmark);
                    return;
                }
                else if (messageType == typeof(Braroren.Open.Server.Engine.EngineMessage.SequenceEngine.VariableSubscribeMessage))
                {
                    m_SequenceDataManager.AddDataWatcher((VariableSubscribeMessage)message);
                    messages_is = false;
                }
                else if (messageType == typeof(Braroren.Open.Server.Engine.EngineMessage.SequenceEngine.VariableUnsubscribeMessage))
                {
                    m_SequenceDataManager.RemoveDataWatcher((VariableUnsubscribeMessage)message);
                    messages_is = false;
                }
                else if (messageType == typeof(ExtendedNotificationMessage) && bookmark != null)
                {
                    // A notification is recorded against the bookmark's sequence only when a
                    // bookmark is given. Either way, the message then goes on to bookmark storage
                    // and firing below.
                    m_NotificationManager.AddNotification((ExtendedNotificationMessage)message, bookmark.SequenceId);
                }


                // The bookmark is stored before the message is fired, so it already exists by the
                // time the message leaves this engine.
                if (bookmark != null)
                {
                    m_BookmarkManager.AddBookmark(message.Id.ToString(), bookmark);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("No bookmark for this action");
                    }
                }

                //Fire messages
                if (messages_is == true)
                    FireMessage(message);

                if (logger.IsDebugEnabled)
                {
                    logger.Debug("Message sent to the Gateway : " + message.ToString() + " message id " + message.Id);
                    logger.Debug("Data Model : " + m_SequenceDataManager.ToString());
                }
            }
            else
            {
                // A null message sends nothing. A bookmark whose Payload is a Guid is still stored
                // under that Guid's text, letting a sequence wait for a message it did not send;
                // any other null-message call does nothing.
                if (bookmark != null 
                && bookmark.Payload != null 
                && bookmark.Payload is Guid)
                {
                    m_BookmarkManager.AddBookmark(bookmark.Payload.ToString(), bookmark);
                }
            }
        }

        /// <summary>
        /// Answers from the local data model without leaving the engine: the variable becomes the
        /// bookmark's Response and the bookmark is continued at once.
        /// </summary>
        private void TreatReadDataModelMessage(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            var variable = m_SequenceDataManager.GetDataModelVariable((gatewayMessage as ReadDataModelMessage).DataModelLocation);
            bookmark.Response = variable;
            bookmark.ContinueAt(bookmark);
        }

        /// <summary>
        /// Writes the value into the data model and continues the bookmark at once; no message is
        /// fired.
        /// </summary>
        private void TreatWriteDataModelMessage(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            WriteDataModelMessage writeDataModelMessage = (WriteDataModelMessage)gatewayMessage;

            m_SequenceDataManager.SetDataModelVariable(writeDataModelMessage.DataModelLocation, writeDataModelMessage.DataModelVar);

            bookmark.ContinueAt(bookmark);
        }

        /// <summary>
        /// Only a request to wait is acted on. When status is SEQUENCE_WAITING, the bookmark is
        /// keyed as SEQUENCE_START followed by the sequence id, for example SEQUENCE_START12 for
        /// sequence 12. Other statuses store nothing, and the message is never fired.
        /// </summary>
        private void TreatSequenceStatusMessage(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            object statusObj = null;
            object sequenceIDObj = null;

            if (
                gatewayMessage.Parameters.TryGetValue("status", out statusObj)
                && gatewayMessage.Parameters.TryGetValue("sequenceID", out sequenceIDObj)
                && statusObj.ToString() == SequenceStatus.SEQUENCE_WAITING.ToString()
                )
            {
                m_BookmarkManager.AddBookmark(SequenceStatus.SEQUENCE_START.ToString() + sequenceIDObj.ToString(), bookmark);
            }

        }

        /// <summary>
        /// The Action parameter holds the target status as an invariant integer string, for example
        /// "3" becomes (SequenceStatus)3, and a non-numeric value throws and is logged. The cast
        /// does not check the value, and a status with no branch in ChangeSequenceStatus has no
        /// effect. Ids of zero or less and unloaded ids are ignored.
        /// </summary>
        private void TreatSequenceActionMessage(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            object statusObj = null;

            if (
                gatewayMessage.Parameters.TryGetValue("Action", out statusObj)
                && (gatewayMessage as SequenceActionMessage).SequenceId > 0
                )
            {
                ISequenceBase sequence;
                lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
                {
                    sequence = null;
                    if (m_Sequences.TryGetValue((gatewayMessage as SequenceActionMessage).SequenceId, out sequence))
                    {
                        try
                        {
                            int newStatus = int.Parse(statusObj.ToString(), System.Globalization.NumberFormatInfo.InvariantInfo);
                            SequenceStatus status = (SequenceStatus)newStatus;
                            ChangeSequenceStatus(sequence, status);
                        }
                        catch (Exception ex)
                        {
                            logger.Error("SequenceEngine TreatSequenceActionMessage ", ex);
                        }

                    }
                }
            }

        }

        private void TreatHouseStatusActionMessage(IGatewayMessage gatewayMessage)
        {
            // Moves the house status directly; any sequence status changes that follow arrive
            // through HouseStatusChangeActions.
            HouseStatusActionMessage houseStatusActionMessage = gatewayMessage as HouseStatusActionMessage;

            if (houseStatusActionMessage != null)
            {
                m_HouseStatusManager.ChangeHouseStatus(houseStatusActionMessage.HouseStatusId);
            }
        }

        private void TreatHouseStatusReadMessage(IGatewayMessage gatewayMessage, IBookmark bookmark)
        {
            // The current house status goes back to the waiting sequence as an Int32 data model
            // variable holding its numeric value as text; without a bookmark nothing happens.
            if (bookmark != null)
            {
                var houseStatus = (int)m_HouseStatusManager.CurrentHouseStatus;
                var result = new Braroren.Open.Server.Sequence.SequenceWorkflow.Data.DataModelVariable("Int32", houseStatus.ToString());
                bookmark.Response = result;
                bookmark.ContinueAt(bookmark);
            }
        }

        /// <summary>
        /// Message is treated
        /// </summary>
        /// <param name="gatewayMessages"></param>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            //Get all call method messages to execute them first
            if (gatewayMessages != null)
            {
                // Call-method messages are handled first, ahead of messages that came before them
                // in the batch, and are then removed from the caller's list, which this method
                // changes in place.
                var sequenceCallMethodMessages = gatewayMessages.Where((message) => message is SequenceCallMethodMessage).ToList();
                TreatSequenceCallMethodMessage(sequenceCallMethodMessages);

                //Remove call method messages because they were treated already
                gatewayMessages.RemoveAll((message) => message is SequenceCallMethodMessage);

                // Each remaining message is wrapped in MarkLastMessageTreat and
                // AckLastMessageTreat, removes any matching registered notification, and then goes
                // to the bookmark manager.
                gatewayMessages.ForEach(delegate(IGatewayMessage gatewayMessage)
                {
                    MarkLastMessageTreat(gatewayMessage);

                    m_NotificationManager.RemoveNotification(gatewayMessage);

                    m_BookmarkManager.TreatMessage(gatewayMessage);
                    
                    AckLastMessageTreat();
                });
            }
        }

        private void TreatSequenceCallMethodMessage(List<IGatewayMessage> messages)
        {
            messages.ForEach(delegate(IGatewayMessage message)
            {
                // Each message is wrapped in the same mark and ack calls as in TreatMessage, and
                // the ack still runs when parsing fails because the exception is caught inside.
                MarkLastMessageTreat(message);

                var messageCallMethod = (SequenceCallMethodMessage)message;
                // The Method text is parsed without regard to case into a status name. A name that
                // matches no status throws, and it is logged so the rest of this batch goes on.
                try
                {
                    // Enum.Parse also accepts a numeric string, and a sequence id that is not
                    // loaded is ignored by the id-based overload.
                    ChangeSequenceStatus(messageCallMethod.SequenceId, (SequenceStatus)Enum.Parse(typeof(SequenceStatus), messageCallMethod.Method, true));
                }
                catch (Exception ex)
                {
                    logger.Error("SequenceEngine TreatSequenceCallMethodMessage " + ex.Message, ex);
                }
                
                AckLastMessageTreat();
            });
        }

        /// <summary>
        /// Changes the sequences mode (automatic/manual)
        /// </summary>
        /// <param name="sequenceID"></param>
        /// <param name="sequenceMode"></param>
        public void SetSequenceMode(int sequenceID, SequenceMode sequenceMode)
        {
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceID, out sequence))
                {

                    // The mode is set in memory first, then queued trigger ids are cleared under
                    // the sequence's own lock, so a mode switch starts with an empty queue.
                    // Persisting, the history entry and the journal event follow; a failure there
                    // is logged, and the in-memory mode stays changed.
                    sequence.Mode = sequenceMode;
                    lock (sequence)
                    {
                        sequence.RemainingTriggersDoneIds.Clear();
                    }

                    try
                    {
                        DALAccessor.Instance.DataLayer.SetSequenceMode(sequenceID, sequenceMode);
                        DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.SEQUENCE, sequenceID.ToString());

                        FireMessage(new AddEventActionMessage(JournalItemType.Event, DateTime.Now, JournalCategory.Other, Severity.Trivial, sequenceID.ToString(), string.Empty, JournalTypeID.ChangeEnableState, sequenceMode.ToString(), AlertState.Inactive));
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Sequence Engine SetSequenceMode " + ex.Message, ex);
                    }
                }
            }
        }

        public SequenceMode GetSequenceMode(int sequenceID)
        {
            // An unknown id reports MANUAL_MODE.
            SequenceMode mode = SequenceMode.MANUAL_MODE;
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceID, out sequence))
                {
                    mode = sequence.Mode;
                }
            }
            return mode;
        }

        public bool GetEnableState(int sequenceID)
        {
            // An unknown id reports false.
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                sequence = null;
                if (m_Sequences.TryGetValue(sequenceID, out sequence))
                {
                    return sequence.IsEnable;
                }
            }
            return false;
        }


        public Dictionary<Guid, int> GetSequencesForScheduledTasks(List<Guid> taskIds)
        {
            // These queries pass straight to the trigger manager, which exists only after Start
            // has run.
            return m_TriggerManager.GetSequencesForScheduledTasks(taskIds);
        }

        public List<Guid> GetSequenceTriggers(int sequenceId)
        {
            return m_TriggerManager.GetSequenceTriggers(sequenceId);
        }
        public List<Guid> GetHouseStatusTriggers(int houseStatus)
        {
            return m_TriggerManager.GetHouseStatusTriggers(houseStatus);
        }

        public Dictionary<Guid, int> GetSequenceTriggerRelations()
        {
            return m_TriggerManager.GetSequenceTriggerRelations();
        }

        public Dictionary<Guid, int> GetHouseStatusTriggerRelations()
        {
            return m_TriggerManager.GetHouseStatusTriggerRelations();
        }

        /// <summary>
        /// Function called to change the sequence state but no lock on list
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="status"></param>
        private void ChangeSequenceStatus(ISequenceBase sequence, SequenceStatus status)
        {
            try
            {
                if (sequence != null)
                {
                    // Start, process and launch requests set the status and queue the sequence.
                    // The one exception is START on a WAITING sequence, which wakes the sequence
                    // the processor already holds instead of queuing it again. WAITING only sets
                    // the status, and other statuses, such as SEQUENCE_CANCELED or SEQUENCE_IDLE,
                    // fall through with no effect.
                    switch (status)
                    {
                        case SequenceStatus.SEQUENCE_START:
                        case SequenceStatus.SEQUENCE_PROCESS:
                        case SequenceStatus.SEQUENCE_LAUNCHING:
                            {
                                if (sequence.CurrentStatus == SequenceStatus.SEQUENCE_WAITING && status == SequenceStatus.SEQUENCE_START)
                                {
                                    //method called by the sequence thread when exiting
                                    sequence.ChangeSequenceStatus(status);
                                    m_sequenceProcessor.WakeUpSequence(sequence.Id);
                                }
                                else
                                {
                                    sequence.ChangeSequenceStatus(status);
                                    m_sequenceProcessor.AddSequenceToProcess(sequence);
                                }
                            }
                            break;
                        case SequenceStatus.SEQUENCE_WAITING:
                            {
                                sequence.ChangeSequenceStatus(status);
                            }
                            break;
                        case SequenceStatus.SEQUENCE_STOPPING:
                            {
                                // Stopping an idle sequence does nothing. Otherwise its bookmark
                                // state is cleared, the processor drops it, its bookmarks are
                                // removed, and a cancel message for its notifications is fired if
                                // one exists. It then either moves to rollback processing or
                                // becomes idle at once.
                                if (sequence.CurrentStatus != SequenceStatus.SEQUENCE_IDLE)
                                {
                                    sequence.IsBookmark = false;
                                    sequence.CurrentBookmark = null;
                                    m_sequenceProcessor.RemoveSequenceToProcess(sequence.Id);
                                    m_BookmarkManager.RemoveSequenceBookmark(sequence.WorkflowId, false);

                                    var messageToFireLocal = m_NotificationManager.GetSequenceNotificationCancelMessage(sequence.WorkflowId);
                                    if(messageToFireLocal != null)
                                        FireMessage(messageToFireLocal);

                                    if (sequence.NeedRollback())
                                    {
                                        //Keep the sequence in rollback state not idle
                                        m_sequenceProcessor.AddSequenceToProcessInRollback(sequence);
                                    }
                                    else
                                    {
                                        sequence.CurrentStatus = SequenceStatus.SEQUENCE_IDLE;
                                    }
                                }
                            }
                            break;


                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a caller gets no sign that the change failed.
                logger.Error("Sequence Engine ChangeSequenceStatus " + ex.Message, ex);
            }
        }


        void m_HouseStatusManager_HouseStatusChangeActions(Dictionary<int, SequenceStatus> sequenceActions)
        {
            // Applies the per-sequence statuses chosen by the house status manager. Ids that are
            // not loaded are skipped, and the nested id-based call re-enters the lock already
            // held.
            ISequenceBase sequence;
            lock (((System.Collections.ICollection)m_Sequences).SyncRoot)
            {
                foreach (int id in sequenceActions.Keys)
                {
                    sequence = null;
                    if (m_Sequences.TryGetValue(id, out sequence))
                    {
                        ChangeSequenceStatus(id, sequenceActions[id]);
                    }
                }

            }


        }

        public List<SequenceDataBO> GetSequenceData()
        {
            // Both pass through to managers created in Start.
            return m_SequenceDataManager.GetSequenceData();
        }

        public List<ExtendedNotificationMessage> GetRegisteredNotifications()
        {
            return m_NotificationManager.GetRegisteredNotifications();
        }

        #endregion

        #region GET sequence and house status engine business objects

        public List<Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence> GetSequences()
        {
            // These readers query the data layer, not the loaded dictionary, so they include
            // sequences without SRML that the engine never loaded, and they reflect stored
            // definitions rather than runtime state.
            return ConvertSequences(DALAccessor.Instance.DataLayer.GetSequences());
        }

        public List<Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence> GetSequences(List<int> ids)
        {
            return ConvertSequences(DALAccessor.Instance.DataLayer.GetSequences().Where(sequence => ids.Contains(sequence.ID)).ToList());
        }

        public List<Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence> GetSequencesByGroup(int id)
        {
            // Matches sequences whose parent id list contains the group id; a sequence in several
            // groups appears under each of them.
            return ConvertSequences(DALAccessor.Instance.DataLayer.GetSequences().Where(sequence => sequence.ListParentID.Contains(id)).ToList());
        }

        public List<HouseStatus> GetHouseStatuses()
        {
            return ConvertHouseStatuses(DALAccessor.Instance.DataLayer.GetHouseStatusInstances());
        }

        public List<HouseStatus> GetHouseStatuses(List<int> ids)
        {
            return ConvertHouseStatuses(DALAccessor.Instance.DataLayer.GetHouseStatusInstances().Where(houseStatus => ids.Contains(houseStatus.ID)).ToList());
        }

        private List<HouseStatus> ConvertHouseStatuses(List<HouseStatusInstanceBO> items)
        {
            // A null list from the data layer gives null, not an empty list.
            if(items == null)
                return null;

            return items.ConvertAll(ConvertHouseStatus);
        }

        private HouseStatus ConvertHouseStatus(HouseStatusInstanceBO item)
        {
            // Only the id, description, name, icon and publication scope are carried over.
            return new HouseStatus()
            {
                Id = item.ID,
                Description = item.Description,
                Name = item.Name,
                Icon = item.Icon,
                PublicationScope = item.PublicationScope
            };
        }

        private List<Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence> ConvertSequences(List<SequenceBO> items)
        {
            // Follows the same null rule as ConvertHouseStatuses; GroupIds receives the
            // ListParentID list itself.
            if (items == null)
                return null;

            return items.ConvertAll(ConvertSequence);
        }

        private Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence ConvertSequence(SequenceBO item)
        {
            return new Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects.Sequence()
            {
                Id = item.ID,
                Description = item.Description,
                Name = item.Name,
                GroupIds = item.ListParentID
            };
        }

        #endregion
    }
}
