/*
 * Unsubscription request whose only constructor ties it to an earlier message through the given
 * correlation id.
 */
using System;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    public class SequenceUnsubscriptionMessage : AGatewayMessageBase, ISequenceMessage
    {
        public SequenceUnsubscriptionMessage(Guid correlationId)
            : base()
        {
            this.CorrelationId = correlationId;
        }
    }
}
