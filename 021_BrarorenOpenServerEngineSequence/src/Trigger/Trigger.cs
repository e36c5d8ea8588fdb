/*
 * Watches a sequence's configured trigger events and raises SequenceTriggerDone each time one of
 * them completes. The constructor builds workflow elements from the EventTriggers children of the
 * trigger XML. It starts only EventPending elements whose condition has at least two operands, and
 * keeps them so UnregisterTriggers can unsubscribe them later. Messages the events send go through
 * the supplied callback, with any bookmark wrapped in a TriggerBookmark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Sequence.SequenceWorkflow;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.SequenceEngine.Trigger
{
    public class Trigger
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        private int m_SequenceId;
        private string m_SequenceWorkflowId;
        private List<IWorkflowElement> m_RegisteredEvents;
        private TriggerManager m_TriggerManager;
        private SequenceDataManager m_SequenceDataManager;
        private SendMessageCallback m_SendMessage;
        private bool m_TriggerActivated;

        public int SequenceId
        {
            get
            {
                return m_SequenceId;
            }
        }

        public bool TriggerActivated
        {
            get
            {
                return m_TriggerActivated;
            }
        }

        public event Action<int, SequenceStatus, ISequenceEvent> SequenceTriggerDone;

        public Trigger(int sequenceId, string workflowId, SequenceDataManager sequenceDataManager, XElement triggerNode, SendMessageCallback sendMessage, TriggerManager triggerManager)
        {
            m_SequenceId = sequenceId;
            m_SendMessage = sendMessage;
            m_SequenceDataManager = sequenceDataManager;
            m_TriggerManager = triggerManager;
            // Without a workflow id nothing is subscribed, m_RegisteredEvents stays null and
            // TriggerActivated stays false.
            if (!string.IsNullOrEmpty(workflowId))
            {
                m_SequenceWorkflowId = workflowId;
                SubscribeToEvents(triggerNode);
            }
        }

        private void SubscribeToEvents(XElement triggerNode)
        {
            if (triggerNode != null)
            {
                m_RegisteredEvents = new List<IWorkflowElement>();
                XElement eventNodes = triggerNode.Element("EventTriggers");
                if (eventNodes != null)
                {
                    foreach (XElement eventNode in eventNodes.Elements())
                    {
                        //Create the appropriate Event or set of Events
                        IWorkflowElement wfElement = SequenceObjectFactory.CreateObject(m_SequenceWorkflowId, eventNode);
                        EventPending eventPending = wfElement as EventPending;
                        // Elements failing this test are created but dropped, never started or
                        // registered.
                        if (eventPending != null && eventPending.Condition != null &&
                            eventPending.Condition is ABaseOperation &&
                            ((ABaseOperation)eventPending.Condition).Operands.Count >= 2)
                        {
                            wfElement.Process(EventReceived, SendTriggerMessage);
                            m_RegisteredEvents.Add(wfElement);
                        }
                    }
                    // Set as soon as an EventTriggers node exists, even when no event qualified.
                    m_TriggerActivated = true;
                }
            }
        }

        private void SendTriggerMessage(IGatewayMessage message, IBookmark bookmark)
        {
            if (bookmark != null)
            {
                bookmark = new TriggerBookmark(bookmark);
            }
            m_SendMessage(message, bookmark);
        }

        private void EventReceived(object sequenceEvent)
        {
            if (sequenceEvent is IWorkflowElement)
            {
                // Only DONE results fire, always with status Idle. The element is then processed
                // again with the same callbacks, so the trigger keeps firing on later events.
                if (((IWorkflowElement)sequenceEvent).ReturnCode == WFElementReturnCode.DONE)
                {
                    EventPending eventPending = sequenceEvent as EventPending;
                    FireSequenceTriggerDone(SequenceStatus.Idle, eventPending);
                    ((IWorkflowElement)sequenceEvent).Process(EventReceived, SendTriggerMessage);
                }
            }
        }

        private void FireSequenceTriggerDone(SequenceStatus newStatus, ISequenceEvent eventPending)
        {
            if (SequenceTriggerDone != null)
            {
                SequenceTriggerDone(m_SequenceId, newStatus, eventPending);
            }
        }
        
        public void UnregisterTriggers()
        {
            if (m_RegisteredEvents == null)
            {
                return;
            }
            // Every registered element is an EventPending, which is also used as an
            // ISequenceEvent, so the cast below matches what SubscribeToEvents stored.
            lock (((ICollection)m_RegisteredEvents).SyncRoot)
            {
                foreach (IWorkflowElement workflowElement in m_RegisteredEvents)
                {
                    ISequenceEvent triggerEvent = (ISequenceEvent)workflowElement;
                    triggerEvent.Unsubscribe();
                }
            }
        }
    }

    public class TriggerBookmark : Bookmark
    {
        public TriggerBookmark(string sequenceID, Action<object> callback)
            : base(sequenceID, callback)
        {
        }

        /// <summary>
        /// Copies the original bookmark's fields and points the continuation at the original's
        /// ContinueAt, so continuing this copy runs the original bookmark's callback.
        /// </summary>
        public TriggerBookmark(IBookmark bookmark)
        {
            m_ContinueAtCallback = bookmark.ContinueAt;

            m_Id = bookmark.Id;
            m_Payload = bookmark.Payload;
            m_Response = bookmark.Response;
            m_SequenceId = bookmark.SequenceId;
        }
    }
}
