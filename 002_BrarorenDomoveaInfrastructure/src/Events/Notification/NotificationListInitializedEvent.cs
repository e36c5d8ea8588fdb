/*
 * Prism aggregator event whose payload is a whole List of NotificationData objects rather than one
 * item.
 */
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Braroren.Domovea.Infrastructure.Events.Notification
{
    public class NotificationListInitializedEvent : CompositePresentationEvent<List<NotificationData>>
    {
    }
}
