/*
 * Routes messages between subscribers. When a subscriber fires a message, the gateway looks up the
 * subscribers registered for that message's exact runtime type, adds the message to each one's
 * MessageQueue and wakes that subscriber, which later pulls batches through its MessageAsked
 * event. A message with a finite TimeOut is registered for timeout tracking. A background prowler
 * thread counts that TimeOut down and fires a TimeOutMessage when it passes zero. A later message
 * whose CorrelationId matches the tracked Id removes the entry first. Attach must run before a
 * subscriber's messages are routed, and Start must run before any timeout can fire.
 */
namespace Braroren.Framework.Messaging
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using log4net;
    
    public sealed class MessageGateway : IPublisher
    {
        private static readonly ILog logger = LogManager.GetLogger("Framework.Messaging");
        /// <summary>
        /// Keyed by concrete type. OnMessageFiredBySubscriber looks up GetType(), so a subscriber
        /// registered for a base class does not receive messages of derived types.
        /// </summary>
        private Dictionary<Type, List<ISubscriber>> m_subscribedTypes;
        private Dictionary<ISubscriber, MessageQueue> m_messageQueues;
        /// <summary>
        /// Keyed by the message Id. An entry leaves when a reply carrying that Id as its
        /// CorrelationId is fired, or when the prowler times it out.
        /// </summary>
        private Dictionary<Guid, IGatewayMessage> m_subscribedTimeoutMessages;
        private const int DEFAULT_PROWLER_PERIOD = 1000;
        private const int MINIMUM_PROWLER_PERIOD = 500;
        private int m_prowlerPeriod = DEFAULT_PROWLER_PERIOD;

        /// <summary>
        /// Milliseconds, which is four minutes without a MarkLastMessageTreat before the gateway
        /// reports a stalled subscriber instead of waking it.
        /// </summary>
        private const int MAXIMUM_PERIOD_SINCE_LAST_TREATMESSAGE = 240000;

        /// <summary>
        /// Set when a timed message is registered, and by Stop, so that the prowler thread does not
        /// poll while nothing is tracked.
        /// </summary>
        private AutoResetEvent m_RaiseTimeOutThread = new AutoResetEvent(false);

        private List<ISubscriber> m_subscribers;
        private Thread m_prowlerThread;
        private bool m_prowlerRunning;
        private ManualResetEvent m_prowlerThreadStopped;
        private const int DEFAULT_QUEUE_SIZE = 1000;
        private int m_queueSize = DEFAULT_QUEUE_SIZE;
        /// <summary>
        /// Serializes Attach, Detach, Start and Stop. The collection SyncRoots are always taken
        /// after it, in the order types, then queues.
        /// </summary>
        private object locker = new object();

        public event MessageUnqueuedEventHandler MessageUnqueued;
        public event MessageQueueFilledEventHandler MessageQueueFilled;
        public event TreatMessageTimeOutEventHandler TreatMessageTimeOut;
        public event MessageOutofdatedEventHandler MessageOutofdated;

        public MessageGateway()
        {
            m_subscribedTypes = new Dictionary<Type, List<ISubscriber>>();
            m_messageQueues = new Dictionary<ISubscriber, MessageQueue>();
            m_subscribedTimeoutMessages = new Dictionary<Guid, IGatewayMessage>();
            m_subscribers = new List<ISubscriber>();
            m_prowlerThreadStopped = new ManualResetEvent(false);
        }

        public void Attach(ISubscriber subscriber)
        {
            MessageQueue msgQueue;
            /*  We MUST lock at subscribe lest a publisher raises
             * an event while we're actually subscribing */
            lock (locker)
            lock (((ICollection)m_subscribedTypes).SyncRoot)
            {
                // Attaching an already attached subscriber does nothing, so a second call cannot
                // add duplicate queues or event handlers.
                if (!m_subscribers.Contains(subscriber))
                {
                    #region SubscribeTypes

                    subscriber.SubscribedTypeList.ForEach(delegate(Type type)
                     {
                         // GetInterfaces includes interfaces inherited from base classes, so any
                         // type that implements IGatewayMessage directly or through a base class
                         // is registered. Any other type in the list is skipped silently.
                         Type[] interfaces = type.GetInterfaces();
                         foreach (Type inter in interfaces)
                         {
                             if (inter == typeof(IGatewayMessage))
                             {
                                 if (!m_subscribedTypes.ContainsKey(type))
                                 {
                                     m_subscribedTypes.Add(type, new List<ISubscriber>());
                                 }

                                 if (m_subscribedTypes[type].Contains(subscriber))
                                 {
                                     break;
                                 }
                                 m_subscribedTypes[type].Add(subscriber);

                                 break;
                             }
                         }
                     });
                    #endregion

                    // The new queue takes the current m_queueSize; later QueueSize changes reach
                    // it through SetQueueSize.
                    lock (((ICollection)m_messageQueues).SyncRoot)
                    {
                        if (!m_messageQueues.ContainsKey(subscriber))
                        {
                            // We create a new queue and add it to the list of handled queues by the gateway
                            msgQueue = new MessageQueue(subscriber);
                            msgQueue.QueueSize = m_queueSize;
                            m_messageQueues.Add(subscriber, msgQueue);
                            msgQueue.MessageOutofdated += new MessageOutofdatedEventHandler(OnMessageOutOfDateFromQueue);
                        }
                    }
                    m_subscribers.Add(subscriber);
                    subscriber.MessageFired += new MessageFiredEventHandler(OnMessageFiredBySubscriber);
                    subscriber.MessageAsked += new MessageAskedEventHandler(OnMessageAskedBySubscriber);
                }
            }
        }

        public void Detach(ISubscriber subscriber)
        {
            List<Type> typesToRemove;
            MessageQueue msgQueue;
            lock (locker)
            lock (((ICollection)m_subscribedTypes).SyncRoot)
            {
                if (m_subscribers.Contains(subscriber))
                {
                    typesToRemove = new List<Type>();
                    // Only the subscriber lists change during this enumeration. Emptied type keys
                    // are removed afterwards, because removing a key while enumerating Keys throws
                    // InvalidOperationException.
                    foreach (Type type in m_subscribedTypes.Keys)
                    {
                        if (m_subscribedTypes[type].Contains(subscriber))
                        {
                            m_subscribedTypes[type].Remove(subscriber);
                            subscriber.MessageFired -= new MessageFiredEventHandler(OnMessageFiredBySubscriber);
                            if (m_subscribedTypes[type].Count == 0)
                            {
                                typesToRemove.Add(type);
                            }
                        }
                    }
                    typesToRemove.ForEach(delegate(Type type)
                    {
                        m_subscribedTypes.Remove(type);
                    });
                    m_subscribers.Remove(subscriber);
                    lock (((ICollection)m_messageQueues).SyncRoot)
                    {
                        if (m_messageQueues.ContainsKey(subscriber))
                        {
                            msgQueue = m_messageQueues[subscriber];
                            msgQueue.MessageOutofdated -= new MessageOutofdatedEventHandler(OnMessageOutOfDateFromQueue);
                            m_messageQueues.Remove(subscriber);
                        }
                    }

                    subscriber.MessageFired -= new MessageFiredEventHandler(OnMessageFiredBySubscriber);
                    subscriber.MessageAsked -= new MessageAskedEventHandler(OnMessageAskedBySubscriber);
                }
            }
        }

        /// <summary>
        /// Also called by the prowler for TimeOutMessage instances. A message whose exact type has
        /// no subscribers is dropped here and is neither tracked for timeout nor used to cancel
        /// one.
        /// </summary>
        private void OnMessageFiredBySubscriber(IGatewayMessage gatewayMessage)
        {
            Type gatewayMessageType = gatewayMessage.GetType();
            lock (((ICollection)m_subscribedTypes).SyncRoot)
            {
                List<ISubscriber> subscribers = null;
                if (m_subscribedTypes.TryGetValue(gatewayMessageType, out subscribers))
                {
                    if (gatewayMessage.TimeOut != TimeSpan.MaxValue)
                    {
                        lock (((ICollection)m_subscribedTimeoutMessages).SyncRoot)
                        {
                            // A message fired again while still tracked replaces its previous entry.
                            m_subscribedTimeoutMessages[gatewayMessage.Id] = gatewayMessage;
                            m_RaiseTimeOutThread.Set();
                        }
                    }

                    // A reply cancels the timeout of the message it answers. For example, a
                    // request A with a 5 s TimeOut is removed when a message with CorrelationId A
                    // arrives before the prowler's countdown drops below zero, so no
                    // TimeOutMessage is sent for A.
                    if (!(gatewayMessage is TimeOutMessage) && gatewayMessage.CorrelationId != Guid.Empty)
                    {
                        lock (((ICollection)m_subscribedTimeoutMessages).SyncRoot)
                        {
                            if (m_subscribedTimeoutMessages.ContainsKey(gatewayMessage.CorrelationId))
                            {
                                m_subscribedTimeoutMessages.Remove(gatewayMessage.CorrelationId);
                            }
                        }
                    }

                    subscribers.ForEach(delegate(ISubscriber subscriber)
                    {
                        MessageQueue queue = null;

                        lock (((ICollection)m_messageQueues).SyncRoot)
                        {
                            if (m_messageQueues.TryGetValue(subscriber, out queue))
                            {
                                // When Add refuses the message, MessageUnqueued reports the
                                // message and MessageQueueFilled reports the owning subscriber.
                                if (queue.Add(gatewayMessage))
                                {
                                    // Environment.TickCount wraps about every 24.9 days; the
                                    // Int32.MaxValue start value means no message is being timed.
                                    if (queue.Owner.MessagesAskedMessageGateway != null && queue.Owner.MessagesAskedMessageGateway.Count > 0 && queue.Owner.LastMessageTreatedTickCount != Int32.MaxValue && unchecked(Environment.TickCount - queue.Owner.LastMessageTreatedTickCount) > MAXIMUM_PERIOD_SINCE_LAST_TREATMESSAGE)
                                    {
                                        // Reached when the subscriber still holds an unfinished
                                        // batch and its last mark is older than the limit. For
                                        // example, a mark at tick 1,000,000 and a current tick of
                                        // 1,250,000 give 250,000 > 240,000. Resetting to
                                        // Int32.MaxValue makes the report fire once until the
                                        // subscriber marks again.
                                        queue.Owner.LastMessageTreatedTickCount = Int32.MaxValue;
                                        if (TreatMessageTimeOut != null)
                                            TreatMessageTimeOut(queue.Owner);
                                    }
                                    else
                                    {
                                        // Signals the subscriber's worker thread, which then
                                        // drains its queue through MessageAsked.
                                        queue.Owner.TreatMessages(null);
                                    }
                                }
                                else
                                {
                                    if (MessageUnqueued != null)
                                    {
                                        MessageUnqueued(gatewayMessage);
                                    }
                                    if (MessageQueueFilled != null)
                                    {
                                        MessageQueueFilled(queue.Owner);
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Serves a subscriber's MessageAsked. The unqueue flag selects between taking messages
        /// with GetMessage and peeking one message wrapped in a list. An unknown subscriber gets
        /// null, which ends the draining loop of the subscriber's worker.
        /// </summary>
        private List<IGatewayMessage> OnMessageAskedBySubscriber(ISubscriber subscriber, bool unqueueMessage)
        {
            List<IGatewayMessage> messages = null;

            lock (((ICollection)m_messageQueues).SyncRoot)
            {
                MessageQueue queue = null;
                if (m_messageQueues.TryGetValue(subscriber, out queue))
                {
                    if (unqueueMessage)
                    {
                        messages = queue.GetMessage();
                    }
                    else
                    {
                        messages = new List<IGatewayMessage>() { queue.PeekMessage() };
                    }
                }
            }
            return (messages);
        }

        /// <summary>
        /// Sleeps until a timed message is registered, then makes a pass each period until a pass
        /// begins with nothing tracked. For example, a TimeOut of 2500 ms with a 1000 ms period
        /// becomes 1500 and then 500, and on the third pass -500 fires the TimeOutMessage. A value
        /// of exactly zero waits one more pass.
        /// </summary>
        private void ProwlerProc()
        {
            List<IGatewayMessage> messages = null;

            try
            {
                // Built once when the thread starts, so the amount taken off each pass is the
                // period in effect at Start.
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, m_prowlerPeriod);

                while (m_prowlerRunning)
                {
                    List<IGatewayMessage> messagesToSend = new List<IGatewayMessage>();
                    messages = null;

                    m_RaiseTimeOutThread.WaitOne();

                    do
                    {
                        lock (((ICollection)m_subscribedTimeoutMessages).SyncRoot)
                        {
                            // A copy, so that the countdown below runs without holding the lock
                            // while other threads register or cancel messages.
                            messages = new List<IGatewayMessage>(m_subscribedTimeoutMessages.Values);
                        }

                        List<IGatewayMessage> messagesToRemove = new List<IGatewayMessage>();

                        // enumerate subscribed messages to decide wether to enqueue timeout messages
                        // ou remove timeouted messages

                        #region WithPredicate

                        messages.ForEach(delegate(IGatewayMessage messageToTest)
                        {
                            // Changes the message object itself, so its TimeOut property shows the
                            // remaining time to anyone else holding it.
                            messageToTest.TimeOut = messageToTest.TimeOut.Subtract(ts);

                            if (messageToTest.TimeOut < TimeSpan.Zero)
                            {
                                messagesToRemove.Add(messageToTest);
                                TimeOutMessage timeoutMessage = new TimeOutMessage(messageToTest);
                                messagesToSend.Add(timeoutMessage);
                            }
                        });
                        #endregion

                        #region WithPredicate3
                        lock (((ICollection)m_subscribedTimeoutMessages).SyncRoot)
                        {
                            // Removal is by Id, so a message cancelled by a reply during this pass
                            // is already gone, and Remove on a missing key does nothing.
                            messagesToRemove.ForEach(delegate(IGatewayMessage messageToRemove) { m_subscribedTimeoutMessages.Remove(messageToRemove.Id); });
                        }
                        #endregion

                        #region WithPredicate4
                        // Sent outside the timeout lock and routed like any fired message, so only
                        // subscribers registered for TimeOutMessage receive it.
                        messagesToSend.ForEach(delegate(IGatewayMessage msgToSend) { OnMessageFiredBySubscriber(msgToSend); });
                        #endregion

                        Thread.Sleep(m_prowlerPeriod);
                    } while (messages.Count > 0 && m_prowlerRunning);
                }
                // Set only when the loop ends because m_prowlerRunning is false, not when an
                // exception ends the thread.
                m_prowlerThreadStopped.Set();
            }
            catch (System.Exception e)
            {
                logger.Error("ProwlerProc Thread" + e.Message, e);
            }
        }

        private void SetProwlerPeriod(int prowlerPeriod)
        {
            lock (((ICollection)m_subscribedTypes).SyncRoot)
            {
                // Values of 500 or less are ignored and the current period is kept; 501 is the
                // smallest value accepted.
                if (prowlerPeriod > MINIMUM_PROWLER_PERIOD)
                {
                    m_prowlerPeriod = prowlerPeriod;
                }
            }
        }

        /// <summary>
        /// Stored for queues that Attach creates later and applied to every existing queue.
        /// </summary>
        private void SetQueueSize(int queueSize)
        {
            m_queueSize = queueSize;
            lock (((ICollection)m_messageQueues).SyncRoot)
            {
                foreach (MessageQueue msgQueue in m_messageQueues.Values)
                {
                    msgQueue.QueueSize = m_queueSize;
                }
            }
        }

        private void OnMessageOutOfDateFromQueue(IGatewayMessage gatewayMessage)
        {
            if (MessageOutofdated != null)
            {
                MessageOutofdated(gatewayMessage);
            }
        }

        public int ProwlerPeriod
        {
            set
            {
                SetProwlerPeriod(value);
            }
            get
            {
                return m_prowlerPeriod;
            }
        }

        public static int DefaultProwlerPeriod
        {
            get
            {
                return DEFAULT_PROWLER_PERIOD;
            }
        }

        public int QueueSize
        {
            set
            {
                // Values below 200 are ignored and the current size is kept.
                if (value >= 200)
                {
                    SetQueueSize(value);
                }
            }
            get
            {
                return m_queueSize;
            }
        }

        public static int DefaultQueueSize
        {
            get
            {
                return (DEFAULT_PROWLER_PERIOD);
            }
        }

        /// <summary>
        /// Each call starts a new prowler thread; call Stop before starting again.
        /// </summary>
        public void Start()
        {
            lock (locker)
            {
                m_prowlerRunning = true;
                m_prowlerThread = new Thread(new ThreadStart(ProwlerProc));
                m_prowlerThread.IsBackground = true;
                m_prowlerThread.Name = "Message gateway prowler thread for " + this.GetType().Name;
                m_prowlerThread.Start();
            }
        }

        /// <summary>
        /// Clearing the flag alone does not end the thread while it waits, so the event is also set
        /// to let it check the flag and exit.
        /// </summary>
        public void Stop()
        {
            lock (locker)
            {
                m_prowlerRunning = false;

                // needed to stop the prowler thread since it now waits for event
                m_RaiseTimeOutThread.Set();

                // Held under locker while waiting for the prowler thread to end.
                if (m_prowlerThread != null)
                    m_prowlerThread.Join();
            }
        }


        /// <summary>
        /// Puts the subscriber's last batch back in its queue, except the message it is treating
        /// now, and then restarts its worker thread. The count includes messages the queue refused.
        /// If CurrentMessageGatewayTreat is null, no message is re-queued, but the worker still
        /// restarts.
        /// </summary>
        public int RestartMessageQueue(ISubscriber subscriber)
        {
            int result = 0;

            List<IGatewayMessage> listmsg = subscriber.MessagesAskedMessageGateway;

            foreach (IGatewayMessage msg in listmsg)
            {
                if (subscriber.CurrentMessageGatewayTreat != null && msg.Id != subscriber.CurrentMessageGatewayTreat.Id)
                {
                    result++;
                    MessageQueue queue;
                    lock (((ICollection)m_messageQueues).SyncRoot)
                    {
                        if (m_messageQueues.TryGetValue(subscriber, out queue) && !queue.Add(msg) && MessageUnqueued != null)
                        {
                            MessageUnqueued(msg);
                        }
                    }

                }
            }

            subscriber.RestartMessageProcessing();
            // Wakes the new worker so the re-queued messages are treated without waiting for a new one.
            subscriber.TreatMessages(null);
            return result;
        }

    }
}
