namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Represents the error message that occurs when the given time limit elapsed
    /// for a message waiting for which answer has been prided.
    /// </summary>
    public class TimeOutMessage : AErrorMessage
    {
        /// <summary>
        /// The message to be deleted.
        /// </summary>
        private IGatewayMessage m_messageToRemove;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOutMessage" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TimeOutMessage(IGatewayMessage message)
        {
            // The message must not be null: its Id is read right away.
            m_messageToRemove = message;
            // Using the original Id as the correlation id links this error back to the message
            // that timed out.
            CorrelationId = message.Id;
        }
    }
}
