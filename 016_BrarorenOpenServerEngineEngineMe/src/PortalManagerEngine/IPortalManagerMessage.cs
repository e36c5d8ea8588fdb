using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.PortalManagerEngine
{
    /// <summary>
    /// Marks the messages destinated to the Portal Manager Engine.
    /// </summary>
    public interface IPortalManagerMessage : IGatewayMessage
    {
    }
}
