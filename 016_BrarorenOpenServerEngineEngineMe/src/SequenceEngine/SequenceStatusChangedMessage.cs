/*
 * Sequence status-change notice with no data of its own.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    public class SequenceStatusChangedMessage : AGatewayMessageBase, ISequenceMessage
    {
        public SequenceStatusChangedMessage() : base() { }
    }
}
