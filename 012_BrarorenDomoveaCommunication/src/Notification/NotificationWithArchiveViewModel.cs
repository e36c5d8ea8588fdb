/*
 * View model for a notification dialog that shows an archive image and lets the user confirm or
 * dismiss it. The constructor starts a 20-second timeout timer and immediately tries to load the
 * image. A basic notification gets its image assigned directly. Other notifications request theirs
 * asynchronously from the cached resource service. Assigning Archive sets IsLoaded, which clears
 * Loading and stops the timer. If the timer fires first, ArchiveError is raised instead. An
 * archive-loaded event retries the load for the matching notification, and Cleanup must be called
 * to stop the timer and drop the subscription.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Threading;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Notification;
using Braroren.Evtarix.Business.Notification;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Events.Notification;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;

namespace Braroren.Domovea.Communication.Notification
{
    public class NotificationWithArchiveViewModel : BrarorenViewModelBase
    {
        #region Constructor

        /// <summary>
        /// The timer is created before LoadArchive runs, so an image assigned synchronously in the
        /// basic case finds a timer to stop through the IsLoaded setter.
        /// </summary>
        public NotificationWithArchiveViewModel(NotificationData notification)
        {
            m_NotificationData = notification;

            // This DispatcherTimer constructor starts the timer at once; ticks run at background
            // priority on ThreadingHelper.Dispatcher, every TimeoutDelay seconds until stopped.
            m_TimeOutTimer = new DispatcherTimer(TimeSpan.FromSeconds(TimeoutDelay), DispatcherPriority.Background, OnTimeOutElapsed, ThreadingHelper.Dispatcher);

            LoadArchive();

            // Each matching NotificationArchiveLoadedEvent re-runs LoadArchive, so an archive that
            // was missing at construction can still be picked up later.
            EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Subscribe(OnNotificationArchiveLoadedEvent);
        }

        #endregion

        #region Properties

        public string NotificationId
        {
            get
            {
                return m_NotificationData.Infos.NotificationId;
            }
        }

        public int Type
        {
            get
            {
                return m_NotificationData.Infos.NotificationType;
            }
        }

        /// <summary>
        /// Type 0 marks a basic notification, whose image comes ready-made in BasicAchive rather
        /// than from the camera archive service.
        /// </summary>
        public bool IsBasic
        {
            get
            {
                return Type == 0;
            }
        }

        public bool IsLoaded
        {
            get
            {
                return m_IsLoaded;
            }

            // Acts only on a change; becoming true ends the loading state and cancels the timeout,
            // while becoming false touches nothing else.
            set
            {
                if (m_IsLoaded != value)
                {
                    m_IsLoaded = value;

                    if (m_IsLoaded)
                    {
                        Loading = false;

                        if (m_TimeOutTimer != null)
                        {
                            m_TimeOutTimer.Stop();
                        }
                    }

                    RaisePropertyChanged(() => IsLoaded);
                }
            }
        }

        private const int TimeoutDelay = 20;
        private readonly NotificationData m_NotificationData;

        public bool Loading
        {
            get
            {
                return m_Loading;
            }
            set
            {
                m_Loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }
        /// <summary>
        /// Starts true so the view shows loading until an image arrives or the timeout sets
        /// ArchiveError.
        /// </summary>
        private bool m_Loading = true;
        public string Message
        {
            get
            {
                return m_NotificationData.Infos.Message;
            }
        }

        public bool HasMessage
        {
            get
            {
                return !string.IsNullOrEmpty(m_NotificationData.Infos.Message);
            }
        }

        public Severity NotificationSeverity
        {
            get
            {
                return (Severity)m_NotificationData.Infos.NotificationSeverity;
            }
        }

        public ImageSource Archive
        {
            get
            {
                return m_Archive;
            }

            // Any new value, even null replacing an image, marks the notification as loaded and so
            // stops the timeout.
            set
            {
                if (Equals(m_Archive, value))
                {
                    return;
                }

                m_Archive = value;
                
                IsLoaded = true;

                RaisePropertyChanged(() => Archive);
            }
        }

        public bool ArchiveError
        {
            get
            {
                return m_ArchiveError;
            }
            // Only a true value ends the loading state; resetting to false leaves Loading as it
            // was.
            set
            {
                if (Equals(m_ArchiveError, value))
                {
                    return;
                }

                m_ArchiveError = value;

                if (m_ArchiveError)
                {
                    Loading = false;
                }

                RaisePropertyChanged(() => ArchiveError);
            }
        }

        private bool m_IsLoaded;
        private ImageSource m_Archive;
        private bool m_ArchiveError;
        private DispatcherTimer m_TimeOutTimer;

        /// <summary>
        /// The ValidateLabel property title string.
        /// </summary>
        public string ValidateLabel
        {
            get 
            {
                // DialogType 3 is a yes/no dialog; every other type uses OK/Cancel wording,
                // matching the results chosen in ValidateNotification and CancelNotification.
                return m_NotificationData.DialogType == 3 ? OthersResources.PopupYes : OthersResources.PopupOk;
            }
        }

        /// <summary>
        /// The CancelLabel property title string.
        /// </summary>
        public string CancelLabel
        {
            get
            {
                return m_NotificationData.DialogType == 3 ? OthersResources.PopupNo : OthersResources.PopupCancel;
            }
        }

        public bool HasCancelCommand
        {
            get
            {
                // Type 1 dialogs and basic notifications offer no cancel button.
                return m_NotificationData.DialogType != 1 && !IsBasic;
            }
        }

        public CustomDialogResult Result { get; set; }

        public ICachedResourceService CachedResourceService
        {
            get
            {
                // Resolved from the service locator on first use and cached for later calls.
                return m_CachedResourceService ?? (m_CachedResourceService = ServiceLocator.Current.GetInstance<ICachedResourceService>());
            }
        }

        private ICachedResourceService m_CachedResourceService;

        #endregion

        #region Commands

        public DelegateCommand ValidateNotificationCommand
        {
            get
            {
                return m_ValidateNotificationCommand ??
                       (m_ValidateNotificationCommand = new DelegateCommand(ValidateNotification));
            }
        }

        public DelegateCommand CancelNotificationCommand
        {
            get
            {
                return m_CancelNotificationCommand ??
                       (m_CancelNotificationCommand = new DelegateCommand(CancelNotification));
            }
        }

        private DelegateCommand m_ValidateNotificationCommand;
        private DelegateCommand m_CancelNotificationCommand;

        #endregion

        #region Overrides

        /// <summary>
        /// Nulling the timer after detaching its handler makes the IsLoaded setter skip it if a
        /// late image still arrives. The image reference is released without raising a change
        /// notification.
        /// </summary>
        public override void Cleanup()
        {
            if (m_TimeOutTimer != null)
            {
                m_TimeOutTimer.Stop();
                m_TimeOutTimer.Tick -= OnTimeOutElapsed;
                m_TimeOutTimer = null;
            }

            m_Archive = null;

            EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Unsubscribe(OnNotificationArchiveLoadedEvent);
        }

        #endregion

        #region Methods

        private void ValidateNotification()
        {
            Result = m_NotificationData.DialogType == 3 ? CustomDialogResult.Yes : CustomDialogResult.OK;
            // Closes the dialog registered under this view model's UniqueId, handing back the
            // chosen result.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, Result);
        }

        private void CancelNotification()
        {
            Result = m_NotificationData.DialogType == 3 ? CustomDialogResult.No : CustomDialogResult.Cancel;
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, Result);
        }

        /// <summary>
        /// The resource name is the last backslash-separated segment of ResourceUrl, e.g.
        /// "x\y\cam.jpg" gives "cam.jpg". A faulted request is ignored, so the timeout eventually
        /// reports the error. If neither branch applies, nothing is loaded and the timer likewise
        /// ends in ArchiveError.
        /// </summary>
        private void LoadArchive()
        {
            if (!IsBasic && m_NotificationData.Archive != null)
            {
                CachedResourceService.GetCameraArchiveResourceAsync(
                    m_NotificationData.Infos.CameraID,
                    m_NotificationData.Archive.ResourceUrl.Split('\\').LastOrDefault(),
                    result =>
                        {
                            if (!result.IsFaulted)
                            {
                                Archive = result.Result;
                            }
                        }, true);
            }
            else if (IsBasic && m_NotificationData.BasicAchive != null)
            {
                Archive = m_NotificationData.BasicAchive;
            }
        }

        /// <summary>
        /// Matches on NotificationData.NotificationId, not on the Infos id exposed by the
        /// NotificationId property.
        /// </summary>
        public void OnNotificationArchiveLoadedEvent(string notificationId)
        {
            if (m_NotificationData.NotificationId == notificationId)
            {
                LoadArchive();
            }
        }

        /// <summary>
        /// If the image has not arrived within the delay, the error state is shown and the timer
        /// stops. Once loaded, the timer was already stopped by the IsLoaded setter.
        /// </summary>
        protected void OnTimeOutElapsed(object sender, EventArgs e)
        {
            if (IsLoaded == false)
            {
                ArchiveError = true;
                m_TimeOutTimer.Stop();
            }
        }

        #endregion
    }
}
