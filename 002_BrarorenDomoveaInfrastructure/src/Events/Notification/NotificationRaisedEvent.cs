/*
 * Prism aggregator event whose payload is a List of ExtendedNotificationData objects for
 * subscribers.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Events.Notification
{
    public class NotificationRaisedEvent : CompositePresentationEvent<List<ExtendedNotificationData>>
    {
    }
}
