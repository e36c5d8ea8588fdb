/*
 * Shows incoming notifications as modal dialogs and keeps the identifiers needed to close them
 * later. ShowNotification picks a presentation from the notification type: a basic notification,
 * an extended one whose buttons come from DialogType, or a security alert built from localized
 * text and a timestamp. For the regular notification dialog the service records the notification
 * id and the dialog id. Each close callback resets that notification id to empty, which is how
 * CloseNotificationDialog knows whether a given notification is still on screen. The "view list"
 * dialog and the open-door dialog have their own identifier fields. Showing either of them first
 * closes the regular notification dialog, the open-door dialog and any view-list dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Communication.Notification
{
    public class NotificationDialogService : BrarorenServiceBase, INotificationDialogService
    {
        /// <summary>
        /// Id of the notification whose dialog is open. It is set when the dialog is shown and
        /// reset to string.Empty by its close callback.
        /// </summary>
        private string m_CurrentNotificationId;
        /// <summary>
        /// Dialog box id of the most recent regular notification dialog, passed to CloseDialogById.
        /// </summary>
        private Guid m_DialogId;
        /// <summary>
        /// Id of the view-list dialog being shown, reset to Guid.Empty when the user answers.
        /// </summary>
        private Guid m_ViewListDialogId;
        /// <summary>
        /// Id of the open-door dialog, or Guid.Empty once it has been closed or before it is first
        /// shown.
        /// </summary>
        private Guid m_OpenDoorDialogId;
        private readonly IDialogBoxService m_DialogBoxService;
        private readonly INavigationService m_NavigationService;
        private readonly IClockService m_ClockService;
        /// <summary>
        /// Every view-list dialog that is still open, so CloseViewListDialog can close them all.
        /// </summary>
        private readonly List<Guid> m_ListDialogIds = new List<Guid>();
        /// <summary>
        /// Taken only in ShowViewListDialog, around its close-then-show sequence.
        /// </summary>
        private readonly object m_Locker = new object();

        public NotificationDialogService(IDialogBoxService dialogBoxService, INavigationService navigationService, IClockService clockService)
        {
            AssertArgumentNotNull(dialogBoxService, "dialogBoxService", "NotificationDialogService.ctor");
            AssertArgumentNotNull(navigationService, "navigationService", "NotificationDialogService.ctor");
            AssertArgumentNotNull(clockService, "clockService", "NotificationDialogService.ctor");
            m_DialogBoxService = dialogBoxService;
            m_NavigationService = navigationService;
            m_ClockService = clockService;
        }

        /// <summary>
        /// A notification without an archive gets an information box. One with an archive gets the
        /// "NotificationWithArchiveView" dialog, whose view model supplies the result given to the
        /// callback.
        /// </summary>
        private void ShowBasicNotification(NotificationData notification, Action<CustomDialogResult> callback)
        {

            m_CurrentNotificationId = notification.NotificationId;
            if (!notification.HasArchive)
            {
                m_DialogId = m_DialogBoxService.ShowInformation(notification.Title, notification.Message, result =>
                {
                    m_CurrentNotificationId = string.Empty;

                    if (callback != null)
                    {
                        callback(result);
                    }
                });

            }
            else
            {
                var nvm = new NotificationWithArchiveViewModel(notification);
                m_DialogId = m_DialogBoxService.ShowDialog("NotificationWithArchiveView", DialogType.Generic, notification.Title, nvm, () =>
                {
                    m_CurrentNotificationId = string.Empty;
                    if (callback != null)
                    {
                        callback(nvm.Result);
                    }
                });
            }
        }

        /// <summary>
        /// Without an archive, nothing is shown when NotificationButtons is null. Otherwise
        /// DialogType is cast to CustomDialogButton and chooses an Ok, OkCancel or YesNo box; any
        /// other value shows no dialog. With an archive, the same archive dialog as for basic
        /// notifications is used.
        /// </summary>
        private void ShowExtendedNotification(NotificationData notification, Action<CustomDialogResult> callback)
        {

            if (!notification.HasArchive)
            {
                if (notification.Infos.NotificationButtons != null)
                {

                    m_CurrentNotificationId = notification.NotificationId;
                    switch ((CustomDialogButton)notification.DialogType)
                    {
                        case CustomDialogButton.Ok:
                            ShowOkDialog(notification, callback);
                            break;
                        case CustomDialogButton.OkCancel:
                            ShowOkCancelDialog(notification, callback);
                            break;
                        case CustomDialogButton.YesNo:
                            ShowYesNoDialog(notification, callback);
                            break;
                    }
                }
            }
            else
            {
                m_CurrentNotificationId = notification.NotificationId;

                var nvm = new NotificationWithArchiveViewModel(notification);
                m_DialogId = m_DialogBoxService.ShowDialog("NotificationWithArchiveView", DialogType.Generic, notification.Title, nvm, () =>
                {
                    m_CurrentNotificationId = string.Empty;
                    if (callback != null)
                    {
                        callback(nvm.Result);
                    }
                });

            }
        }

        /// <summary>
        /// The three button-specific helpers differ only in which dialog box method they call. Each
        /// stores the dialog id and clears the current notification id when the dialog closes.
        /// </summary>
        private void ShowOkDialog(NotificationData notification, Action<CustomDialogResult> callback)
        {

            m_DialogId = m_DialogBoxService.ShowInformation(notification.Title, notification.Message, result =>
            {
                m_CurrentNotificationId = string.Empty;

                if (callback != null)
                {
                    callback(result);
                }
            });
        }

        private void ShowOkCancelDialog(NotificationData notification, Action<CustomDialogResult> callback)
        {

            m_DialogId = m_DialogBoxService.ShowOkCancel(notification.Title, notification.Message, result =>
            {
                m_CurrentNotificationId = string.Empty;

                if (callback != null)
                {
                    callback(result);
                }
            });
        }

        private void ShowYesNoDialog(NotificationData notification, Action<CustomDialogResult> callback)
        {

            m_DialogId = m_DialogBoxService.ShowYesNo(notification.Title, notification.Message, result =>
            {
                m_CurrentNotificationId = string.Empty;

                if (callback != null)
                {
                    callback(result);
                }
            });
        }

        /// <summary>
        /// Builds the message as a blank line, then the localized text for the known Infos.Message
        /// key, then the date and short time. An unrecognised key adds no text line, so only the
        /// timestamp appears. The title is always OthersResources.SecurityNotificationFilter.
        /// </summary>
        private void ShowSecurityOkDialog(NotificationData notification, Action<CustomDialogResult> callback)
        {

            var message = new StringBuilder();
            message.AppendLine();
            switch (notification.Infos.Message)
            {
                case "IsAnomaly":
                    message.AppendLine(DevicesResources.SecurityAnomaly);
                    break;
                case "IsAlert":
                    message.AppendLine(DevicesResources.SecurityAlert);
                    break;
                case "IsTechnicalAlarm":
                    message.AppendLine(DevicesResources.SecurityTechnicalAlarm);
                    break;
                case "IsSilentAlert":
                    message.AppendLine(DevicesResources.SecuritySilentAlert);
                    break;
                case "IsDoorOpened":
                    message.AppendLine(DevicesResources.SecurityDoorOpened);
                    break;
                case "IsIntrusion":
                    message.AppendLine(DevicesResources.SecurityIntrusion);
                    break;
                case "IsIntrusionConfirmed":
                    message.AppendLine(DevicesResources.SecurityIntrusionConfirmed);
                    break;
                case "IsDiscretePreAlarm":
                    message.AppendLine(DevicesResources.SecurityDiscretePreAlarm);
                    break;
                case "IsFullPreAlarm":
                    message.AppendLine(DevicesResources.SecurityFullPreAlarm);
                    break;
                case "IsFireAlarm":
                    message.AppendLine(DevicesResources.SecurityFireAlarm);
                    break;
                case "IsFrostAlarm":
                    message.AppendLine(DevicesResources.SecurityFrostAlarm);
                    break;
                case "IsWindAlarm":
                    message.AppendLine(DevicesResources.SecurityWindAlarm);
                    break;
            }

            // The date part uses the current culture's abbreviated weekday, full month name, day
            // and year. The time part comes from the clock service.
            message.AppendLine(string.Format("{0:ddd, MMMM d yyyy} - {1}", notification.Date, m_ClockService.GetFormatedShortTimeString(notification.Date, false)));

            m_CurrentNotificationId = notification.NotificationId;
            m_DialogId = m_DialogBoxService.ShowInformation(OthersResources.SecurityNotificationFilter, message.ToString(), result =>
            {
                m_CurrentNotificationId = string.Empty;

                if (callback != null)
                {
                    callback(result);
                }
            });
        }

        /// <summary>
        /// Dispatches on Infos.NotificationType. Types other than the three handled ones show
        /// nothing, and the callback is not called.
        /// </summary>
        public void ShowNotification(NotificationData notification, Action<CustomDialogResult> callback)
        {


            switch ((NotificationType)notification.Infos.NotificationType)
            {

                case NotificationType.BasicNotification:
                    ShowBasicNotification(notification,callback);
                    break;

                case NotificationType.ExtendedNotification:
                    ShowExtendedNotification(notification,callback);
                    break;
                case NotificationType.SecurityNotification:
                    ShowSecurityOkDialog(notification,callback);
                    break;

            }
        }

        /// <summary>
        /// Closes the regular notification dialog only when notificationId matches the one being
        /// shown and that id is not string.Empty.
        /// </summary>
        public void CloseNotificationDialog(string notificationId)
        {

            if (m_CurrentNotificationId != string.Empty && m_CurrentNotificationId == notificationId)
            {
                m_DialogBoxService.CloseDialogById(m_DialogId, false);
            }

        }

        public void CloseOpenDoorNotificationDialog()
        {
            if (m_OpenDoorDialogId != Guid.Empty)
            {
                m_DialogBoxService.CloseDialogById(m_OpenDoorDialogId, false);
            }
        }

        /// <summary>
        /// Works on a copy of the list, because each id is removed from m_ListDialogIds while the
        /// loop runs. isSilentClose is passed through to CloseDialogById.
        /// </summary>
        public void CloseViewListDialog(bool isSilentClose = false)
        {

            if (m_ListDialogIds.Count > 0)
            {
                m_ListDialogIds.ToList().ForEach(listDialogId =>
                {
                    m_DialogBoxService.CloseDialogById(listDialogId, isSilentClose);
                    m_ListDialogIds.Remove(listDialogId);
                });
            }

        }
        /// <summary>
        /// Clears any notification, open-door and view-list dialogs, with the view-list ones closed
        /// silently. It then asks, with the given count, whether to open the notifications list.
        /// </summary>
        public void ShowViewListDialog(int notificationNumber, Action callback)
        {

            lock (m_Locker)
            {
                CloseNotificationDialog(m_CurrentNotificationId);
                CloseOpenDoorNotificationDialog();
                CloseViewListDialog(true);

                m_ViewListDialogId = m_DialogBoxService.ShowYesNo(OthersResources.EndNumberEvents, string.Format(OthersResources.GoToNotificationsMessage, notificationNumber), result =>
                {

                    // Drops this dialog's id from the list and resets the field, so a later
                    // CloseViewListDialog does not close it again.
                    m_ListDialogIds.Remove(m_ViewListDialogId);
                    m_ViewListDialogId = Guid.Empty;

                    if (result == CustomDialogResult.Yes)
                    {
                        // A Yes answer navigates "MainRegion" to "NotificationsView", which also
                        // closes all dialogs through the navigation service.
                        m_NavigationService.SendNavigationRequest("MainRegion", new Uri("NotificationsView", UriKind.Relative));
                    }

                    if (callback != null)
                    {
                        callback();
                    }
                });

                // The id is added after ShowYesNo returns, because the callback that removes it
                // needs m_ViewListDialogId to be set first.
                m_ListDialogIds.Add(m_ViewListDialogId);
            }
        }

        /// <summary>
        /// Follows the same close-everything-first order as ShowViewListDialog, but without the
        /// lock, and closes view-list dialogs non-silently. The open-door id is reset when the user
        /// dismisses the box.
        /// </summary>
        public void ShowOpenDoorNotification(NotificationData notification, Action<CustomDialogResult> callback)
        {
            CloseNotificationDialog(m_CurrentNotificationId);
            CloseOpenDoorNotificationDialog();
            CloseViewListDialog();

            m_OpenDoorDialogId = m_DialogBoxService.ShowInformation(DevicesResources.GlobalAlarmControlDoorOpenIssueTitle, DevicesResources.GlobalAlarmControlDoorOpenIssueMessage, result =>
            {

                m_OpenDoorDialogId = Guid.Empty;
                if (callback != null)
                {
                    callback(result);
                }

            });
        }
    }
}
