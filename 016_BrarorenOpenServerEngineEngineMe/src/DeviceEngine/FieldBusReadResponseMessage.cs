/*
 * Read response for field bus traffic, built from a correlation id or from any IFieldBusMessage.
 * From a message, that message's Id becomes the correlation id and its parameters are copied.
 */
using System;
using Braroren.Framework.Messaging;
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Device read message without request
    /// <example>e.g. for push messages</example>
    /// </summary>
    public class FieldBusReadResponseMessage : FieldBusReadMessage
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.EngineMessage");

        /// <summary>
        /// Default constructor
        /// </summary>
        public FieldBusReadResponseMessage(Guid correlationId)
        {
            CorrelationId = correlationId;
        }

        /// <summary>
        /// Constructor from DeviceReadMessage
        /// </summary>
        /// <param name="fieldBusReadMessage"></param>
        public FieldBusReadResponseMessage(IFieldBusMessage fieldBusReadMessage)
        {
            if (fieldBusReadMessage != null)
            {
                CorrelationId = fieldBusReadMessage.Id;
                // The copy is a new dictionary, so later key changes on either message do not
                // reach the other.
                m_parameters = new Dictionary<String, object>(fieldBusReadMessage.Parameters);
            }
            else
            {
                // A null source is logged at error level without a level check, and the object is
                // still created with the correlation id and parameters as the base left them.
                logger.Error("FieldBusReadResponseMessage constructor error fieldBusReadMessage is null");
            }
        }
    }
}
