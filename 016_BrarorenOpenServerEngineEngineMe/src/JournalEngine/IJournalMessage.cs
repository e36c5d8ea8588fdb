using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    /// <summary>
    /// Marks the messages destinated to the Journal Engine.
    /// </summary>
    public interface IJournalMessage : IGatewayMessage
    {
    }
}
