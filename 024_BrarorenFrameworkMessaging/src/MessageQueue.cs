using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Linq;
using log4net;

namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Represent a message queue.<para />
    /// A message queue sort message by priority, from 0 as the lowest to 2 as the highest.
    /// </summary>
    /// <seealso cref="MessagePriority"/>
    internal class MessageQueue
    {
        #region Contructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageQueue" /> class
        /// </summary>
        /// <param name="subscriber">The subscriber owner instance.</param>
        internal MessageQueue(ISubscriber subscriber)
        {
            // One sub-queue is created for each priority, so Add finds a list for every message.
            m_SubscriberOwner = subscriber;
            // SortedList orders keys by enum value, so iteration runs Low, Normal, High; every
            // pass over Keys or Values sees the lowest priority first.
            m_Messages = new SortedList<MessagePriority, List<IGatewayMessage>> 
            {
                { MessagePriority.Low, new List<IGatewayMessage>() },
                { MessagePriority.Normal, new List<IGatewayMessage>() },
                { MessagePriority.High, new List<IGatewayMessage>() }
            };
        }

        #endregion

        #region Fields & Properties

        /// <summary>
        /// The default size of the queue.
        /// </summary>
        internal const int DEFAULT_QUEUE_SIZE = 1000;

        /// <summary>
        /// The default minimum size of the queue before triggering state 'QueueFilled'.
        /// </summary>
        internal const int DEFAULT_QUEUE_THRESHOLD = 200;

        /// <summary>
        /// The minimum queue size.
        /// </summary>
        internal const int MINIMUM_QUEUE_SIZE = 200;

        /// <summary>
        /// The maximum queue overflow count.
        /// </summary>
        private const int MAX_QUEUE_OVERFLOW_COUNT = 50;

        /// <summary>
        /// The logger for this class
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Framework.Messaging");

        /// <summary>
        /// The current subscriber owner
        /// </summary>
        private readonly ISubscriber m_SubscriberOwner;

        /// <summary>
        /// The message queue
        /// </summary>
        private readonly SortedList<MessagePriority, List<IGatewayMessage>> m_Messages;

        /// <summary>
        /// The maximum queue size of a message queue.
        /// </summary>
        private int m_QueueSize = DEFAULT_QUEUE_SIZE;

        /// <summary>
        /// The queue overflow count.
        /// </summary>
        private int m_OverflowCount = MAX_QUEUE_OVERFLOW_COUNT;

        /// <summary>
        /// MessageOutofdated event.
        /// </summary>
        internal event MessageOutofdatedEventHandler MessageOutofdated;

        /// <summary>
        /// Gets the owner of the queue.
        /// </summary>
        internal ISubscriber Owner
        {
            get { return m_SubscriberOwner; }
        }

        /// <summary>
        /// Gets or sets the size of the queue.
        /// </summary>
        /// <value>The size of the queue.</value>
        public int QueueSize
        {
            get { return m_QueueSize; }
            set
            {
                // Values below MINIMUM_QUEUE_SIZE are ignored without error, and the previous size
                // is kept.
                if (value >= MINIMUM_QUEUE_SIZE)
                {
                    SetQueueSize(value);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified gateway message.
        /// </summary>
        /// <param name="gatewayMessage">The gateway message.</param>
        /// <returns>variable indicating if the message has been correctly added to the queue.</returns>
        internal bool Add( IGatewayMessage gatewayMessage )
        {
            bool bIsMessageAdded = false;
            List<IGatewayMessage> queue;
            bool bHasSubQueue;

            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                // The Count check and Add run under the lock too, as GetMessage and CheckForDate
                // change the same lists under it.
                bHasSubQueue = m_Messages.TryGetValue(gatewayMessage.MessagePriority, out queue);

                if (bHasSubQueue)
                {
                    // The limit applies to each priority list on its own, not to the total over all
                    // priorities.
                    if (queue.Count < m_QueueSize)
                    {
                        queue.Add(gatewayMessage);
                        bIsMessageAdded = true;
                    }
                    else
                    {
                        // The counter starts at MAX_QUEUE_OVERFLOW_COUNT, so the first overflow is
                        // logged at once; after that one rejection in every 51 is logged, as the
                        // counter climbs from 0 back to 50.
                        if (m_OverflowCount >= MAX_QUEUE_OVERFLOW_COUNT)
                        {
                            if (LOGGER.IsInfoEnabled)
                            {
                                // The figure is the list count plus the counter; with a size of 1000
                                // and a counter of 50 it reads 1050.
                                LOGGER.InfoFormat("~ Message queue of {0} overflow ({1}) ~", m_SubscriberOwner,
                                                  m_Messages == null ? "None" : (queue.Count + m_OverflowCount).ToString(CultureInfo.InvariantCulture));
                            }
                            m_OverflowCount = 0;
                        }
                        else
                        {
                            // Rejected messages are only counted here; the caller learns of the drop
                            // through the false return value.
                            m_OverflowCount += 1;
                        }
                    }
                }
            }

            return bIsMessageAdded;
        }

        /// <summary>
        /// Print the queue content.
        /// </summary>
        /// <param name="isInError"><c>True</c> if the queue is in error, <c>False</c> otherwise.</param>
        private void PrintQueue( Boolean isInError )
        {
            // The method returns before any work when the matching log level is off, so the text
            // is never built for nothing.
            if (isInError && !LOGGER.IsErrorEnabled || !isInError && !LOGGER.IsInfoEnabled)
            {
                return;
            }

            // Retrieving messages and prepare output
            List<IGatewayMessage> lowQueue;
            List<IGatewayMessage> normalQueue;
            List<IGatewayMessage> highQueue;
            bool hasOneLowQueue;
            bool hasOneNormalQueue;
            bool hasOneHighQueue;

            // Only the lookups are locked; counts and items are read afterwards, so they can
            // change during printing.
            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                hasOneLowQueue = m_Messages.TryGetValue(MessagePriority.Low, out lowQueue);
                hasOneNormalQueue = m_Messages.TryGetValue(MessagePriority.Normal, out normalQueue);
                hasOneHighQueue = m_Messages.TryGetValue(MessagePriority.High, out highQueue);
            }

            int iCount = 0;
            if (hasOneLowQueue)
            {
                iCount += lowQueue.Count;
            }
            if (hasOneNormalQueue)
            {
                iCount += normalQueue.Count;
            }
            if (hasOneHighQueue)
            {
                iCount += highQueue.Count;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("~ Print message queue of {0} ({1}) ~", m_SubscriberOwner,
                                m_Messages == null ? "None" : iCount.ToString(CultureInfo.InvariantCulture)));
            sb.AppendLine(string.Format("#LOW (Total of {0})",
                                         lowQueue == null ? "None" : lowQueue.Count.ToString(CultureInfo.InvariantCulture)));
            if (hasOneLowQueue)
            {
                if (isInError)
                {
                    // In error mode the first 100 and last 100 entries are printed around "[...]";
                    // when there are 200 or fewer, entries appear twice, e.g. with 150 entries, 50
                    // to 99 show in both runs.
                    for (int i = 0; i < Math.Min(lowQueue.Count, 100); i++)
                    {
                        sb.AppendLine(lowQueue[i].ToString());
                    }
                    sb.AppendLine("[...]");
                    for (int i = Math.Max(0, lowQueue.Count - 100); i < lowQueue.Count; i++)
                    {
                        sb.AppendLine(lowQueue[i].ToString());
                    }
                }
                else
                {
                    // In info mode only the last 200 entries, the newest adds, are printed.
                    for (int i = Math.Max(0, lowQueue.Count - 200); i < lowQueue.Count; i++)
                    {
                        sb.AppendLine(lowQueue[i].ToString());
                    }
                }
            }

            sb.AppendLine("_");
            sb.AppendLine(string.Format("# NORMAL (Total of {0})",
                                         normalQueue == null ? "None" : normalQueue.Count.ToString(CultureInfo.InvariantCulture)));
            if (hasOneNormalQueue)
            {
                if (isInError)
                {
                    for (int i = 0; i < Math.Min(normalQueue.Count, 100); i++)
                    {
                        sb.AppendLine(normalQueue[i].ToString());
                    }
                    sb.AppendLine("[...]");
                    for (int i = Math.Max(0, normalQueue.Count - 100); i < normalQueue.Count; i++)
                    {
                        sb.AppendLine(normalQueue[i].ToString());
                    }
                }
                else
                {
                    for (int i = Math.Max(0, normalQueue.Count - 200); i < normalQueue.Count; i++)
                    {
                        sb.AppendLine(normalQueue[i].ToString());
                    }
                }
            }

            sb.AppendLine("_");
            sb.AppendLine(string.Format("# HIGH (Total of {0})",
                                         highQueue == null ? "None" : highQueue.Count.ToString(CultureInfo.InvariantCulture)));
            if (hasOneHighQueue)
            {
                if (isInError)
                {
                    for (int i = 0; i < Math.Min(highQueue.Count, 100); i++)
                    {
                        sb.AppendLine(highQueue[i].ToString());
                    }
                    sb.AppendLine("[...]");
                    for (int i = Math.Max(0, highQueue.Count - 100); i < highQueue.Count; i++)
                    {
                        sb.AppendLine(highQueue[i].ToString());
                    }
                }
                else
                {
                    for (int i = Math.Max(0, highQueue.Count - 200); i < highQueue.Count; i++)
                    {
                        sb.AppendLine(highQueue[i].ToString());
                    }
                }
            }
            sb.AppendLine("_");

            if (isInError)
            {
                LOGGER.Error(sb.ToString());
            }
            else
            {
                LOGGER.Info(sb.ToString());
            }
        }

        /// <summary>
        /// Checks for messages that reached the maximum time for being treatedand and removes them.
        /// </summary>
        internal int CheckForDate(TimeSpan spanning)
        {
            int iRemovedMessagesCount = 0;
            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                // Keys is not changed inside the loop; only the lists it maps to are, so
                // enumeration stays valid.
                foreach (MessagePriority priority in m_Messages.Keys)
                {
                    List<IGatewayMessage> aMessagesToRemove = new List<IGatewayMessage>();
                    foreach (IGatewayMessage message in m_Messages[priority])
                    {
                        // Every call takes the elapsed span off each message's remaining time, so
                        // calling with the real interval since the last call keeps the count
                        // correct; a message stays until its time is below zero, so exactly zero
                        // is kept.
                        message.TimeToBeReceived = message.TimeToBeReceived.Subtract( spanning );
                        if (message.TimeToBeReceived < TimeSpan.Zero)
                        {
                            aMessagesToRemove.Add(message);
                        }
                    }

                    // Expired messages are gathered first and removed afterwards, because removing
                    // from a list while enumerating it throws.
                    foreach (IGatewayMessage message in aMessagesToRemove)
                    {
                        m_Messages[priority].Remove(message);

                        // Message out of date
                        if (MessageOutofdated != null)
                        {
                            // The handler runs while the queue lock is held, so a handler that
                            // waits on another thread touching this queue can deadlock.
                            MessageOutofdated(message);
                        }
                    }

                    iRemovedMessagesCount += aMessagesToRemove.Count;
                }
            }

            return iRemovedMessagesCount;
        }

        /// <summary>
        /// Returns the lastest gateway message from requested queue.
        /// </summary>
        /// <returns>The message</returns>
        internal List<IGatewayMessage> GetMessage()
        {
            List<IGatewayMessage> aMessagesGotten = new List<IGatewayMessage>();

            // Lock mecanism
            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                // The lists are drained in key order, so the result has Low before Normal before
                // High, each in arrival order.
                foreach(List<IGatewayMessage> aMessages in m_Messages.Values)
                {
                    aMessagesGotten.AddRange(aMessages);
                    aMessages.Clear();
                }
            }

            return aMessagesGotten;
        }

        /// <summary>
        /// Returns the lastest gateway message from requested queue but this message is not unqueued.
        /// </summary>
        /// <returns>The message</returns>
        internal IGatewayMessage PeekMessage()
        {
            IGatewayMessage messageGot = null;

            // Lock mecanism
            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                // The first non-empty list in key order wins, which is the lowest priority
                // present, and its oldest message.
                foreach (MessagePriority priority in m_Messages.Keys)
                {
                    if (m_Messages[priority].Count > 0)
                    {
                        messageGot = m_Messages[priority][0];
                        break;
                    }
                }
            }

            return messageGot;
        }

        /// <summary>
        /// Sets the size of the queue.
        /// </summary>
        /// <param name="queueSize">Size of the queue.</param>
        private void SetQueueSize( int queueSize )
        {
            // The size is set before the lock, so Add can see the new limit before the trim is
            // done.
            m_QueueSize = queueSize;
            List<IGatewayMessage> queue;

            lock (((System.Collections.ICollection)m_Messages).SyncRoot)
            {
                foreach (MessagePriority priority in m_Messages.Keys)
                {
                    queue = m_Messages[priority];

                    if (queue.Count > m_QueueSize)
                    {
                        // The oldest entries at the front are the ones removed; e.g. 1200 entries
                        // at a size of 500 drop the first 700.
                        queue.RemoveRange(0, queue.Count - m_QueueSize);
                        // The loop stops after the first list it trims, so later priority lists
                        // can stay above the new size.
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
