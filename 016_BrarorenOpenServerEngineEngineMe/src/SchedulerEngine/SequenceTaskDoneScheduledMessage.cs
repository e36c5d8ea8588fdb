/*
 * Scheduler message naming a finished sequence task by its Guid; neither constructor hands a
 * message to send to the base. The two-argument form chains to the one-argument form first, so
 * TaskId is set before the date is stored.
 */
using System;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    public class SequenceTaskDoneScheduledMessage : ASchedulerMessage
    {
        private Guid m_TaskId;
        private DateTime m_MessageDateTime;

        public Guid TaskId
        {
            get { return m_TaskId; }
            set { m_TaskId = value; }
        }

        public SequenceTaskDoneScheduledMessage(Guid taskId)
        {
            m_TaskId = taskId;
        }

        /// <summary>
        /// The date is also applied to the inherited MessageDateTime.
        /// </summary>
        public SequenceTaskDoneScheduledMessage(Guid taskId, DateTime messageDateTime)
            : this(taskId)
        {
            m_MessageDateTime = messageDateTime;
            MessageDateTime = messageDateTime;
        }
    }
}
