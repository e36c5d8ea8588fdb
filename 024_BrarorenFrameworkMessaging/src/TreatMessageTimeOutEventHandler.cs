namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Called when a treatment of message has been timed out.
    /// </summary>
    /// <param name="subscriber">The queue owner.</param>
    public delegate void TreatMessageTimeOutEventHandler(ISubscriber subscriber);
}
