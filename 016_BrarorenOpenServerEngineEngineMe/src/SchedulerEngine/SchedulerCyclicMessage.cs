/*
 * Wraps a message with a repeat interval for the scheduler, passing the message to the base class.
 * Unlike the delay and time variants, the interval stays settable after construction.
 */
using System;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    public class SchedulerCyclicMessage : ASchedulerMessage
    {
        private TimeSpan m_CyclicTimeSpan;

        public TimeSpan CyclicTimeSpan
        {
            get { return m_CyclicTimeSpan; }
            set { m_CyclicTimeSpan = value; }
        }
    
        public SchedulerCyclicMessage(TimeSpan cyclicTimeSpan, Framework.Messaging.IGatewayMessage messageToSend)
            : base(messageToSend)
        {
            m_CyclicTimeSpan = cyclicTimeSpan;
        }
    }
}
