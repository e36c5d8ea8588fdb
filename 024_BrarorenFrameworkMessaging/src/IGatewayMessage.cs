using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// The interface of all gateway messages.
    /// </summary>
    public interface IGatewayMessage
    {
        /// <summary>
        /// Gets the unique identifier of the message.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the parameters of the message.
        /// </summary>
        Dictionary<String, Object> Parameters { get; }

        /// <summary>
        /// Gets the <see cref="System.String" /> with the specified parameter name.
        /// </summary>
        /// <param name="paramName">Name of the param.</param>
        string this[string paramName] { get; }

        /// <summary>
        /// Gets or sets the correlation id of the message.
        /// </summary>
        /// <value>The correlation id.</value>
        Guid CorrelationId { get; set; }

        /// <summary>
        /// Gets the priority of the message.
        /// </summary>
        MessagePriority MessagePriority { get; }

        /// <summary>
        /// Gets or sets the time before message is out of date.
        /// </summary>
        /// <value>The time before received.</value>
        TimeSpan TimeToBeReceived { get; set; }

        /// <summary>
        /// Gets or sets the maximum time for process this message
        /// by the receiver(s).
        /// </summary>
        TimeSpan TimeOut { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this message.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this message.
        /// </returns>
        string ToString();

        /// <summary>
        /// Loads a message from its xml representation.
        /// </summary>
        /// <param name="xmlNode">The xml representation of this message.</param>
        void LoadXml(XElement xmlNode);
    }
}
