/*
 * Contract for notification dialogs. Regular and open-door notifications return a
 * CustomDialogResult to a callback, regular dialogs close by notification id, and the view-list
 * dialog takes a notification count.
 */
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface INotificationDialogService
    {
        void ShowNotification(NotificationData notification, System.Action<CustomDialogResult> callback);

        void ShowOpenDoorNotification(NotificationData notification, System.Action<CustomDialogResult> callback);
        void CloseNotificationDialog(string notificationId);

        void CloseOpenDoorNotificationDialog();

        void CloseViewListDialog(bool isSilentClose = false);

        void ShowViewListDialog(int notificationNumber, System.Action callback);
    }
}
