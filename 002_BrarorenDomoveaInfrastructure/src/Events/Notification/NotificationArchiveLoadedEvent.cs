/*
 * Prism aggregator event that publishes a single string payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Notification
{
    public class NotificationArchiveLoadedEvent : CompositePresentationEvent<string>
    {
        
    }
}
