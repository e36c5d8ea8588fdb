using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Unsusbscribe message for FieldBus (KNX/ONE/HIF)
    /// </summary>
    public class FieldBusUnsubscribeMessage : FieldBusActionMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FieldBusUnsubscribeMessage()
            : base()
        { }

        /// <summary>
        /// Constructor from subscribe message
        /// </summary>
        /// <param name="subscribtionMessage"></param>
        public FieldBusUnsubscribeMessage(Framework.Messaging.IGatewayMessage subscribtionMessage)
            : base()
        {
            // A null subscription throws here, since it is dereferenced without a check.
            CorrelationId = subscribtionMessage.Id;
            m_parameters = new Dictionary<string, object>(subscribtionMessage.Parameters);
        }
    }
}
