namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Models a message publisher.
    /// </summary>
    public interface IPublisher
    {
        /// <summary>
        /// Attaches the specified new subscriber.
        /// </summary>
        /// <param name="subscriber">The new subscriber.</param>
        void Attach(ISubscriber subscriber);

        /// <summary>
        /// Detaches the specified subscriber.
        /// </summary>
        /// <param name="subscriber">The subscriber.</param>
        void Detach(ISubscriber subscriber);
    }
}
