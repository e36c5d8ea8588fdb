namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Represent the statistic datas about message queue.
    /// </summary>
    public class QueueStatistics
    {
        /// <summary>
        /// The number of messages queued.
        /// </summary>
        private int m_queuedMessageNumber;

        /// <summary>
        /// The number of messages unqueued.
        /// </summary>
        private int m_unqueuedMessageNumber;

        /// <summary>
        /// The number of messages out of date.
        /// </summary>
        private int m_outOfDateMessageNumber;

        /// <summary>
        /// The maximum size of the queue
        /// </summary>
        private int m_maximumQueueSize;

        /// <summary>
        /// The number of messages gotten.
        /// </summary>
        private int m_gottenMessageNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueStatistics" /> class.
        /// </summary>
        public QueueStatistics()
        {
        }

        /// <summary>
        /// Resets counters to 0.
        /// </summary>
        internal void Reset()
        {
            // Each counter is cleared with no lock, unlike the setters, so a setter running at the
            // same time can be overwritten.
            m_queuedMessageNumber = 0;
            m_unqueuedMessageNumber = 0;
            m_outOfDateMessageNumber = 0;
            m_maximumQueueSize = 0;
            m_gottenMessageNumber = 0;
        }

        /// <summary>
        /// Gets or sets the number of messages queued.
        /// </summary>
        /// <value>The messages queued.</value>
        public int QueuedMessageNumber
        {
            get { return m_queuedMessageNumber; }
            internal set
            {
                // The lock guards only the assignment. A caller doing Number = Number + 1 still
                // reads outside it, so two concurrent increments can lose one.
                lock (this)
                {
                    m_queuedMessageNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of messages unqueued.
        /// </summary>
        /// <value>The messages unqueued.</value>
        public int UnqueuedMessageNumber
        {
            get { return m_unqueuedMessageNumber; }
            internal set
            {
                lock (this)
                {
                    m_unqueuedMessageNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of messages out of date.
        /// </summary>
        /// <value>The messages out of date.</value>
        public int OutOfDateMessageNumber
        {
            get { return m_outOfDateMessageNumber; }
            internal set
            {
                lock (this)
                {
                    m_outOfDateMessageNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum size of the queue.
        /// </summary>
        /// <value>The size of the maximum queue.</value>
        public int MaximumQueueSize
        {
            get { return m_maximumQueueSize; }
            internal set
            {
                // This holds whatever value the caller writes; nothing here keeps it at the
                // largest size seen.
                lock (this)
                {
                    m_maximumQueueSize = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of messages gotten.
        /// </summary>
        /// <value>The messages gotten.</value>
        public int GottenMessageNumber
        {
            get { return m_gottenMessageNumber; }
            internal set
            {
                lock (this)
                {
                    m_gottenMessageNumber = value;
                }
            }
        }
    }
}
