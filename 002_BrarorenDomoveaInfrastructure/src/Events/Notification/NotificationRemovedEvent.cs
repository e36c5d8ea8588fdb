/*
 * Prism aggregator event whose payload is a single NotificationData object passed to each
 * subscriber.
 */
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Notification
{
    public class NotificationRemovedEvent : CompositePresentationEvent<NotificationData>
    {
    }
}
