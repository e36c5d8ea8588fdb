/*
 * Builds a read response without a request of its own, either from a bare correlation id or from a
 * read message. From a message, it takes the message's Id as the correlation id and copies its
 * parameters. A null source leaves both as the base constructor set them and only writes a debug
 * log.
 */
using System;
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Device read message without request
    /// <example>e.g. for push messages</example>
    /// </summary>
    public class DeviceReadResponseMessage : DeviceReadMessage
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.Configuration");

        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceReadResponseMessage(Guid correlationId)
        {
            CorrelationId = correlationId;
        }

        /// <summary>
        /// Constructor from DeviceReadMessage
        /// </summary>
        /// <param name="deviceReadMessage"></param>
        public DeviceReadResponseMessage(DeviceReadMessage deviceReadMessage)
        {
            if (deviceReadMessage != null)
            {
                CorrelationId = deviceReadMessage.Id;
                // Building a new dictionary means adding or removing keys on the response never
                // changes the request's set; the values themselves are shared.
                m_parameters = new Dictionary<String, object>(deviceReadMessage.Parameters);
            }
            else
            {
                if (logger.IsDebugEnabled)
                    logger.Debug("DeviceReadResponseMessage constructor error deviceReadMessage is null");
            }
        }
    }
}
