using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    /// <summary>
    /// Marks the messages destinated to the Notifier Engine.
    /// </summary>
    public interface INotificationMessage : IGatewayMessage
    {
    }
}
