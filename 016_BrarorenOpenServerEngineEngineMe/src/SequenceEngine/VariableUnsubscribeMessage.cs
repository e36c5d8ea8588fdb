/*
 * Unsubscribes from a variable, built empty or from the subscription it cancels. From a
 * subscription, it copies the variable id and uses that message's Id as the correlation id.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Variable unsubscription message
    /// </summary>
    public class VariableUnsubscribeMessage : AGatewayMessageBase
    {
        private int m_VariableId;
        /// <summary>
        /// Variable id
        /// </summary>
        public int VariableId
        {
            get { return m_VariableId; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public VariableUnsubscribeMessage()
            : base()
        { }

        /// <summary>
        /// Construstor from subscribe message
        /// </summary>
        /// <param name="subscribtionMessage"></param>
        public VariableUnsubscribeMessage(IGatewayMessage subscribtionMessage)
            : base()
        {
            // The exact-type check rejects null, other message types and any subclass of
            // VariableSubscribeMessage. In those cases VariableId stays 0 and CorrelationId is
            // left as the base set it.
            if (subscribtionMessage != null && subscribtionMessage.GetType() == typeof(VariableSubscribeMessage))
            {
                m_VariableId = ((VariableSubscribeMessage)subscribtionMessage).VariableId;
                this.CorrelationId = subscribtionMessage.Id;
            }
        }
    }
}
