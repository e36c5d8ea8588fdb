/*
 * Keeps the client's list of pending automation notifications in step with the server connection
 * and decides which notification dialogs are on screen. Notifications come in from the servant's
 * raised event or from the fetch made when the user connects. AddNotification stores them in two
 * dictionaries guarded by one lock: every notification by id, plus the basic ones alone. They
 * leave through RemoveNotification when the servant reports them done, when a basic one is
 * confirmed, or when a one-second timer finds a basic one obsolete. Three fields track what is
 * shown (a single notification, the door-open alert, or the list dialog), and
 * ShowNotificationAlert and UpdateDisplayAfterRemove choose between them while dialog answers are
 * mapped to servant responses by type and offered buttons. Every connection-loss path clears the
 * data, stops the timer and detaches the servant handlers, which are attached again only when the
 * user connects.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Focus;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Camera;
using Braroren.Domovea.Infrastructure.Events.Notification;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

using Microsoft.Practices.Prism.Regions;

#endregion

namespace Braroren.Domovea.Communication.Notification
{
    /// <summary>
    /// Summary description for NotificationWrapper.
    /// </summary>
    public class NotificationWrapperService : CommunicationServiceBase, INotificationWrapperService
    {
        #region Members

        /// <summary>
        /// Ticks every second at idle priority on the UI dispatcher to purge obsolete basic
        /// notifications; its Tick handler is attached when it is started and detached whenever it
        /// stops.
        /// </summary>
        private readonly DispatcherTimer m_Timer;
        /// <summary>
        /// Id of the notification shown in a single notification dialog, or empty when none is; it
        /// is also set to the door-open alert's id while that alert is shown.
        /// </summary>
        private string m_ActiveNotificationId = string.Empty;
        /// <summary>
        /// True while the list dialog is the display mode; it is set when an alert arrives over an
        /// open dialog, and the list dialog's callback clears it when other than one visible
        /// notification is left.
        /// </summary>
        private bool m_ActiveInvitDialog;
        /// <summary>
        /// Id of the notification whose door-open alert is showing, or empty.
        /// </summary>
        private string m_ActiveOpenDoorId = string.Empty;

        /// <summary>
        /// Every pending notification keyed by id, basic ones included; for a repeated id the entry
        /// added first is kept.
        /// </summary>
        private readonly Dictionary<string, NotificationData> m_ExtendedPendingNotifications = new Dictionary<string, NotificationData>();

        /// <summary>
        /// Subset of the entries above whose type is basic, sharing the same NotificationData
        /// instances so the timer can scan only these.
        /// </summary>
        private readonly Dictionary<string, NotificationData> m_BasicPendingNotifications = new Dictionary<string, NotificationData>();
        /// <summary>
        /// Guards both dictionaries; Monitor locks are reentrant, so a method holding it can call
        /// others that lock it again on the same thread.
        /// </summary>
        private readonly object m_Locker = new object();

        private readonly INotificationDialogService m_NotificationDialogService;
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly INavigationService m_NavigationService;
        private readonly ICameraWrapperService m_CameraService;
        private readonly IProfileWrapperService m_ProfileService;

        #endregion

        #region Properties

        /// <summary>
        /// Null when there is no session; callers that attach or detach handlers check it first.
        /// </summary>
        private AutomationServantProxy AutomationServant => m_SessionWrapperService.Session == null ? null : m_SessionWrapperService.Session.AutomationServant;

        #endregion

        #region Ctor

        public NotificationWrapperService(ISessionWrapperService sessionWrapperService, INotificationDialogService notificationDialogService, INavigationService navigationService, ICameraWrapperService cameraService, IProfileWrapperService profileService)
        {
            AssertArgumentNotNull(nameof(sessionWrapperService), nameof(sessionWrapperService), "NotificationWrapperService.ctor");
            AssertArgumentNotNull(nameof(notificationDialogService), nameof(notificationDialogService), "NotificationWrapperService.ctor");
            AssertArgumentNotNull(nameof(navigationService), nameof(navigationService), "NotificationWrapperService.ctor");
            AssertArgumentNotNull(nameof(cameraService), nameof(cameraService), "NotificationWrapperService.ctor");
            AssertArgumentNotNull(nameof(profileService), nameof(profileService), "NotificationWrapperService.ctor");
            // Assign parameters
            m_NavigationService = navigationService;
            m_SessionWrapperService = sessionWrapperService;
            m_NotificationDialogService = notificationDialogService;
            m_CameraService = cameraService;
            m_ProfileService = profileService;
            // The timer is created stopped; AddNotification starts it when a notification needing
            // expiry arrives.
            m_Timer = new DispatcherTimer(DispatcherPriority.ApplicationIdle, ThreadingHelper.Dispatcher) { Interval = new TimeSpan(0, 0, 1) };

            // Subscribe events
            EventAggregator.GetEvent<CameraArchiveAddedEvent>().Subscribe(OnCameraArchiveAddedEvent);
        }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Registers one notification, links its camera archive when it has a camera, and publishes
        /// it as added; showDialog only marks it as having arrived while running, and no dialog is
        /// shown here.
        /// </summary>
        private void AddNotification(ExtendedNotificationData n, bool showDialog = false)
        {
            // Notifications without an id get a fresh GUID so they can be stored and later removed
            // by key; only these are considered for the expiry timer.
            if (string.IsNullOrEmpty(n.NotificationId))
            {
                n.NotificationId = Guid.NewGuid().ToString();

                // Destination is read as a tick count: 50,000,000 ticks is 5 seconds and starts
                // the timer, while 5,000,000 ticks truncates to 0 whole seconds and does not. A
                // non-numeric Destination is ignored. The IsEnabled check keeps the Tick handler
                // from being attached twice.
                if (!m_Timer.IsEnabled && long.TryParse(n.Destination, out long automationTicks))
                {
                    TimeSpan automationTimespan = new TimeSpan(automationTicks);
                    if ((int)automationTimespan.TotalSeconds > 0)
                    {
                        m_Timer.Interval = TimeSpan.FromSeconds(1);
                        m_Timer.Tick += OnTimerTick;
                        m_Timer.Start();
                    }
                }
            }

            // OccuredWhileRunning separates live arrivals (true) from those loaded by the initial
            // fetch (false).
            NotificationData notificationData = new NotificationData(n)
            {
                OccuredWhileRunning = showDialog
            };

            lock (m_Locker)
            {
                // A repeated id keeps the entry already stored, and that stored entry is what the
                // added event below publishes.
                if (!m_ExtendedPendingNotifications.ContainsKey(n.NotificationId))
                {
                    m_ExtendedPendingNotifications.Add(n.NotificationId, notificationData);
                }

                if ((NotificationType)n.NotificationType == NotificationType.BasicNotification)
                {
                    m_BasicPendingNotifications.Add(n.NotificationId, notificationData);
                }
            }

            // The archive request runs asynchronously; if no returned archive carries this
            // notification's id, the null archive is ignored by LinkArchiveToNotification.
            // Archives published later through CameraArchiveAddedEvent are linked by
            // OnCameraArchiveAddedEvent.
            if (!string.IsNullOrEmpty(n.CameraID) && m_CameraService != null)
            {
                m_CameraService.GetCameraArchivesAsync(n.CameraID, result =>
                {
                    if (!result.IsFaulted && result.Result.Count > 0)
                    {
                        CameraArchiveInfo archive = result.Result.FirstOrDefault(a => a.NotificationId == n.NotificationId);
                        LinkArchiveToNotification(notificationData.NotificationId, archive);
                    }
                }, false);
            }

            lock (m_Locker)
            {
                // Reads the stored entry under the lock rather than the local object, so a
                // repeated id publishes the original entry.
                EventAggregator.GetEvent<NotificationAddedEvent>().Publish(m_ExtendedPendingNotifications[n.NotificationId]);
            }

        }

        /// <summary>
        /// Maps each type to its profile switch; basic, extended and any other type fall under the
        /// sequence switch.
        /// </summary>
        private bool CheckNotificationVisibilityAgainstProfile(ExtendedNotificationData notificationData)
        {
            switch ((NotificationType)notificationData.NotificationType)
            {
                case NotificationType.DoorPhoneNotification:
                    return m_ProfileService.CurrentProfile.DisplayDoorphoneNotifications;
                case NotificationType.SecurityNotification:
                    return m_ProfileService.CurrentProfile.DisplaySecurityNotifications;
                default:
                    return m_ProfileService.CurrentProfile.DisplaySequenceNotifications;
            }
        }

        /// <summary>
        /// Attaches an archive only to a notification still pending and then announces it; a null
        /// archive or an unknown or already removed id is ignored, so a late async result after
        /// removal does nothing.
        /// </summary>
        private void LinkArchiveToNotification(string notificationId, CameraArchiveInfo archive)
        {
            lock (m_Locker)
            {
                if (archive != null && m_ExtendedPendingNotifications.ContainsKey(notificationId))
                {
                    m_ExtendedPendingNotifications[notificationId].Archive = archive;
                    EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Publish(notificationId);
                }
            }
        }

        /// <summary>
        /// Removes one notification, then re-evaluates which dialog should stay visible.
        /// </summary>
        private void RemoveNotification(string id)
        {
            RemoveNotificationWithoutDisplayUpdate(id);

            UpdateDisplayAfterRemove();
        }

        /// <summary>
        /// Removes one notification from both dictionaries and closes any dialog showing it,
        /// without choosing a replacement display, so batch removals can update the display once at
        /// the end.
        /// </summary>
        private void RemoveNotificationWithoutDisplayUpdate(string id)
        {
            // Close Notification dialog if it's the one to be removed
            if (id == m_ActiveOpenDoorId)
            {
                m_NotificationDialogService.CloseOpenDoorNotificationDialog();
                m_ActiveOpenDoorId = string.Empty;
            }
            else if (id == m_ActiveNotificationId)
            {
                // Close Notification dialog if it's the one to be removed
                m_NotificationDialogService.CloseNotificationDialog(m_ActiveNotificationId);
                m_ActiveNotificationId = string.Empty;
            }

            lock (m_Locker)
            {
                if (m_BasicPendingNotifications.ContainsKey(id))
                {
                    m_BasicPendingNotifications.Remove(id);
                }

                // The removed event is published before the entry is deleted so subscribers still
                // get its data; an id not in the dictionary publishes nothing.
                if (m_ExtendedPendingNotifications.ContainsKey(id))
                {
                    // Close Notification dialog if it's the one to be removed
                    m_NotificationDialogService.CloseNotificationDialog(id);
                    EventAggregator.GetEvent<NotificationRemovedEvent>().Publish(m_ExtendedPendingNotifications[id]);
                    m_ExtendedPendingNotifications.Remove(id);
                }
            }
        }

        /// <summary>
        /// Decides what list mode shows after removals, leaving security notifications out of the
        /// count. Example: in list mode with three non-security entries, two are removed; the one
        /// left is shown alone as the active notification. With two left the list is refreshed, and
        /// with none, or outside list mode, the list dialog is closed.
        /// </summary>
        private void UpdateDisplayAfterRemove()
        {
            List<NotificationData> pendingNotifications;
            lock (m_Locker)
            {
                // Copies the values under the lock so the filtering and dialog calls below run
                // without holding it.
                pendingNotifications = new List<NotificationData>(m_ExtendedPendingNotifications.Values);
            }
            List<NotificationData> doorOpenNotifications = pendingNotifications.FindAll(n => (NotificationType)n.Infos.NotificationType != NotificationType.SecurityNotification);

            if (m_ActiveInvitDialog && doorOpenNotifications.Count > 0)
            {
                NotificationData notification = doorOpenNotifications.First();

                if (doorOpenNotifications.Count == 1)
                {
                    m_NotificationDialogService.CloseViewListDialog(false);
                    m_ActiveNotificationId = notification.NotificationId;
                    m_NotificationDialogService.ShowNotification(notification, result => HandleDialogResponse(result, notification));
                }
                else
                {
                    RefreshNotificationListDialog();
                }
            }
            else
            {
                m_NotificationDialogService.CloseViewListDialog(false);
            }
        }

        #endregion

        #region INotificationWrapperService members

        /// <summary>
        /// Returns a new list, so callers can enumerate it while notifications are added or
        /// removed.
        /// </summary>
        public List<NotificationData> GetPendingNotification()
        {
            lock (m_Locker)
            {
                return new List<NotificationData>(m_ExtendedPendingNotifications.Values);
            }
        }

        /// <summary>
        /// Builds the same snapshot in a background action; an exception marks the result faulted.
        /// The callback, if given, runs on the UI thread unless synchronizeToUiThread is false.
        /// </summary>
        public void GetPendingNotificationsAsync(Action<GenericAsyncServiceResult<List<NotificationData>>> callback, bool synchronizeToUiThread = true)
        {
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                GenericAsyncServiceResult<List<NotificationData>> response = new GenericAsyncServiceResult<List<NotificationData>>();
                try
                {
                    lock (m_Locker)
                    {
                        response.Result = m_ExtendedPendingNotifications.Values.ToList();
                    }
                }
                catch (Exception)
                {
                    response.IsFaulted = true;
                }

                if (callback != null)
                {
                    if (synchronizeToUiThread)
                    {
                        ThreadingHelper.ExecuteOnUiThread(() => callback(response));
                    }
                    else
                    {
                        callback(response);
                    }
                }
            });
        }

        /// <summary>
        /// Reloads the pending list from the servant: the extended dictionary is emptied, each
        /// fetched notification is added with showDialog false, and the whole list is then
        /// published once. Any exception, including one from a missing servant, marks the result
        /// faulted and stops the remaining additions.
        /// </summary>
        private void InitializePendingNotifications(Action<GenericAsyncServiceResult<List<ExtendedNotificationData>>> callback, bool synchronizeToUiThread = true)
        {
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                GenericAsyncServiceResult<List<ExtendedNotificationData>> response = new GenericAsyncServiceResult<List<ExtendedNotificationData>>();
                try
                {
                    response.Result = AutomationServant.GetSequenceNotifications();

                    lock (m_Locker)
                    {
                        m_ExtendedPendingNotifications.Clear();
                    }
                    foreach (ExtendedNotificationData n in response.Result)
                    {
                        AddNotification(n);
                    }
                    lock (m_Locker)
                    {
                        // Published after all additions so subscribers get the complete list in
                        // one event, besides the per-item added events.
                        EventAggregator.GetEvent<NotificationListInitializedEvent>().Publish(m_ExtendedPendingNotifications.Values.ToList());
                    }
                }
                catch (Exception)
                {
                    response.IsFaulted = true;
                }

                if (callback != null)
                {
                    if (synchronizeToUiThread)
                    {
                        ThreadingHelper.ExecuteOnUiThread(() => callback(response));
                    }
                    else
                    {
                        callback(response);
                    }
                }
            });
        }

        /// <summary>
        /// Sends the button in a background action and returns at once; the local entry stays until
        /// a removal path such as OnNotificationsDone drops it.
        /// </summary>
        public void SendExtendedNotificationResponse(ExtendedNotificationData notification, NotificationButton responseButton)
        {
            ThreadingHelper.ExecuteAsyncAction(() => AutomationServant.SendExtendedNotificationResponse(notification.NotificationId, responseButton));
        }

        /// <summary>
        /// Acknowledges every notification the current profile lets the user see: basic ones are
        /// removed locally and all others are answered in one batch request. It returns false only
        /// when this method throws; the batch is sent asynchronously, so a failure there is not
        /// reflected in the result.
        /// </summary>
        public bool AcknowledgeAllVisibleNotifications()
        {
            try
            {
                List<string> basicNotificationsToAcknowledge = new List<string>();
                List<ExtendedNotificationResponse> responses = new List<ExtendedNotificationResponse>();

                // List sequence and security notifications for which it is possible to acknowledge visible ones
                List<NotificationData> visibleNotifications;
                lock (m_Locker)
                {
                    // Snapshot taken so the loop and the basic removals below do not change the
                    // dictionary being enumerated.
                    visibleNotifications = m_ExtendedPendingNotifications.Values.ToList();
                }
                foreach (NotificationData n in visibleNotifications)
                {
                    // Types whose profile switch is off are skipped and stay pending, as is any
                    // type outside the four cases.
                    switch ((NotificationType)n.Infos.NotificationType)
                    {
                        case NotificationType.BasicNotification:
                            if (m_ProfileService.CurrentProfile.DisplaySequenceNotifications)
                            {
                                basicNotificationsToAcknowledge.Add(n.NotificationId);
                            }
                            break;
                        case NotificationType.ExtendedNotification:
                            if (m_ProfileService.CurrentProfile.DisplaySequenceNotifications)
                            {
                                // Yes is preferred when the alert offers it; otherwise Ok is
                                // sent.
                                responses.Add(n.Infos.NotificationButtons.Contains((int)NotificationButton.Yes) ? new ExtendedNotificationResponse(n.NotificationId, (int)NotificationButton.Yes) : new ExtendedNotificationResponse(n.NotificationId, (int)NotificationButton.Ok));
                            }
                            break;
                        case NotificationType.SecurityNotification:
                            if (m_ProfileService.CurrentProfile.DisplaySecurityNotifications)
                            {
                                // Security and door phone notifications are answered with Ok.
                                responses.Add(new ExtendedNotificationResponse(n.NotificationId, (int)NotificationButton.Ok));
                            }
                            break;
                        case NotificationType.DoorPhoneNotification:
                            if (m_ProfileService.CurrentProfile.DisplayDoorphoneNotifications)
                            {
                                responses.Add(new ExtendedNotificationResponse(n.NotificationId, (int)NotificationButton.Ok));
                            }
                            break;
                    }
                }

                // Send response for basic notifications
                if (m_ProfileService.CurrentProfile.DisplaySequenceNotifications)
                {
                    foreach (string id in basicNotificationsToAcknowledge)
                    {
                        SendBasicNotificationResponse(id);
                    }
                }

                // Send response for others
                ThreadingHelper.ExecuteAsyncAction(() => AutomationServant.SendExtendedNotificationsResponse(responses));

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("AcknowledgeAllNotifications failed", ex, LoggerType.Technical);
                return false;
            }
        }

        /// <summary>
        /// Confirms a basic notification by removing it locally and updating the display; nothing
        /// is sent to the servant here.
        /// </summary>
        public void SendBasicNotificationResponse(string notificationId)
        {
            RemoveNotification(notificationId);
        }

        #endregion

        /// <summary>
        /// True when the main region's current navigation entry is the notifications view, that is,
        /// the user is on the list page. It is false without a navigation service or a current
        /// entry.
        /// </summary>
        private bool GetIsFromNotificationList()
        {
            if (m_NavigationService != null)
            {
                IRegionNavigationJournalEntry currentEntry = m_NavigationService.GetCurrentEntry("MainRegion");
                if (currentEntry != null)
                {
                    return currentEntry.Uri.OriginalString.StartsWith("NotificationsView");
                }
            }

            return false;
        }

        /// <summary>
        /// Shows a single notification dialog and routes the answer to HandleDialogResponse;
        /// callers set m_ActiveNotificationId themselves.
        /// </summary>
        public void ShowNotification(NotificationData notificationData)
        {
            m_NotificationDialogService.ShowNotification(notificationData, result => HandleDialogResponse(result, notificationData));
        }

        /// <summary>
        /// Marks the notification as both the active and the door-open one before showing its
        /// alert; when the alert closes, the answer is handled and both ids end up empty, since
        /// HandleDialogResponse clears the active id.
        /// </summary>
        public void ShowDoorOpenNotification(NotificationData notificationData)
        {
            m_ActiveNotificationId = notificationData.NotificationId;
            m_ActiveOpenDoorId = notificationData.NotificationId;
            m_NotificationDialogService.ShowOpenDoorNotification(notificationData, result =>
            {
                HandleDialogResponse(result, notificationData);
                m_ActiveOpenDoorId = string.Empty;
            });
        }

        /// <summary>
        /// Chooses how a new alert is displayed. Alerts the profile hides, or with Hidden severity,
        /// are dropped; otherwise the app is brought to front and the choice is made under the
        /// lock. A door-open alert gets its own dialog, an alert off the list page joins list mode
        /// or is shown alone, and on the list page only a visible door-open alert is closed.
        /// </summary>
        public void ShowNotificationAlert(NotificationData notificationData)
        {
            if (!CheckNotificationVisibilityAgainstProfile(notificationData.Infos))
            {
                return;
            }

            if ((Severity)notificationData.Infos.NotificationSeverity == Severity.Hidden)
            {
                return;
            }

            ThreadingHelper.ExecuteOnUiThread(FocusHelper.SetAppToFront);

            lock (m_Locker)
            {
                // The door-open case is matched by its exact message text and tested before the
                // list-page check, so it is shown even while the user is on the list page.
                if ((NotificationType)notificationData.Infos.NotificationType == NotificationType.SecurityNotification && notificationData.Infos.Message == "IsDoorOpened")
                {
                    // Open door alert shown independently of dialog
                    ShowDoorOpenNotification(notificationData);
                }
                else if (!GetIsFromNotificationList())
                {
                    // Does another dialog is already opened?
                    if (m_ActiveNotificationId != string.Empty || m_ActiveInvitDialog || m_ActiveOpenDoorId != string.Empty)
                    {
                        // An alert arriving while anything is shown switches to list mode; the
                        // door-open id is cleared here without closing that alert.
                        m_ActiveInvitDialog = true;
                        m_ActiveOpenDoorId = string.Empty;
                        RefreshNotificationListDialog();
                    }
                    else if ((NotificationType)notificationData.Infos.NotificationType != NotificationType.SecurityNotification)
                    {
                        // Reached only for non-security types; a security alert that is not
                        // door-open, arriving with nothing shown, gets no dialog beyond bringing
                        // the app to front.
                        m_ActiveNotificationId = notificationData.NotificationId;
                        ShowNotification(notificationData);
                    }
                }
                else
                {
                    // User is inside notification list
                    if (m_ActiveOpenDoorId != string.Empty)
                    {
                        // Open door alert visible, must be closed
                        m_NotificationDialogService.CloseOpenDoorNotificationDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Shows or refreshes the list dialog with the visible count. Its callback treats a count
        /// of exactly one as waiting for that last acknowledgement and keeps list mode; any other
        /// count resets list mode and the active id.
        /// </summary>
        private void RefreshNotificationListDialog()
        {
            m_NotificationDialogService.ShowViewListDialog(GetVisibleNotificationsCount(), () =>
            {
                if (GetVisibleNotificationsCount() == 1)
                {
                    // Wait for last notification acknowledgement
                    return;
                }

                // User closed/hid dialog manually
                m_ActiveNotificationId = string.Empty;
                m_ActiveInvitDialog = false;
            });
        }

        /// <summary>
        /// Counts pending entries per group, taking only the groups the profile displays. Example:
        /// two basic, one extended, one security and one door phone, with security hidden, gives 3
        /// + 0 + 1 = 4.
        /// </summary>
        private int GetVisibleNotificationsCount()
        {
            int visibleSequenceNotifications = 0;
            int visibleSecurityNotifications = 0;
            int visibleDoorphoneNotifications = 0;

            lock (m_Locker)
            {
                if (m_ProfileService.CurrentProfile.DisplaySequenceNotifications)
                {
                    visibleSequenceNotifications = m_ExtendedPendingNotifications.Where(e => (NotificationType)e.Value.Infos.NotificationType == NotificationType.BasicNotification || (NotificationType)e.Value.Infos.NotificationType == NotificationType.ExtendedNotification).ToList().Count;
                }
                if (m_ProfileService.CurrentProfile.DisplaySecurityNotifications)
                {
                    visibleSecurityNotifications = m_ExtendedPendingNotifications.Where(e => (NotificationType)e.Value.Infos.NotificationType == NotificationType.SecurityNotification).ToList().Count;
                }
                if (m_ProfileService.CurrentProfile.DisplayDoorphoneNotifications)
                {
                    visibleDoorphoneNotifications = m_ExtendedPendingNotifications.Where(e => (NotificationType)e.Value.Infos.NotificationType == NotificationType.DoorPhoneNotification).ToList().Count;
                }
            }

            return visibleSequenceNotifications + visibleSecurityNotifications + visibleDoorphoneNotifications;
        }

        /// <summary>
        /// Dispatches the answer by type; door phone and other types send nothing. The active id is
        /// cleared in every case because the dialog has closed.
        /// </summary>
        private void HandleDialogResponse(CustomDialogResult result, NotificationData notification)
        {
            switch ((NotificationType)notification.Infos.NotificationType)
            {
                case NotificationType.BasicNotification:
                    HandleBasicDialogResponse(result, notification);
                    break;
                case NotificationType.ExtendedNotification:
                case NotificationType.SecurityNotification:
                    HandleExtendedDialogResponse(result, notification);
                    break;
            }
            m_ActiveNotificationId = string.Empty;
        }

        /// <summary>
        /// Picks the mapping from the offered buttons: one button, or any security notification,
        /// uses Ok only; a set containing Cancel uses Ok/Cancel; anything else, such as Yes and No,
        /// uses Yes/No. Null buttons send nothing.
        /// </summary>
        private void HandleExtendedDialogResponse(CustomDialogResult result, NotificationData notification)
        {
            ExtendedNotificationData info = notification.Infos;
            if (info.NotificationButtons != null)
            {
                if (info.NotificationButtons.Count == 1 || (NotificationType)notification.Infos.NotificationType == NotificationType.SecurityNotification)
                {
                    HandleOkDialogResponse(result, info);
                }
                else if (info.NotificationButtons.Contains((int)NotificationButton.Cancel))
                {
                    HandleOkCancelDialogResponse(result, info);
                }
                else
                {
                    HandleYesNoDialogResponse(result, info);
                }
            }
        }

        private void HandleYesNoDialogResponse(CustomDialogResult result, ExtendedNotificationData notification)
        {
            // Yes and No are sent as they are. Any other result sends nothing.
            if (result == CustomDialogResult.Yes)
            {
                SendExtendedNotificationResponse(notification, NotificationButton.Yes);
            }
            else if (result == CustomDialogResult.No)
            {
                SendExtendedNotificationResponse(notification, NotificationButton.No);
            }
        }

        /// <summary>
        /// Ok and Cancel are forwarded; any other result sends nothing.
        /// </summary>
        private void HandleOkCancelDialogResponse(CustomDialogResult result, ExtendedNotificationData notification)
        {
            if (result == CustomDialogResult.OK)
            {
                SendExtendedNotificationResponse(notification, NotificationButton.Ok);
            }
            else if (result == CustomDialogResult.Cancel)
            {
                SendExtendedNotificationResponse(notification, NotificationButton.Cancel);
            }
        }

        /// <summary>
        /// Any result other than OK sends nothing.
        /// </summary>
        private void HandleOkDialogResponse(CustomDialogResult result, ExtendedNotificationData notification)
        {
            if (result == CustomDialogResult.OK)
            {
                // Only Ok button for security notification
                SendExtendedNotificationResponse(notification, NotificationButton.Ok);
            }
        }

        /// <summary>
        /// Only OK confirms, which removes the notification locally.
        /// </summary>
        private void HandleBasicDialogResponse(CustomDialogResult result, NotificationData notification)
        {
            if (result == CustomDialogResult.OK)
            {
                SendBasicNotificationResponse(notification.NotificationId);
            }
        }

        /// <summary>
        /// Collects the ids of obsolete basic notifications under the lock, then removes them one
        /// by one without display updates. The display is refreshed once, and only when at least
        /// one was removed, so the dialogs switch at most once per tick.
        /// </summary>
        private void CheckObsoleteBasicNotification()
        {
            List<string> ids = new List<string>();

            lock (m_Locker)
            {
                // ToList materialises the matches before the dictionaries are changed, which an
                // open enumeration would not allow.
                List<NotificationData> removedNotifications = m_BasicPendingNotifications.Values.Where(n => n.IsBasicNotifObsolete).ToList();
                removedNotifications.ForEach(n => ids.Add(n.NotificationId));
            }

            ids.ForEach(RemoveNotificationWithoutDisplayUpdate);
            if (ids.Count() > 0)
            {
                UpdateDisplayAfterRemove();
            }
        }

        /// <summary>
        /// Empties both dictionaries, stops the timer and detaches its Tick handler; removing a
        /// handler that is not attached has no effect, so this can run repeatedly. The active
        /// dialog ids are left as they are.
        /// </summary>
        private void ClearData()
        {
            lock (m_Locker)
            {
                m_BasicPendingNotifications.Clear();
                m_ExtendedPendingNotifications.Clear();
            }

            if (m_Timer.IsEnabled)
            {
                m_Timer.Stop();
            }

            m_Timer.Tick -= OnTimerTick;
        }

        /// <summary>
        /// Nothing happens on transport connection; handlers are attached and the list loaded only
        /// when the user connects.
        /// </summary>
        protected override void OnCommunicationConnected(object sender)
        {
        }

        /// <summary>
        /// Drops local data, then detaches from the servant if a session still exists; the lost and
        /// disconnected paths below tear down the same way.
        /// </summary>
        protected override void OnServerClosing(object sender)
        {
            ClearData();

            if (AutomationServant != null)
            {
                AutomationServant.NotificationsRaised -= OnNotificationsRaised;
                AutomationServant.NotificationsDone -= OnNotificationsDone;
            }
        }

        /// <summary>
        /// Same teardown as OnServerClosing.
        /// </summary>
        protected override void OnCommunicationLost(object sender)
        {
            ClearData();

            if (AutomationServant != null)
            {
                AutomationServant.NotificationsRaised -= OnNotificationsRaised;
                AutomationServant.NotificationsDone -= OnNotificationsDone;
            }
        }

        /// <summary>
        /// Same teardown as OnServerClosing.
        /// </summary>
        protected override void OnCommunicationDisconnected(object sender)
        {
            ClearData();

            if (AutomationServant != null)
            {
                AutomationServant.NotificationsRaised -= OnNotificationsRaised;
                AutomationServant.NotificationsDone -= OnNotificationsDone;
            }
        }

        /// <summary>
        /// On disconnect it tears down as the paths above do. On connect the servant events are
        /// attached before the initial fetch, which runs in the background with an empty callback
        /// on the worker thread; without a servant nothing is attached or loaded.
        /// </summary>
        protected override void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            if (!isConnected)
            {
                ClearData();

                if (AutomationServant != null)
                {
                    AutomationServant.NotificationsRaised -= OnNotificationsRaised;
                    AutomationServant.NotificationsDone -= OnNotificationsDone;
                }
            }
            else if (AutomationServant != null)
            {
                AutomationServant.NotificationsRaised += OnNotificationsRaised;
                AutomationServant.NotificationsDone += OnNotificationsDone;
                InitializePendingNotifications(result =>
                {
                }, false);
            }
        }

        /// <summary>
        /// Live notifications are added on the UI thread with showDialog set, marking them as
        /// raised while running.
        /// </summary>
        private void OnNotificationsRaised(object sender, NotificationsEventArgs properties)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                foreach (ExtendedNotificationData notification in properties.Data)
                {
                    AddNotification(notification, true);
                }
            });
        }

        /// <summary>
        /// Each finished id is removed with its own display update, on the thread that raised the
        /// event; ids not pending publish no removed event.
        /// </summary>
        private void OnNotificationsDone(object sender, NotificationsDoneEventArgs properties)
        {
            foreach (string id in properties.Data)
            {
                RemoveNotification(id);
            }
        }

        /// <summary>
        /// Purges obsolete basic notifications each second and stops itself, detaching the handler,
        /// once no basic notification is pending; AddNotification restarts it when needed.
        /// </summary>
        protected void OnTimerTick(object sender, EventArgs e)
        {
            CheckObsoleteBasicNotification();
            if (m_BasicPendingNotifications.Count == 0)
            {
                m_Timer.Stop();
                m_Timer.Tick -= OnTimerTick;
            }
        }

        /// <summary>
        /// Links archives published after their notification arrived; entries without a
        /// notification id are skipped, and unknown ids are ignored by LinkArchiveToNotification.
        /// </summary>
        private void OnCameraArchiveAddedEvent(List<CameraArchiveInfo> archives)
        {
            if (archives != null)
            {
                archives.FindAll(a => !string.IsNullOrEmpty(a.NotificationId)).ForEach(ca => LinkArchiveToNotification(ca.NotificationId, ca));
            }
        }

        #endregion
    }
}
