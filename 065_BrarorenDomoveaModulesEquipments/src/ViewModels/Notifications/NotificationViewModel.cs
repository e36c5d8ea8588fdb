/*
 * View model for one notification entry. At construction it builds the title and message from
 * NotificationData, starts loading the image archive, and subscribes to archive-loaded and
 * culture-changed events. The integer notification type drives the behaviour. Type 0 is "basic"
 * and takes its archive directly from the data. Type 1 gets a fixed door-phone title. Type 3 maps
 * a message key to a localized security title and clears the message. Notifications flagged as
 * having occurred while running may also publish an archive request and show an alert. Cleanup
 * removes the two event subscriptions made by the constructor and drops the archive reference.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

using Braroren.Domovea.Business.Notification;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Notification;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;

using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using System.Reflection;
using Braroren.Evtarix.Business.Notification;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Notifications
{
    public class NotificationViewModel : BrarorenViewModelBase
    {
        #region Members

        /// <summary>
        /// Every derived property (Type, NotificationId, severity, dates) reads through this object
        /// instead of copying values at construction.
        /// </summary>
        protected readonly NotificationData m_NotificationData;

        #region Variables

        /// <summary>
        /// An empty m_Hour or m_Date means "format on next read"; the culture-change handler clears
        /// both to force reformatting.
        /// </summary>
        private string m_Hour;
        private string m_Date;
        private string m_Message;
        private string m_Title;
        private bool m_IsAnomaly;
        private ImageSource m_Archive;
        private bool m_IsArchiveLoaded;

        /// <summary>
        /// May be null; ShowNotification and ShowNotificationAlert then do nothing.
        /// </summary>
        protected readonly INotificationWrapperService NotificationService;
        private ICachedResourceService m_CachedResourceService;

        #endregion Variables

        #region Commands

        private DelegateCommand m_ShowNotificationCommand;

        #endregion Commands

        #endregion Members

        #region Constructors

        public NotificationViewModel(NotificationData notification, INotificationWrapperService notificationService)
        {
            m_NotificationData = notification;
            NotificationService = notificationService;

            // Title and message are built and the archive load is started before the event
            // subscriptions are made.
            GetTitleAndMessage();
            LoadArchive();

            EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Subscribe(OnNotificationArchiveLoadedEvent);
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Only live notifications trigger side effects. A basic notification with a camera ID
            // publishes an archive request, and every type except 1 raises an alert. For example,
            // type 0 with a camera does both, while type 1 does neither.
            if (notification.OccuredWhileRunning)
            {
                if (Type == 0 && !string.IsNullOrEmpty(notification.Infos.CameraID))
                {
                    EventAggregator.GetEvent<BasicNotificationArchiveRequestedEvent>().Publish(notification);
                }
                if (Type != 1)
                {
                    ShowNotificationAlert();
                }
            }
        }

        #endregion Constructors

        #region Properties

        public NotificationData NotificationInfos
        {
            get { return m_NotificationData; }
        }

        public string NotificationId
        {
            get { return m_NotificationData.Infos.NotificationId; }
        }

        public int Type
        {
            get { return m_NotificationData.Infos.NotificationType; }
        }

        public string Hour
        {
            get
            {
                if (string.IsNullOrEmpty(m_Hour))
                {
                    // The "t" format gives the short time pattern of the current UI culture, read
                    // at format time.
                    m_Hour = string.Format(CultureInfo.CurrentUICulture, "{0:t}", m_NotificationData.Date);
                }
                return m_Hour;
            }
        }

        public string Date
        {
            get
            {
                if (string.IsNullOrEmpty(m_Date))
                {
                    // The date pattern comes from the ShortDate resource string, formatted with
                    // the current UI culture.
                    m_Date = string.Format(CultureInfo.CurrentUICulture, MeasuringResources.ShortDate, m_NotificationData.Date);
                }
                return m_Date;
            }
        }

        public string Title
        {
            get { return m_Title; }
            set
            {
                if (m_Title != value)
                {
                    m_Title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public string Message
        {
            get { return m_Message; }
            set
            {
                if (m_Message != value)
                {
                    m_Message = value;
                    RaisePropertyChanged(() => Message);
                }
            }
        }

        /// <summary>
        /// Computed from Message on each read; type 3 notifications always give false because their
        /// message is cleared.
        /// </summary>
        public bool HasMessage { get { return !string.IsNullOrEmpty(Message); } }

        public Severity NotificationSeverity
        {
            // The raw integer severity is cast straight to the Severity enum.
            get { return (Severity)m_NotificationData.Infos.NotificationSeverity; }
        }

        public bool IsAnomaly
        {
            get { return m_IsAnomaly; }
            set
            {
                if (m_IsAnomaly != value)
                {
                    m_IsAnomaly = value;
                    RaisePropertyChanged(() => IsAnomaly);
                }
            }
        }

        public ImageSource Archive
        {
            get { return m_Archive; }
            set
            {
                // Any change, including a change to null, sets IsArchiveLoaded to true before
                // Archive is notified.
                if (Equals(m_Archive, value))
                {
                    return;
                }
                m_Archive = value;
                IsArchiveLoaded = true;
                RaisePropertyChanged(() => Archive);
            }
        }

        public bool IsArchiveLoaded
        {
            get { return m_IsArchiveLoaded; }
            set
            {
                if (m_IsArchiveLoaded != value)
                {
                    m_IsArchiveLoaded = value;
                    RaisePropertyChanged(() => IsArchiveLoaded);
                }
            }
        }

        public bool IsBasic
        {
            // Type 0 is treated as the basic kind here and in LoadArchive.
            get { return Type == 0; }
        }

        public ICachedResourceService CachedResourceService
        {
            // Resolved from the service locator on first use and then cached for later calls.
            get { return m_CachedResourceService ?? (m_CachedResourceService = ServiceLocator.Current.GetInstance<ICachedResourceService>()); }
        }
        #endregion Properties

        #region Commands

        public DelegateCommand ShowNotificationCommand
        {
            // Created once on first access; later reads return the same command.
            get { return m_ShowNotificationCommand ?? (m_ShowNotificationCommand = new DelegateCommand(ShowNotification)); }
        }

        #endregion Commands

        #region Methods

        public override void Cleanup()
        {
            base.Cleanup();
            // The field is cleared directly, so no Archive change notification is raised during
            // cleanup.
            m_Archive = null;
            EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Unsubscribe(OnNotificationArchiveLoadedEvent);
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
        }

        public virtual void ShowNotification()
        {
            if (NotificationService != null)
            {
                NotificationService.ShowNotification(m_NotificationData);
            }
        }

        private void ShowNotificationAlert()
        {
            if (NotificationService != null)
            {
                NotificationService.ShowNotificationAlert(m_NotificationData);
            }
        }

        /// <summary>
        /// Runs at construction and again on every culture change, so titles drawn from resources
        /// are re-read in the new language.
        /// </summary>
        private void GetTitleAndMessage()
        {
            if (Type != 3)
            {
                // Type 1 ignores the incoming title and uses the door-phone resource; other
                // non-security types use the title carried by the notification.
                Title = Type == 1
                    ? DevicesResources.DoorPhoneTitleNotification
                    : m_NotificationData.Infos.Title;
                Message = m_NotificationData.Infos.Message;

                // Only the first line of the message is kept. For example, with NewLine as "\r\n",
                // "Door open\r\nFront" becomes "Door open".
                if (!string.IsNullOrEmpty(Message) && Message.Contains(Environment.NewLine))
                {
                    Message = m_Message.Substring(0, Message.IndexOf(Environment.NewLine, StringComparison.Ordinal));
                }
            }
            else
            {
                // The message text acts as a key. An unrecognized key leaves Title at its previous
                // value, and IsAnomaly is only ever set to true, never back to false.
                switch (m_NotificationData.Infos.Message)
                {
                    case "IsAnomaly":
                        Title = DevicesResources.SecurityAnomaly;
                        IsAnomaly = true;
                        break;

                    case "IsAlert":
                        Title = DevicesResources.SecurityAlert;
                        break;

                    case "IsTechnicalAlarm":
                        Title = DevicesResources.SecurityTechnicalAlarm;
                        break;

                    case "IsSilentAlert":
                        Title = DevicesResources.SecuritySilentAlert;
                        break;

                    case "IsDoorOpened":
                        Title = DevicesResources.SecurityDoorOpened;
                        break;

                    case "IsIntrusion":
                        Title = DevicesResources.SecurityIntrusion;
                        break;

                    case "IsIntrusionConfirmed":
                        Title = DevicesResources.SecurityIntrusionConfirmed;
                        break;

                    case "IsDiscretePreAlarm":
                        Title = DevicesResources.SecurityDiscretePreAlarm;
                        break;

                    case "IsFullPreAlarm":
                        Title = DevicesResources.SecurityFullPreAlarm;
                        break;

                    case "IsFireAlarm":
                        Title = DevicesResources.SecurityFireAlarm;
                        break;

                    case "IsFrostAlarm":
                        Title = DevicesResources.SecurityFrostAlarm;
                        break;

                    case "IsWindAlarm":
                        Title = DevicesResources.SecurityWindAlarm;
                        break;
                }

                // Security notifications show no message body, so HasMessage is false for them.
                Message = string.Empty;
            }
        }

        private void LoadArchive()
        {
            // A non-basic notification with an archive fetches the image asynchronously by camera
            // ID and by the last backslash-separated segment of the resource URL; for example
            // "a\b\c.jpg" gives "c.jpg".
            if (!IsBasic && m_NotificationData.Archive != null)
            {
                CachedResourceService.GetCameraArchiveResourceAsync(m_NotificationData.Infos.CameraID, m_NotificationData.Archive.ResourceUrl.Split('\\').LastOrDefault(), result =>
                {
                    // A faulted fetch leaves Archive and IsArchiveLoaded unchanged.
                    if (!result.IsFaulted)
                    {
                        Archive = result.Result;
                    }
                }, true);
            }
            else if (IsBasic && m_NotificationData.BasicAchive != null)
            {
                // A basic notification uses the image already held in the data, with no fetch.
                // When neither branch applies, nothing is loaded.
                Archive = m_NotificationData.BasicAchive;
            }
        }

        #endregion Methods

        #region Callback

        /// <summary>
        /// Clears the cached strings so the next read reformats them with the current UI culture,
        /// then notifies both properties so bindings re-read them.
        /// </summary>
        public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Update hour and date
            m_Hour = string.Empty;
            m_Date = string.Empty;

            RaisePropertyChanged(() => Hour);
            RaisePropertyChanged(() => Date);

            // Update title and message
            GetTitleAndMessage();
        }

        public void OnNotificationArchiveLoadedEvent(string notificationId)
        {
            // The event is broadcast to every notification view model, so this filter makes only
            // the matching one reload its archive.
            if (m_NotificationData.NotificationId == notificationId)
            {
                LoadArchive();
            }
        }

        #endregion Callback
    }
}
