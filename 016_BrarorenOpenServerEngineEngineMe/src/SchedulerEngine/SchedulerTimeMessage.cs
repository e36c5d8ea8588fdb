/*
 * Wraps a message with a point in time to wait for. The time is fixed at construction, and the
 * wrapped message goes to the base class.
 */
using System;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    public class SchedulerTimeMessage : ASchedulerMessage
    {
        private DateTime m_DateTimeToWait;

        public DateTime DateTimeToWait
        {
            get { return m_DateTimeToWait; }
        }

        public SchedulerTimeMessage(DateTime dateTimeToWait, Framework.Messaging.IGatewayMessage messageToSend)
            : base(messageToSend)
        {
            m_DateTimeToWait = dateTimeToWait;
        }
    }
}
