using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Marks the messages destinated to the security part of the Device Engine.
    /// </summary>
    public interface ISecurityMessage : IGatewayMessage
    {
    }
}
