using System;
using System.Collections.Generic;

namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Called when a message has been fired.
    /// </summary>
    /// <param name="gatewayMessage">The gateway message.</param>
    public delegate void MessageFiredEventHandler(IGatewayMessage gatewayMessage);

    /// <summary>
    /// Called when a subscriber asks the message queue.
    /// </summary>
    /// <param name="subscriber">The subscriber that is asking for a message.</param>
    /// <param name="unqueueMessage"><c>true</c> if the message must be unqueued.</param>
    /// <returns>The messages.</returns>
    public delegate List<IGatewayMessage> MessageAskedEventHandler(ISubscriber subscriber, bool unqueueMessage);

    /// <summary>
    /// Models a message subscriber.
    /// </summary>
    public interface ISubscriber
    {
        #region Events

        // Model to listen to message event.
        /// <summary>
        /// Occurs when a message has been fired.
        /// </summary>
        event MessageFiredEventHandler MessageFired;

        /// <summary>
        /// Occurs when a message has been asked.
        /// </summary>
        event MessageAskedEventHandler MessageAsked;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the list of subscribed types.
        /// </summary>
        List<Type> SubscribedTypeList { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Treats the messages.
        /// </summary>
        void TreatMessages( object stateInfo );

        /// <summary>
        /// Notifies me that someone has something to tell.
        /// </summary>
        /// <param name="gatewayMessage">The gateway message.</param>
        void FireMessage(IGatewayMessage gatewayMessage);

        /// <summary>
        /// Asks the message.
        /// </summary>
        /// <param name="unqueueMessage">if set to <c>true</c> [unqueue message].</param>
        /// <returns>The messages.</returns>
        List<IGatewayMessage> AskMessage(Boolean unqueueMessage);

        /// <summary>
        /// Restarts message processing.
        /// </summary>
        void RestartMessageProcessing();

        #endregion

        /// <summary>
        /// Gets the message gateway currently treated.
        /// </summary>
        IGatewayMessage CurrentMessageGatewayTreat { get; }

        /// <summary>
        /// Gets or sets the last message treated tick count.
        /// </summary>
        /// <value>The last message treated tick count.</value>
        int LastMessageTreatedTickCount { get; set; }

        /// <summary>
        /// Gets the messages asked the message gateway.
        /// </summary>
        List<IGatewayMessage> MessagesAskedMessageGateway { get; }
    }
}
