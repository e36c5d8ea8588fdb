/*
 * Contract for fetching pending notifications and answering them, either with a basic id-only
 * response or with an extended one that carries the chosen NotificationButton. It also
 * acknowledges all visible notifications and shows them as a plain notification, an alert or an
 * open-door notification.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface INotificationWrapperService
    {
        /// <summary>
        /// Unlike most callback members in these services, synchronizeToUiThread defaults to true
        /// here.
        /// </summary>
        void GetPendingNotificationsAsync(Action<GenericAsyncServiceResult<List<NotificationData>>> callback,
            bool synchronizeToUiThread = true);

        List<NotificationData> GetPendingNotification();

        void SendBasicNotificationResponse(string notificationId);

        void SendExtendedNotificationResponse(
            Open.Common.CommunicationLayer.ContractsV2.ExtendedNotificationData notification,
            NotificationButton responseButton);

        bool AcknowledgeAllVisibleNotifications();

        void ShowNotification(NotificationData notificationData);

        void ShowNotificationAlert(NotificationData notificationData);

        void ShowDoorOpenNotification(NotificationData notificationData);
    }
}
