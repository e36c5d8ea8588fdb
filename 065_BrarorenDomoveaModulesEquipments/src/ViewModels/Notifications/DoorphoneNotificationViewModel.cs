/*
 * Raises a doorphone ring notification, either as a plain notification dialog bound to this view
 * model or as an alert that brings the main window forward and shows the linked camera in a
 * dialog. m_DialogId remembers the open dialog, and m_Timer, when present, closes it after the
 * camera's JumpDelay. The camera's LinkedDoorphoneNotificationId ties camera actions to this
 * notification, and each closing path clears it along with the timer. The event subscriptions made
 * in the constructor stay active until Cleanup removes them and closes any remaining dialog.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Braroren.Domovea.Business.Notification;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using System.Linq;
using Braroren.Evtarix.Business.Notification;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Notifications
{
    /// <summary>
    /// View model for notification de sonneries
    /// </summary>
    public class DoorphoneNotificationViewModel : NotificationViewModel
    {
        private CameraViewModel m_CameraViewModel; // view model de la camera concernée par la notification
        /// <summary>
        /// Timer utilisé ensuite pour charger la vidéo dans l'image en mode vidéo si l'utilisateur n'a pas interagit avec la notification
        /// </summary>
        private DispatcherTimer m_Timer;
        /// <summary>
        /// Guid.Empty means no dialog is currently tracked, so CloseNotificationDialog skips
        /// closing.
        /// </summary>
        private Guid m_DialogId = Guid.Empty;
        private DelegateCommand m_ShowVideoCommand;
        private DelegateCommand m_ValidateCommand;
        private DelegateCommand m_ShowArchiveCommand;
        private ISessionWrapperService m_SessionWrapperService;
        private ICameraWrapperService m_CameraWrapperService;
        private IClockService m_ClockService;

        /// <summary>
        /// Subscribes to the ignore request and SIP stopped-ringing events for the whole life of
        /// the instance; Cleanup must run to remove them.
        /// </summary>
        public DoorphoneNotificationViewModel(NotificationData notification, INotificationWrapperService notificationService) : base(notification, notificationService)
        {
            EventAggregator.GetEvent<DoorphoneNotificationIgnoreRequestEvent>().Subscribe(OnDoorphoneNotificationIgnoreRequested);
            EventAggregator.GetEvent<Infrastructure.Events.Camera.SipDoorphoneStopedRingingEvent>().Subscribe(SipDoorphoneStopedRingingEventRequested);
        }


        #region properties

        /// <summary>
        /// Retourne le view model de la camera
        /// </summary>
        public CameraViewModel CameraViewModel
        {
            get
            {
                // The camera is looked up lazily by the notification's CameraID and cached. If the
                // ID is missing or the item is not a CameraViewModel, null is returned and the
                // lookup repeats on the next access.
                if (m_CameraViewModel == null)
                {
                    if (EquipmentsViewModel.ItemsMap.ContainsKey(NotificationInfos.Infos.CameraID)) // concerné
                    {
                        m_CameraViewModel = EquipmentsViewModel.ItemsMap[NotificationInfos.Infos.CameraID] as CameraViewModel;
                    }
                }
                return m_CameraViewModel;
            }
            set { m_CameraViewModel = value; }
        }


        /// <summary>
        /// Constant true; nothing in this class ever changes it.
        /// </summary>
        public bool IsLoaded
        {
            get { return true; }
        }


        public DelegateCommand ShowArchiveCommand
        {
            // Commands are created on first access and then reused, so bindings always see the
            // same instance.
            get { return m_ShowArchiveCommand ?? (m_ShowArchiveCommand = new DelegateCommand(ShowArchive)); }
        }


        public DelegateCommand ShowVideoCommand
        {
            get { return m_ShowVideoCommand ?? (m_ShowVideoCommand = new DelegateCommand(ShowVideo)); }
        }


        public DelegateCommand ValidateCommand
        {
            get { return m_ValidateCommand ?? (m_ValidateCommand = new DelegateCommand(Validate)); }
        }

        public ISessionWrapperService SessionWrapperService
        {
            get
            {
                // Resolved from the service locator on first use and cached, so the locator must
                // be configured before any archive is shown.
                return m_SessionWrapperService ?? (m_SessionWrapperService = ServiceLocator.Current.GetInstance<ISessionWrapperService>());
            }
        }


        public ICameraWrapperService CameraWrapperService
        {
            get
            {
                return m_CameraWrapperService ?? (m_CameraWrapperService = ServiceLocator.Current.GetInstance<ICameraWrapperService>());
            }
        }


        public IClockService ClockService
        {
            get
            {
                return m_ClockService ?? (m_ClockService = ServiceLocator.Current.GetInstance<IClockService>());
            }
        }


        #endregion

        #region functions

        /// <summary>
        /// Affiche la derniere image enregistrée dans l'archive
        /// </summary>
        private void ShowArchive()
        {
            // Builds an archive item from the notification's archive data, with the services it
            // needs.
            CameraArchiveItemViewModel camera = new CameraArchiveItemViewModel(m_NotificationData.Archive, SessionWrapperService, CameraWrapperService, CachedResourceService, ClockService);
            // The key returned for the fullscreen popup is kept on the archive item itself.
            camera.DisplayFullscreenArchivePopUpKey = DialogBoxService.ShowDialog("CameraArchiveFullscreenPopupView", Business.DialogService.DialogType.UserControlView, string.Empty, camera, null);
            // Opening the archive also answers the ring as skipped and closes the notification
            // dialog.
            Validate();
        }


        /// <summary>
        /// Affiche la vidéo de la camera concernée par la notification
        /// </summary>
        private void ShowVideo()
        {
            if (CameraViewModel != null)
            {
                // Links the camera action to this notification before going fullscreen, so the
                // fullscreen view knows which ring it belongs to.
                CameraViewModel.CameraAction.LinkedDoorphoneNotificationId = NotificationInfos.Infos.NotificationId;
                CameraViewModel.CameraAction.FullscreenCommand.Execute();
            }
        }


        /// <summary>
        /// Envoyer une réponse (Ignorée) à la l'opérateur de dialogue
        /// </summary>
        private void Validate()
        {
            // Reports Skipped to the notification service and then closes the dialog tracked by
            // m_DialogId.
            NotificationService.SendExtendedNotificationResponse(NotificationInfos.Infos, NotificationButton.Skipped);
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }


        /// <summary>
        /// affiche une notification (ici une sonnerie de porte ou interphone)
        /// </summary>
        public override void ShowNotification()
        {
            // The returned ID is stored so later closes target this dialog;
            // CloseNotificationDialog is passed as the dialog's callback.
            m_DialogId = DialogBoxService.ShowDialog("DoorphoneNotificationView", Business.DialogService.DialogType.Notification, DevicesResources.DoorPhoneTitleNotification, this, CloseNotificationDialog);
        }


        /// <summary>
        /// affiche l'alerte d'une sonnette
        /// </summary>
        private void ShowCurrentWindowOnTop()
        {
            Window view = Application.Current.MainWindow;

            // A minimized window is restored first, otherwise the activation below would not make
            // it visible.
            if (view.WindowState == WindowState.Minimized)
                view.WindowState = WindowState.Normal;

            // A window partly off the virtual screen is moved back; for example Top = -50 with
            // VirtualScreenTop = 0 gives Top = 0.
            if (view.Top < SystemParameters.VirtualScreenTop || view.Height + view.Top > SystemParameters.VirtualScreenHeight)
                view.Top = 0;

            if (view.Left < SystemParameters.VirtualScreenLeft || view.Width + view.Left > SystemParameters.VirtualScreenWidth)
                view.Left = 0;

            view.Activate();
            // Setting Topmost on and then off raises the window above the others without leaving
            // it pinned on top.
            view.Topmost = true;
            view.Topmost = false;
            view.Focus();
        }


        /// <summary>
        /// Affiche l'alerte de notification
        /// </summary>
        public void ShowNotificationAlert()
        {
            // Nothing is shown when the CameraID is not in ItemsMap or the camera view model
            // cannot be resolved, although the window is still brought forward.
            ShowCurrentWindowOnTop();
            if (EquipmentsViewModel.ItemsMap.ContainsKey(NotificationInfos.Infos.CameraID))
            {
                // Retrieving associated CameraViewModel reference:
                if (CameraViewModel != null)
                {
                    CameraViewModel.CameraAction.LinkedDoorphoneNotificationId = NotificationInfos.Infos.NotificationId;
                    if (CameraViewModel.CameraIndication.IsSIPDoorphone != "1")           //If it's a SIP doorphone we will not start any delay
                    {
                        // For example, with a JumpDelay of 10 seconds, OnDelayElapsed fires after
                        // 10 seconds, stops the timer and closes the alert.
                        m_Timer = new DispatcherTimer {Interval = CameraViewModel.CameraIndication.JumpDelay};
                        m_Timer.Tick += OnDelayElapsed;
                        m_Timer.Start();
                    }
                    Action showNotificationDialogCallBackAction;
                    // When the camera was inactive, this method activates it, and the callback
                    // sets it back to inactive. A camera that was already active is left active.
                    if (!CameraViewModel.IsActive)
                    {
                        // Switch CameraView to fullscreen mode
                        showNotificationDialogCallBackAction = () =>
                        {
                            CameraViewModel.IsActive = false;
                            CleanupTimer();
                            CameraViewModel.CameraAction.LinkedDoorphoneNotificationId = string.Empty;
                        };
                        CameraViewModel.IsActive = true;
                    }
                    else
                    {
                        // Both callbacks drop the timer and clear the link, so a later restart
                        // from the camera screen is not treated as part of this ring.
                        showNotificationDialogCallBackAction = () =>
                        {
                            //Here we stop the timer and reset the LinkedDoorphoneNotificationId to ensure any restart from the interface won't create a issue
                            CleanupTimer();
                            CameraViewModel.CameraAction.LinkedDoorphoneNotificationId = string.Empty;
                        };
                    }

                    // The dialog is bound to the camera view model rather than to this instance,
                    // and the chosen callback is passed to it.
                    m_DialogId = DialogBoxService.ShowDialog("DoorphoneAlertView", Business.DialogService.DialogType.Notification, DevicesResources.DoorPhoneTitleNotification, CameraViewModel, showNotificationDialogCallBackAction);
                }
            }
        }





        /// <summary>
        /// Detaches the handler and drops the reference, so a late tick no longer reaches
        /// OnDelayElapsed.
        /// </summary>
        private void CleanupTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Tick -= OnDelayElapsed;
                m_Timer = null;
            }
        }


        /// <summary>
        /// Shared close path for the timer, SIP stop and Cleanup. It can run more than once because
        /// m_DialogId is reset after the first close.
        /// </summary>
        public void CloseNotificationDialog()
        {
            CleanupTimer();
            if ((CameraViewModel != null) && (CameraViewModel.CameraAction != null))
            {
                CameraViewModel.CameraAction.LinkedDoorphoneNotificationId = string.Empty;
            }

            if (m_DialogId != Guid.Empty)
            {
                DialogBoxService.CloseDialogById(m_DialogId, false);
                m_DialogId = Guid.Empty;
            }
        }


        public override void Cleanup()
        {
            EventAggregator.GetEvent<DoorphoneNotificationIgnoreRequestEvent>().Unsubscribe(OnDoorphoneNotificationIgnoreRequested);
            EventAggregator.GetEvent<Infrastructure.Events.Camera.SipDoorphoneStopedRingingEvent>().Unsubscribe(SipDoorphoneStopedRingingEventRequested);
            // Unsubscribes before closing, so no event can reopen or close dialogs during
            // teardown.
            CloseNotificationDialog();
            base.Cleanup();
        }

        private void OnDoorphoneNotificationIgnoreRequested(string notificationId)
        {
            // Only an ignore request carrying this notification's ID closes the dialog; requests
            // for other notifications are ignored here.
            if (NotificationInfos.Infos.NotificationId == notificationId)
            {
                DialogBoxService.CloseDialogById(m_DialogId, false);
            }
        }

        private void SipDoorphoneStopedRingingEventRequested(string callId)
        {
            // The callId is not compared, so any stopped-ringing event closes this notification.
            CloseNotificationDialog();
        }

        #endregion

        #region event & delegate


        private void OnDelayElapsed(object sender, EventArgs e)
        {
            // Stopped first so the timer fires only once, before the shared close path clears it.
            m_Timer.Stop();
            CloseNotificationDialog();
        }


        #endregion

    }
}
