namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Represents something that listens to messages.
    /// </summary>
    public interface IGatewayMessageListener
    {
        /// <summary>
        /// Traces the message.
        /// </summary>
        /// <param name="gatewayMessage">The gateway message.</param>
        void TraceMessage(IGatewayMessage gatewayMessage);
    }
}
