using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Marks the messages destinated to the Sequence Engine.
    /// </summary>
    public interface ISequenceMessage : IGatewayMessage
    {
    }
}
