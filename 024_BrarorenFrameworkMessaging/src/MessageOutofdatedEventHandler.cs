namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Called when a message has been considered out of date.
    /// </summary>
    /// <param name="gatewayMessage">The gateway message.</param>
    public delegate void MessageOutofdatedEventHandler(IGatewayMessage gatewayMessage);
}
