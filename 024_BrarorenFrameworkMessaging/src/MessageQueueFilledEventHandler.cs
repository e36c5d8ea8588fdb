namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Called when the queue of a subscriber is considered as filled.
    /// </summary>
    /// <param name="subscriber">The queue owner.</param>
    public delegate void MessageQueueFilledEventHandler(ISubscriber subscriber);
}
