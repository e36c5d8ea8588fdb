using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.SequenceEngine.Trigger;
using Braroren.Open.Server.Sequence.SequenceWorkflow;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Engine.SequenceEngine
{
    /// <summary>
    /// Keeps the bookmarks of the waiting workflow elements, keyed by the id of the message they
    /// wait an answer to (or by the key the engine gives). A received message whose CorrelationId
    /// names a bookmark resumes it once: trigger bookmarks go to the trigger manager, the others
    /// to the sequence processor through OnBookmarkResponseReceived.
    /// </summary>
    public class BookmarkManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        private Dictionary<string, IBookmark> m_Bookmarks = new Dictionary<string, IBookmark>();

        private SendMessageCallback m_SendMessage;

        private TriggerManager m_TriggerManager;

        /// <summary>
        /// Raised with a sequence bookmark whose answer has arrived (its Response is set).
        /// </summary>
        public event Action<IBookmark> OnBookmarkResponseReceived;

        public BookmarkManager(SendMessageCallback sendMessage, TriggerManager triggerManager)
        {
            m_SendMessage = sendMessage;
            m_TriggerManager = triggerManager;
        }

        /// <summary>
        /// Stores the bookmark under the key; a bookmark already under that key is replaced.
        /// </summary>
        public void AddBookmark(string key, IBookmark bookmark)
        {
            lock (((ICollection)m_Bookmarks).SyncRoot)
            {
                m_Bookmarks[key] = bookmark;
            }
        }

        /// <summary>
        /// Resumes the bookmark the message answers. A scheduled task message also goes to the
        /// trigger manager, which starts the sequences or house status bound to the task.
        /// </summary>
        public void TreatMessage(IGatewayMessage message)
        {
            if (message == null)
                return;

            string key = message.CorrelationId.ToString();
            if (message is SequenceTaskDoneScheduledMessage)
            {
                key = ((SequenceTaskDoneScheduledMessage)message).TaskId.ToString();
                m_TriggerManager.TreatScheduledMessage(new Braroren.Open.Server.Sequence.SequenceWorkflow.Bookmark(null, null) { Response = message });
            }

            IBookmark bookmark;
            lock (((ICollection)m_Bookmarks).SyncRoot)
            {
                if (!m_Bookmarks.TryGetValue(key, out bookmark))
                    return;
                m_Bookmarks.Remove(key);
            }

            bookmark.Response = message;
            if (bookmark is TriggerBookmark)
            {
                m_TriggerManager.TreatBookmark(bookmark);
            }
            else if (OnBookmarkResponseReceived != null)
            {
                OnBookmarkResponseReceived(bookmark);
            }
        }

        /// <summary>
        /// Drops the bookmarks of a sequence and unsubscribes what they waited for. Trigger
        /// bookmarks, which keep listening while the sequence is stopped, go too only when
        /// withTriggers is true (the sequence is removed or changed).
        /// </summary>
        public void RemoveSequenceBookmark(string sequenceWorkflowId, bool withTriggers)
        {
            List<string> keys;
            lock (((ICollection)m_Bookmarks).SyncRoot)
            {
                keys = m_Bookmarks.Where(pair => pair.Value.SequenceId == sequenceWorkflowId && (withTriggers || !(pair.Value is TriggerBookmark)))
                                  .Select(pair => pair.Key).ToList();
                keys.ForEach(key => m_Bookmarks.Remove(key));
            }

            keys.ForEach(key =>
            {
                Guid id;
                if (m_SendMessage != null && Guid.TryParse(key, out id))
                {
                    m_SendMessage(new SequenceUnsubscriptionMessage(id), null);
                }
            });

            if (logger.IsDebugEnabled)
                logger.Debug("BookmarkManager removed " + keys.Count + " bookmarks of " + sequenceWorkflowId);
        }

        /// <summary>
        /// A cancelled sequence no longer waits for anything: its own bookmarks are dropped, its
        /// trigger bookmarks stay.
        /// </summary>
        public void CancelSequenceBookmark(string sequenceWorkflowId)
        {
            RemoveSequenceBookmark(sequenceWorkflowId, false);
        }

        public void CleanBookmarkManager()
        {
            lock (((ICollection)m_Bookmarks).SyncRoot)
            {
                m_Bookmarks.Clear();
            }
        }
    }
}
