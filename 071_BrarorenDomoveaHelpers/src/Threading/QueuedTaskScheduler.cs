using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Braroren.Domovea.Helpers.Threading
{
    /// <summary>
    /// A task scheduler running its tasks one at a time on its own thread, taken from prioritized
    /// queues: the queue with the highest priority value is served first.
    /// </summary>
    public sealed class QueuedTaskScheduler : TaskScheduler
    {
        #region Fields

        private readonly object m_Lock = new object();

        private readonly List<Queue> m_Queues = new List<Queue>();

        private Thread m_Thread;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedTaskScheduler"/> class.
        /// </summary>
        /// <param name="threadCount">Number of threads (one thread is used whatever the value).</param>
        public QueuedTaskScheduler(int threadCount)
        {
        }

        /// <summary>
        /// Gets the maximum concurrency level.
        /// </summary>
        public override int MaximumConcurrencyLevel
        {
            get { return 1; }
        }

        /// <summary>
        /// Activates a new queue with the given priority.
        /// </summary>
        /// <param name="priority">The priority: the higher, the sooner.</param>
        /// <returns>The scheduler of the queue.</returns>
        public TaskScheduler ActivateNewQueue(int priority)
        {
            Queue queue = new Queue(this, priority);
            lock (m_Lock)
            {
                m_Queues.Add(queue);
                m_Queues.Sort((a, b) => b.Priority.CompareTo(a.Priority));
            }

            return queue;
        }

        /// <summary>
        /// Drops the tasks waiting in the queues.
        /// </summary>
        public void ClearQueedTasks()
        {
            lock (m_Lock)
            {
                foreach (Queue queue in m_Queues)
                {
                    queue.Tasks.Clear();
                }
            }
        }

        protected override void QueueTask(Task task)
        {
            Enqueue(m_Queues.Count > 0 ? m_Queues[m_Queues.Count - 1] : null, task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return !taskWasPreviouslyQueued && Thread.CurrentThread == m_Thread && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (m_Lock)
            {
                return m_Queues.SelectMany(q => q.Tasks).ToList();
            }
        }

        private void Enqueue(Queue queue, Task task)
        {
            lock (m_Lock)
            {
                if (queue == null)
                {
                    queue = new Queue(this, 0);
                    m_Queues.Add(queue);
                }

                queue.Tasks.Enqueue(task);
                if (m_Thread == null)
                {
                    m_Thread = new Thread(Run) { IsBackground = true, Name = "QueuedTaskScheduler" };
                    m_Thread.Start();
                }
                else
                {
                    Monitor.Pulse(m_Lock);
                }
            }
        }

        private void Run()
        {
            while (true)
            {
                Task task = null;
                Queue owner = null;
                lock (m_Lock)
                {
                    while (task == null)
                    {
                        owner = m_Queues.FirstOrDefault(q => q.Tasks.Count > 0);
                        if (owner != null)
                        {
                            task = owner.Tasks.Dequeue();
                        }
                        else
                        {
                            Monitor.Wait(m_Lock);
                        }
                    }
                }

                owner.Execute(task);
            }
        }

        /// <summary>
        /// One prioritized queue of the scheduler
        /// </summary>
        private sealed class Queue : TaskScheduler
        {
            private readonly QueuedTaskScheduler m_Owner;

            internal readonly Queue<Task> Tasks = new Queue<Task>();

            internal readonly int Priority;

            internal Queue(QueuedTaskScheduler owner, int priority)
            {
                m_Owner = owner;
                Priority = priority;
            }

            internal void Execute(Task task)
            {
                TryExecuteTask(task);
            }

            protected override void QueueTask(Task task)
            {
                m_Owner.Enqueue(this, task);
            }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
            {
                return !taskWasPreviouslyQueued && Thread.CurrentThread == m_Owner.m_Thread && TryExecuteTask(task);
            }

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (m_Owner.m_Lock)
                {
                    return Tasks.ToList();
                }
            }
        }
    }
}
