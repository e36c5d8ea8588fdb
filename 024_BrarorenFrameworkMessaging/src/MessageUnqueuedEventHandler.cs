namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Called when a message has been unqueued.
    /// </summary>
    /// <param name="gatewayMessage">The gateway message.</param>
    public delegate void MessageUnqueuedEventHandler(IGatewayMessage gatewayMessage);
}
