/*
 * Wraps a message with a wait in seconds, kept as a double so fractions such as 0.5 fit, and fixed
 * once constructed.
 */
namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    public class SchedulerDelayMessage : ASchedulerMessage
    {
        private double m_SecondsToWait;

        public double SecondsToWait
        {
            get { return m_SecondsToWait; }
        }
    
        public SchedulerDelayMessage(double secondsToWait, Framework.Messaging.IGatewayMessage messageToSend)
            : base(messageToSend)
        {
            m_SecondsToWait = secondsToWait;
        }
    }
}
