/*
 * Turns incoming notification data into view models and keeps them in three lists.
 * m_FullNotificationList holds every notification received. m_VisibleNotificationList is rebuilt
 * from it using the current profile's display flags. NotificationList, which is bound, is that
 * visible set narrowed by NotificationFilter and sorted newest first. The constructor only
 * subscribes to the list-initialized and connection events. LoadPendingNotifications fills the
 * lists and then subscribes once to the add and remove events, whose handlers update the lists,
 * the pending security alarm and the counters. Any change to the lists or the profile has to be
 * followed by RefreshListProperties so that the counts, Has flags and labels are recomputed.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Notifications
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;
    using Open.Common.CommunicationLayer.Clients.Enumerations;
    using Domovea.Business.DialogService;
    using Domovea.Business.Notification;
    using Domovea.Business.Profiles.Model;
    using Domovea.Controls;
    using Domovea.Helpers.Exceptions;
    using Domovea.Helpers.Threading;
    using Domovea.Infrastructure.Events.Connexion;
    using Domovea.Infrastructure.Events.Locale;
    using Domovea.Infrastructure.Events.Notification;
    using Domovea.Infrastructure.Events.Profile;
    using Domovea.Infrastructure.Interfaces;
    using Domovea.Infrastructure.Names;
    using Domovea.Infrastructure.ViewModels;
    using Domovea.Localization;
    using Domovea.Modules.Equipments.ViewModels.Filters;
    using Braroren.Evtarix.Business.Notification;
    using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
    using Braroren.Evtarix.Infrastructure.Names;
    using Braroren.Evtarix.Localization;

    /// <summary>
    /// Every counter and Has flag except HasDisplayedNotifications is derived from
    /// m_VisibleNotificationList, not from the filtered NotificationList. They therefore report
    /// what the profile allows, whatever filter is currently applied.
    /// </summary>
    public class NotificationListViewModel : BrarorenViewModelBase
    {
        #region Enumerations

        /// <summary>
        /// These values are compared with NotificationViewModel.Type and
        /// NotificationData.Infos.NotificationType. Wherever the code groups types, 0 and 2 go
        /// together: both depend on the profile's DisplaySequenceNotifications flag and both match
        /// the simple-notification filter.
        /// </summary>
        private const int BasicNotificationType = 0;
        private const int ExtendedNotificationType = 2;
        private const int DoorPhoneNotificationType = 1;
        private const int SecurityNotificationType = 3;

        #endregion

        #region Attributes

        /// <summary>
        /// Every notification received since the last load, whatever the profile or filter allows.
        /// The visible list is always rebuilt from this collection, and item Cleanup is driven from
        /// it.
        /// </summary>
        private readonly ObservableCollection<NotificationViewModel> m_FullNotificationList = new ObservableCollection<NotificationViewModel>();

        /// <summary>
        /// Non-null while the culture-change subscription is active. OnNavigatedTo subscribes only
        /// when this is null and OnNavigatedFrom unsubscribes and clears it, so repeated
        /// navigations do not stack subscriptions.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        /// <summary>
        /// Label caches; the label getters rebuild and overwrite them on every read.
        /// </summary>
        private string m_CommonNotificationLabel;
        private string m_SecurityNotificationLabel;
        /// <summary>
        /// The alarm currently presented as pending. It is chosen by ShowLastSecurityNotification
        /// and cleared when its notification is removed or when the profile hides security
        /// notifications.
        /// </summary>
        private NotificationViewModel m_CurrentPendingSecurityNotification;

        /// <summary>
        /// True while the main region shows NotificationsView; it makes ShowNotificationListCommand
        /// unavailable.
        /// </summary>
        private bool m_IsInNotificationListView;

        /// <summary>
        /// Reassigned to a new collection on each rebuild rather than edited in place.
        /// </summary>
        private ObservableCollection<NotificationViewModel> m_VisibleNotificationList = new ObservableCollection<NotificationViewModel>();

        /// <summary>
        /// Backing counters for the Count properties. Besides their setters, the Has getters also
        /// write them, recounting without raising change notifications.
        /// </summary>
        private int m_CommonNotificationNb;
        private int m_SecurityNotificationNb;
        private int m_AlarmControlSecurityNotificationNb;
        private bool m_IsDisplayingParameters;
        /// <summary>
        /// Guid returned by DialogBoxService.ShowDialog for the settings bar, kept so the dialog
        /// can be closed by id; null when no bar is open.
        /// </summary>
        private Guid? m_DisplayParametersPopUpKey;
        /// <summary>
        /// Key of the open filter popup; ValidateFilter closes the popup with it and then clears
        /// it.
        /// </summary>
        private Guid? m_FilterPopUpKey;
        /// <summary>
        /// The doorphone alert shown last. Its dialog is closed before a newer doorphone alert is
        /// displayed.
        /// </summary>
        private DoorphoneNotificationViewModel m_CurrentDoorphoneNotification;
        /// <summary>
        /// True while the main region shows EquipmentDetailsView in Security mode; it makes
        /// ShowSecurityDevicesCommand unavailable.
        /// </summary>
        private bool m_IsInSecurityDevicesListView;
        /// <summary>
        /// Set by the first LoadPendingNotifications after connection, when it subscribes to the
        /// add and remove events. It is reset on disconnection so the next load subscribes again.
        /// OnCurrentUserProfileChangedEvent is ignored while it is false.
        /// </summary>
        private bool m_Initialized;

        /// <summary>
        /// The bound list: a subset of the visible list that passes NotificationFilter, ordered by
        /// date with the newest first.
        /// </summary>
        private ExtendedObservableCollection<NotificationViewModel> m_NotificationList = new ExtendedObservableCollection<NotificationViewModel>();
        private readonly NotificationFilterViewModel m_NotificationFilter = new NotificationFilterViewModel();

        private DelegateCommand m_ShowNotificationListCommand;
        private DelegateCommand m_ShowSecurityDevicesCommand;
        private DelegateCommand m_AcknowledgeAllCommand;
        private DelegateCommand m_ValidateFilterCommand;
        private DelegateCommand m_ShowFastNavigationCommand;
        private DelegateCommand m_ShowFiltersCommand;

        private readonly INotificationWrapperService m_NotificationWrapperService;
        private readonly IProfileWrapperService m_ProfileWrapperService;
        private readonly ISizeService m_SizeService;
        /// <summary>
        /// Serializes ShowDoorphoneAlert so that closing the previous alert and recording the new
        /// one happen together.
        /// </summary>
        private readonly object m_Locker = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Each service is checked first and the constructor throws before any state is set if one
        /// is missing. The add and remove events are not subscribed here but in
        /// LoadPendingNotifications, so they are only handled once an initial list has been loaded.
        /// </summary>
        public NotificationListViewModel(INotificationWrapperService notificationWrapperService, IProfileWrapperService profileWrapperService, ISizeService sizeService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(notificationWrapperService, "notificationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");

            m_NotificationFilter = new NotificationFilterViewModel();

            m_NotificationWrapperService = notificationWrapperService;
            m_ProfileWrapperService = profileWrapperService;
            m_SizeService = sizeService;


            // Both handlers are dispatched on the UI thread, where the collections bound to views
            // are modified.
            EventAggregator.GetEvent<NotificationListInitializedEvent>().Subscribe(OnNotificationListInitializedEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
        }

        #endregion

        #region Properties

        public NotificationFilterViewModel NotificationFilter
        {
            get
            {
                return m_NotificationFilter;
            }
        }

        public ISizeService SizeService
        {
            get
            {
                return m_SizeService;
            }
        }

        /// <summary>
        /// The setter also raises HasCurrentPendingSecurityNotification, because that flag is
        /// computed from this value and views would otherwise keep a stale state.
        /// </summary>
        public NotificationViewModel CurrentPendingSecurityNotification
        {
            get
            {
                return m_CurrentPendingSecurityNotification;
            }
            set
            {
                if (m_CurrentPendingSecurityNotification == value)
                {
                    return;
                }
                m_CurrentPendingSecurityNotification = value;
                RaisePropertyChanged(() => CurrentPendingSecurityNotification);
                RaisePropertyChanged(() => HasCurrentPendingSecurityNotification);
            }
        }

        public bool HasCurrentPendingSecurityNotification
        {
            get
            {
                return CurrentPendingSecurityNotification != null;
            }
        }

        /// <summary>
        /// The setter notifies every dependent flag because the Has getters recount from the
        /// visible list when they are read again.
        /// </summary>
        public int SecurityNotificationCount
        {
            get
            {
                return m_SecurityNotificationNb;
            }
            set
            {
                if (m_SecurityNotificationNb == value)
                {
                    return;
                }
                m_SecurityNotificationNb = value;
                RaisePropertyChanged(() => SecurityNotificationCount);
                RaisePropertyChanged(() => HasSecurityNotifications);
                RaisePropertyChanged(() => HasAlarmControlSecurityNotifications);
                RaisePropertyChanged(() => HasNotifications);
                RaisePropertyChanged(() => VisibleNotificationCount);
            }
        }

        /// <summary>
        /// Counts security notifications whose message is neither IsFrostAlarm nor IsWindAlarm.
        /// Setting it also re-raises SecurityNotificationCount and the security flags.
        /// </summary>
        public int AlarmControlSecurityNotificationCount
        {
            get
            {
                return m_AlarmControlSecurityNotificationNb;
            }
            set
            {
                if (m_AlarmControlSecurityNotificationNb == value)
                {
                    return;
                }
                m_AlarmControlSecurityNotificationNb = value;
                RaisePropertyChanged(() => SecurityNotificationCount);
                RaisePropertyChanged(() => AlarmControlSecurityNotificationCount);
                RaisePropertyChanged(() => HasSecurityNotifications);
                RaisePropertyChanged(() => HasAlarmControlSecurityNotifications);
                RaisePropertyChanged(() => HasNotifications);
                RaisePropertyChanged(() => VisibleNotificationCount);
            }
        }

        /// <summary>
        /// Counts notifications the profile allows, not those left after the filter. For example, 5
        /// visible notifications with a filter showing 2 still report 5.
        /// </summary>
        public int VisibleNotificationCount
        {
            get
            {
                return m_VisibleNotificationList.Count;
            }
        }

        public int CommonNotificationCount
        {
            get
            {
                return m_CommonNotificationNb;
            }
            set
            {
                if (m_CommonNotificationNb == value)
                {
                    return;
                }
                m_CommonNotificationNb = value;
                RaisePropertyChanged(() => CommonNotificationCount);
                RaisePropertyChanged(() => HasCommonNotifications);
                RaisePropertyChanged(() => HasNotifications);
                RaisePropertyChanged(() => VisibleNotificationCount);
            }
        }

        /// <summary>
        /// Setting this to true opens the settings bar and stores its key. The bar's close callback
        /// clears the key and the flag directly, bypassing this setter, so no second close request
        /// is sent for a dialog that is already closed. Setting it to false closes the bar by key
        /// only when one is recorded.
        /// </summary>
        public bool IsDisplayingParameters
        {
            get
            {
                return m_IsDisplayingParameters;
            }
            set
            {
                if (m_IsDisplayingParameters == value)
                {
                    return;
                }

                m_IsDisplayingParameters = value;
                RaisePropertyChanged(() => IsDisplayingParameters);

                if (value)
                {
                    m_DisplayParametersPopUpKey = DialogBoxService.ShowDialog("NotificationSettingsBarView", DialogType.BarViewWithoutTitle, string.Empty, this, () =>
                    {
                        m_DisplayParametersPopUpKey = null;
                        m_IsDisplayingParameters = false;
                        RaisePropertyChanged(() => IsDisplayingParameters);
                    });
                }
                else if (m_DisplayParametersPopUpKey != null)
                {
                    DialogBoxService.CloseDialogById((Guid)m_DisplayParametersPopUpKey, false);
                    m_DisplayParametersPopUpKey = null;
                }
            }
        }

        /// <summary>
        /// True when the profile allows at least one notification, even if the filter currently
        /// hides all of them.
        /// </summary>
        public bool HasNotifications
        {
            get
            {
                return m_VisibleNotificationList.Count != 0;
            }
        }

        /// <summary>
        /// Unlike HasNotifications, this reads the filtered bound list, so it is false when the
        /// filter matches nothing.
        /// </summary>
        public bool HasDisplayedNotifications
        {
            get
            {
                return m_NotificationList.Count != 0;
            }
        }

        /// <summary>
        /// Returns false immediately when nothing was ever received. Otherwise it recounts the
        /// non-security notifications in the visible list and stores the count without notifying.
        /// For example, visible types [0, 3, 1] give a count of 2, which returns true.
        /// </summary>
        public bool HasCommonNotifications
        {
            get
            {
                if (m_FullNotificationList.Count == 0)
                {
                    return false;
                }

                m_CommonNotificationNb = m_VisibleNotificationList.Count(n => n.Type != SecurityNotificationType);

                return m_CommonNotificationNb != 0;
            }
        }

        /// <summary>
        /// Returns false when the full list is empty; otherwise it counts only type 3 in the
        /// visible list and stores the result in m_SecurityNotificationNb.
        /// </summary>
        public bool HasSecurityNotifications
        {
            get
            {
                if (m_FullNotificationList.Count == 0)
                {
                    return false;
                }

                m_SecurityNotificationNb = m_VisibleNotificationList.Count(n => n.Type == SecurityNotificationType);

                return m_SecurityNotificationNb != 0;
            }
        }

        /// <summary>
        /// For example, visible security messages ["IsFrostAlarm", "IsWindAlarm", "X"] store 1 and
        /// return true; when only frost and wind alarms are pending it returns false.
        /// </summary>
        public bool HasAlarmControlSecurityNotifications
        {
            get
            {
                if (m_FullNotificationList.Count == 0)
                {
                    return false;
                }

                m_AlarmControlSecurityNotificationNb = m_VisibleNotificationList.Count(n => n.Type == SecurityNotificationType && n.NotificationInfos.Message != "IsFrostAlarm" && n.NotificationInfos.Message != "IsWindAlarm");

                return m_AlarmControlSecurityNotificationNb != 0;
            }
        }

        /// <summary>
        /// The getter ignores the cached value and rebuilds the label each time. The setter only
        /// stores the value and raises change notifications.
        /// </summary>
        public string CommonNotificationLabel
        {
            get
            {
                return GetCommonNotificationLabel();
            }
            set
            {
                if (m_CommonNotificationLabel != value)
                {
                    m_CommonNotificationLabel = value;
                    RaisePropertyChanged(() => CommonNotificationLabel);
                    RaisePropertyChanged(() => CommonNotificationCount);
                }
            }
        }

        /// <summary>
        /// The getter rebuilds the text from the current counts on every read; the setter only
        /// stores and notifies.
        /// </summary>
        public string SecurityNotificationLabel
        {
            get
            {
                return GetSecurityNotificationLabel();
            }
            set
            {
                if (m_SecurityNotificationLabel != value)
                {
                    m_SecurityNotificationLabel = value;
                    RaisePropertyChanged(() => SecurityNotificationLabel);
                    RaisePropertyChanged(() => SecurityNotificationCount);
                }
            }
        }

        /// <summary>
        /// The profile service is resolved through ServiceLocator on each read. The value is false
        /// when the service or its current profile is missing, or when the profile does not display
        /// devices.
        /// </summary>
        public bool FastNavigationVisible
        {
            get
            {
                var profileWrapperService = ServiceLocator.Current.GetInstance<IProfileWrapperService>();

                return profileWrapperService != null && profileWrapperService.CurrentProfile != null && profileWrapperService.CurrentProfile.IsDevicesDisplayed;
            }
        }

        public ExtendedObservableCollection<NotificationViewModel> NotificationList
        {
            get
            {
                return m_NotificationList;
            }
            set
            {
                if (m_NotificationList == value)
                {
                    return;
                }
                m_NotificationList = value;
                RaisePropertyChanged(() => NotificationList);
            }
        }

        /// <summary>
        /// Commands are created on first access. The can-execute lambdas read the view flags
        /// updated by OnNavigatedTo and OnNavigatedFrom.
        /// </summary>
        public DelegateCommand ShowNotificationListCommand
        {
            get
            {
                return m_ShowNotificationListCommand ?? (m_ShowNotificationListCommand = new DelegateCommand(() => ShowNotificationList(false),
                                                                                                          () => CanShowNotificationList(false)));
            }
        }

        public DelegateCommand ShowSecurityDevicesCommand
        {
            get
            {
                return m_ShowSecurityDevicesCommand ?? (m_ShowSecurityDevicesCommand = new DelegateCommand(() => ShowNotificationList(true),
                                                                                                          () => CanShowNotificationList(true)));
            }
        }

        public DelegateCommand ShowFastNavigationCommand
        {
            get
            {
                return m_ShowFastNavigationCommand ?? (m_ShowFastNavigationCommand = new DelegateCommand(ShowFastNavigation));
            }
        }

        public DelegateCommand ShowFiltersCommand
        {
            get
            {
                return m_ShowFiltersCommand ?? (m_ShowFiltersCommand = new DelegateCommand(ShowFilters));
            }
        }

        public DelegateCommand ValidateFilterCommand
        {
            get
            {
                return m_ValidateFilterCommand ?? (m_ValidateFilterCommand = new DelegateCommand(ValidateFilter));
            }
        }

        public DelegateCommand AcknowledgeAllCommand
        {
            get
            {
                return m_AcknowledgeAllCommand ?? (m_AcknowledgeAllCommand = new DelegateCommand(AcknowledgeAll));
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Rebuilds the visible list from the full list under the profile flags, then sets the
        /// three counters, whose setters notify only on change. It then raises every count, flag
        /// and label unconditionally so the label getters run again. It does not touch
        /// NotificationList, so an applied filter stays in place.
        /// </summary>
        private void RefreshListProperties()
        {
            m_VisibleNotificationList = GetNotificationsEnabledForDisplay(m_FullNotificationList);

            SecurityNotificationCount = m_VisibleNotificationList.Count(n => n.Type == SecurityNotificationType);
            CommonNotificationCount = m_VisibleNotificationList.Count(n => n.Type != SecurityNotificationType);
            AlarmControlSecurityNotificationCount = m_VisibleNotificationList.Count(n => n.Type == SecurityNotificationType && n.NotificationInfos.Message != "IsFrostAlarm" && n.NotificationInfos.Message != "IsWindAlarm");
            RaisePropertyChanged(() => HasNotifications);
            RaisePropertyChanged(() => VisibleNotificationCount);
            RaisePropertyChanged(() => HasCommonNotifications);
            RaisePropertyChanged(() => HasDisplayedNotifications);
            RaisePropertyChanged(() => HasSecurityNotifications);
            RaisePropertyChanged(() => HasAlarmControlSecurityNotifications);

            RaisePropertyChanged(() => CommonNotificationLabel);
            RaisePropertyChanged(() => CommonNotificationCount);
            RaisePropertyChanged(() => SecurityNotificationLabel);
            RaisePropertyChanged(() => SecurityNotificationCount);
            RaisePropertyChanged(() => AlarmControlSecurityNotificationCount);
        }

        /// <summary>
        /// Detaches from the add, remove, culture and connection events and cleans every wrapped
        /// notification, iterating over a ToList snapshot of the full list.
        /// </summary>
        public override void Cleanup()
        {
            EventAggregator.GetEvent<NotificationAddedEvent>().Unsubscribe(OnNotificationAdded);
            EventAggregator.GetEvent<NotificationRemovedEvent>().Unsubscribe(OnNotificationRemoved);

            m_FullNotificationList.ToList().ForEach(nvm => nvm.Cleanup());

            base.Cleanup();
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
        }

        /// <summary>
        /// Starts from empty lists. Doorphone notifications (type 1) are wrapped in
        /// DoorphoneNotificationViewModel and all others in NotificationViewModel. The bound list
        /// receives every visible notification without applying NotificationFilter. The add and
        /// remove subscriptions are made only on the first load after connection, guarded by
        /// m_Initialized.
        /// </summary>
        private void LoadPendingNotifications(List<NotificationData> pendingNotifications)
        {
            m_FullNotificationList.Clear();
            NotificationList.Clear();

            foreach (var notificationData in pendingNotifications)
            {
                NotificationViewModel notificationViewModel;
                if (notificationData.Infos.NotificationType == DoorPhoneNotificationType)
                {
                    notificationViewModel = new DoorphoneNotificationViewModel(notificationData, m_NotificationWrapperService);
                }
                else
                {
                    notificationViewModel = new NotificationViewModel(notificationData, m_NotificationWrapperService);
                }
                m_FullNotificationList.Add(notificationViewModel);
            }

            m_VisibleNotificationList = GetNotificationsEnabledForDisplay(m_FullNotificationList);

            // Orders by date, newest first. For example, dates 3, 9 and 5 appear as 9, 5, 3.
            NotificationList.AddRange(m_VisibleNotificationList.OrderByDescending(n => n.NotificationInfos.Date));

            // The pending alarm is chosen from the full list, before the counters are refreshed.
            ShowLastSecurityNotification();
            RefreshListProperties();

            if (!m_Initialized)
            {
                m_Initialized = true;
                EventAggregator.GetEvent<NotificationAddedEvent>().Subscribe(OnNotificationAdded, ThreadOption.UIThread);
                EventAggregator.GetEvent<NotificationRemovedEvent>().Subscribe(OnNotificationRemoved, ThreadOption.UIThread);
            }
        }

        /// <summary>
        /// The default target is NotificationsView with the All filter type. Navigation goes to the
        /// security equipment view only when security mode is requested, the current profile
        /// displays security, and the pending alarm, if any, is not a wind or frost alarm. In every
        /// other case the notifications view is used.
        /// </summary>
        private void ShowNotificationList(bool isSecurityAlertMode)
        {
            string navigationString = string.Format("NotificationsView?notificationFilterType={0}", NotificationFilterType.All);

            if (HasCurrentPendingSecurityNotification &&
                (CurrentPendingSecurityNotification.NotificationInfos.Message == "IsWindAlarm" ||
                CurrentPendingSecurityNotification.NotificationInfos.Message == "IsFrostAlarm"))
            {
                navigationString = string.Format("NotificationsView?notificationFilterType={0}", NotificationFilterType.All);
            }
            else
            {
                if (isSecurityAlertMode && m_ProfileWrapperService.CurrentProfile != null && m_ProfileWrapperService.CurrentProfile.IsSecurityDisplayed)
                {
                    navigationString = string.Format("EquipmentDetailsView?equipmentViewMode=Security&Categories=Security&equipmentId={0}", string.Empty);
                }
            }

            NavigationService.SendNavigationRequest(RegionNames.MainRegion, new Uri(navigationString, UriKind.Relative));
        }

        /// <summary>
        /// Each command is disabled while its own target view is already shown.
        /// </summary>
        private bool CanShowNotificationList(bool isSecurityAlertMode)
        {
            if (isSecurityAlertMode)
            {
                return !m_IsInSecurityDevicesListView;
            }

            return !m_IsInNotificationListView;
        }

        /// <summary>
        /// Calling HasCommonNotifications also refreshes m_CommonNotificationNb. The plural text is
        /// formatted with the total count of visible notifications, including security ones. For
        /// example, 2 common and 1 security notification give WaitingNotifications formatted with
        /// 3.
        /// </summary>
        private string GetCommonNotificationLabel()
        {
            m_CommonNotificationLabel = string.Empty;
            if (HasCommonNotifications)
            {
                m_CommonNotificationLabel = m_VisibleNotificationList.Count == 1
                                                 ? OthersResources.WaitingNotification
                                                 : string.Format(OthersResources.WaitingNotifications, m_VisibleNotificationList.Count);
            }
            return m_CommonNotificationLabel;
        }

        /// <summary>
        /// HasSecurityNotifications refreshes m_SecurityNotificationNb before it is read. For
        /// example, 2 security and 1 common notification produce NotificationIncluding followed by
        /// SecurityNotifications formatted with 2. With no common notifications the prefix is
        /// omitted, and with no security notifications the label is empty.
        /// </summary>
        private string GetSecurityNotificationLabel()
        {
            var sbuilder = new StringBuilder();
            if (HasSecurityNotifications)
            {
                if (m_CommonNotificationNb > 0)
                {
                    sbuilder.Append(OthersResources.NotificationIncluding);
                }
                sbuilder.Append(m_SecurityNotificationNb == 1
                                ? OthersResources.SecurityNotification
                                : string.Format(OthersResources.SecurityNotifications, m_SecurityNotificationNb));
            }
            m_SecurityNotificationLabel = sbuilder.ToString();
            return m_SecurityNotificationLabel;
        }

        /// <summary>
        /// Only the OK result forwards to AcknowledgeAllVisibleNotifications. The lists are not
        /// changed here.
        /// </summary>
        private void AcknowledgeAll()
        {
            DialogBoxService.ShowOkCancel(OthersResources.NotificationsTitle, OthersResources.AcknowledgeAllNotification, result =>
            {
                if (result == CustomDialogResult.OK && m_NotificationWrapperService != null)
                {
                    m_NotificationWrapperService.AcknowledgeAllVisibleNotifications();
                }
            });
        }

        /// <summary>
        /// Closes the filter popup first if one is open. When no filter is set, it shows the full
        /// visible list. Otherwise severity filtering takes precedence and the type checkboxes are
        /// ignored. Each checked category adds its notifications from the visible list as it stood
        /// before this call. Because severities are distinct and the type groups 0/2, 1 and 3 are
        /// disjoint, no notification is added twice.
        /// </summary>
        private void ValidateFilter()
        {
            if (m_FilterPopUpKey != null)
            {
                DialogBoxService.CloseDialogById((Guid)m_FilterPopUpKey, false);
                m_FilterPopUpKey = null;
            }

            if (!NotificationFilter.HasFilter)
            {
                ResetFilter();
                return;
            }

            NotificationList.Clear();

            var notificationsToAdd = new List<NotificationViewModel>();

            if (NotificationFilter.IsFilterSetOnSeverity)
            {

                if (NotificationFilter.IsLowSeverityChecked)
                {
                    m_VisibleNotificationList.Where(n => n.NotificationSeverity == Severity.Low).ToList().ForEach(notificationsToAdd.Add);
                }

                if (NotificationFilter.IsMediumSeverityChecked)
                {
                    m_VisibleNotificationList.Where(n => n.NotificationSeverity == Severity.Medium).ToList().ForEach(notificationsToAdd.Add);
                }

                if (NotificationFilter.IsHighSeverityChecked)
                {
                    m_VisibleNotificationList.Where(n => n.NotificationSeverity == Severity.High).ToList().ForEach(notificationsToAdd.Add);
                }
            }
            else
            {
                if (NotificationFilter.IsSimpleNotificationChecked)
                {
                    m_VisibleNotificationList.Where(n => n.Type == BasicNotificationType || n.Type == ExtendedNotificationType).ToList().ForEach(notificationsToAdd.Add);
                }

                if (NotificationFilter.IsDoorphoneNotificationChecked)
                {
                    m_VisibleNotificationList.Where(n => n.Type == DoorPhoneNotificationType).ToList().ForEach(notificationsToAdd.Add);
                }

                if (NotificationFilter.IsSecurityNotificationChecked)
                {
                    m_VisibleNotificationList.Where(n => n.Type == SecurityNotificationType).ToList().ForEach(notificationsToAdd.Add);
                }
            }

            // For example, with Low and High checked and visible severities Low at date 4, Medium
            // at 7 and High at 2, the result is Low(4) then High(2).
            NotificationList.AddRange(notificationsToAdd.OrderByDescending(n => n.NotificationInfos.Date));

            // This rebuilds the visible list and counters but keeps the filtered NotificationList
            // built above.
            RefreshListProperties();
        }

        /// <summary>
        /// Returns a new collection in source order. Each of the four known types is kept only when
        /// the matching current-profile flag is set, and any other type value is dropped.
        /// CurrentProfile is dereferenced whenever the source is non-empty. An empty source yields
        /// an empty collection.
        /// </summary>
        private ObservableCollection<NotificationViewModel> GetNotificationsEnabledForDisplay(ObservableCollection<NotificationViewModel> notificationsSourceList)
        {
            var notificationsEnabledForDisplayList = new ObservableCollection<NotificationViewModel>();

            foreach (var notification in notificationsSourceList)
            {
                switch (notification.Type)
                {
                    case BasicNotificationType:
                    case ExtendedNotificationType:
                        {
                            if (m_ProfileWrapperService.CurrentProfile.DisplaySequenceNotifications)
                            {
                                notificationsEnabledForDisplayList.Add(notification);
                            }
                        } break;

                    case SecurityNotificationType:
                        {
                            if (m_ProfileWrapperService.CurrentProfile.DisplaySecurityNotifications)
                            {
                                notificationsEnabledForDisplayList.Add(notification);
                            }
                        } break;

                    case DoorPhoneNotificationType:
                        {
                            if (m_ProfileWrapperService.CurrentProfile.DisplayDoorphoneNotifications)
                            {
                                notificationsEnabledForDisplayList.Add(notification);
                            }
                        } break;
                }
            }
            return notificationsEnabledForDisplayList;
        }

        /// <summary>
        /// With no filter set, the new notification is assumed newest and goes to the top of the
        /// bound list.
        /// </summary>
        private void AddNotificationWithFilter(NotificationViewModel nvm)
        {
            if (!NotificationFilter.HasFilter)
            {
                NotificationList.Insert(0, nvm);
                return;
            }

            FilterNotification(nvm);
        }


        /// <summary>
        /// Applies the same criteria as ValidateFilter to a single notification: severity when
        /// IsFilterSetOnSeverity is set, otherwise type. Notifications that match nothing are left
        /// out of the bound list.
        /// </summary>
        private void FilterNotification(NotificationViewModel nvm)
        {
            bool isNotificationToDisplay = false;

            if (NotificationFilter.IsFilterSetOnSeverity)
            {
                switch (nvm.NotificationSeverity)
                {
                    case Severity.Low:
                        if (NotificationFilter.IsLowSeverityChecked)
                        {
                            isNotificationToDisplay = true;
                        }
                        break;

                    case Severity.Medium:
                        if (NotificationFilter.IsMediumSeverityChecked)
                        {
                            isNotificationToDisplay = true;
                        }
                        break;

                    case Severity.High:
                        if (NotificationFilter.IsHighSeverityChecked)
                        {
                            isNotificationToDisplay = true;
                        }
                        break;
                }
            }
            else
            {
                switch (nvm.Type)
                {
                    case BasicNotificationType:
                    case ExtendedNotificationType:
                        {
                            if (NotificationFilter.IsSimpleNotificationChecked)
                            {
                                isNotificationToDisplay = true;
                            }
                        }
                        break;

                    case DoorPhoneNotificationType:
                        {
                            if (NotificationFilter.IsDoorphoneNotificationChecked)
                            {
                                isNotificationToDisplay = true;
                            }
                        }
                        break;

                    case SecurityNotificationType:
                        {
                            if (NotificationFilter.IsSecurityNotificationChecked)
                            {
                                isNotificationToDisplay = true;
                            }
                        }
                        break;
                }
            }

            if (isNotificationToDisplay)
            {
                // The notification is placed before the first item dated at or after it when that
                // item sits at position 1 or later. Otherwise it goes to the top: when nothing
                // matches, or when the match is the first item. For example, with dates [10, 8, 5]
                // a new date of 12 matches nothing and is inserted first.
                var index = NotificationList.IndexOf(NotificationList.FirstOrDefault(n => n.NotificationInfos.Date >= nvm.NotificationInfos.Date));
                if (index != -1 && index >= 1)
                {
                    NotificationList.Insert(index, nvm);
                    return;
                }
                NotificationList.Insert(0, nvm);
            }
        }

        /// <summary>
        /// Shows every visible notification, newest first, without changing the filter's
        /// checkboxes.
        /// </summary>
        private void ResetFilter()
        {
            NotificationList.Clear();

            m_VisibleNotificationList = GetNotificationsEnabledForDisplay(m_FullNotificationList);

            NotificationList.AddRange(m_VisibleNotificationList.OrderByDescending(n => n.NotificationInfos.Date));

            RefreshListProperties();
        }

        /// <summary>
        /// Closes the settings bar before handing off to the EquipmentsViewModel instance obtained
        /// from the service locator.
        /// </summary>
        private void ShowFastNavigation()
        {
            IsDisplayingParameters = false;
            ServiceLocator.Current.GetInstance<EquipmentsViewModel>().ShowFastNavigation();
        }

        /// <summary>
        /// Picks among High-severity notifications in the full list, whatever their type or the
        /// profile flags. Alarms other than wind and frost come first, then wind, then frost;
        /// within a group the last one added wins. For example, a frost alarm added after a wind
        /// alarm still leaves the wind alarm pending. With no High notification, the pending alarm
        /// is cleared.
        /// </summary>
        private void ShowLastSecurityNotification()
        {
            IEnumerable<NotificationViewModel> frostAlarm = m_FullNotificationList.Where(n => n.NotificationSeverity == Severity.High && n.NotificationInfos.Message == "IsFrostAlarm");
            IEnumerable<NotificationViewModel> windAlarm = m_FullNotificationList.Where(n => n.NotificationSeverity == Severity.High && n.NotificationInfos.Message == "IsWindAlarm");
            IEnumerable<NotificationViewModel> alarmControlAlarms = m_FullNotificationList.Where(n => n.NotificationSeverity == Severity.High && n.NotificationInfos.Message != "IsWindAlarm" && n.NotificationInfos.Message != "IsFrostAlarm");
            if (alarmControlAlarms.Count() > 0)
            {
                CurrentPendingSecurityNotification = alarmControlAlarms.Last();
            }
            else if (windAlarm.Count() > 0)
            {
                CurrentPendingSecurityNotification = windAlarm.Last();
            }
            else if (frostAlarm.Count() > 0)
            {
                CurrentPendingSecurityNotification = frostAlarm.Last();
            }
            else
            {
                CurrentPendingSecurityNotification = null;
            }
        }

        /// <summary>
        /// Closes the settings bar first; the key stored here lets ValidateFilter close this popup.
        /// </summary>
        private void ShowFilters()
        {
            IsDisplayingParameters = false;
            m_FilterPopUpKey = DialogBoxService.ShowDialog("NotificationFilterPopUpView", DialogType.Bar, DevicesResources.Filter, this);
        }

        /// <summary>
        /// Only one doorphone dialog is kept open: the previous one is closed before the new alert
        /// is shown and recorded.
        /// </summary>
        private void ShowDoorphoneAlert(DoorphoneNotificationViewModel notificationViewModel)
        {
            // Close current dialog popup
            if (m_CurrentDoorphoneNotification != null)
            {
                m_CurrentDoorphoneNotification.CloseNotificationDialog();
            }

            m_CurrentDoorphoneNotification = notificationViewModel;
            notificationViewModel.ShowNotificationAlert();
        }

        #endregion


        #region Callbacks

        /// <summary>
        /// Wrapped in ExecuteOnUiThread even though the subscription already targets the UI thread.
        /// A doorphone alert pops up only when the profile shows doorphone notifications. The
        /// notification always joins the full list, but it enters the bound list only if both the
        /// profile and the filter allow it.
        /// </summary>
        private void OnNotificationAdded(NotificationData notification)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                NotificationViewModel notificationViewModel;

                if (notification.Infos.NotificationType == DoorPhoneNotificationType)
                {
                    notificationViewModel = new DoorphoneNotificationViewModel(notification, m_NotificationWrapperService);
                    if (m_ProfileWrapperService.CurrentProfile.DisplayDoorphoneNotifications)
                    {
                        lock (m_Locker)
                        {
                            ShowDoorphoneAlert(notificationViewModel as DoorphoneNotificationViewModel);
                        }
                    }
                }
                else
                {
                    notificationViewModel = new NotificationViewModel(notification, m_NotificationWrapperService);
                }

                m_FullNotificationList.Add(notificationViewModel);

                // The single notification is wrapped in a one-item collection so that the same
                // profile check used for whole lists can be reused.
                if (GetNotificationsEnabledForDisplay(new ObservableCollection<NotificationViewModel> { notificationViewModel }).Count > 0)
                {
                    AddNotificationWithFilter(notificationViewModel);
                }

                // Silent alerts and door-opened messages do not trigger a pending alarm here.
                // Whenever the branch runs, the assignment is followed by
                // ShowLastSecurityNotification, which picks by severity and message priority over
                // the whole list.
                if (notificationViewModel.Type == SecurityNotificationType &&
                    m_ProfileWrapperService.CurrentProfile.DisplaySecurityNotifications &&
                    notificationViewModel.NotificationInfos.Infos.Message != "IsSilentAlert" && 
                    notificationViewModel.NotificationInfos.Infos.Message != "IsDoorOpened")
                {
                    CurrentPendingSecurityNotification = notificationViewModel;
                    ShowLastSecurityNotification();
                }

                RefreshListProperties();

            }, true);
        }

        /// <summary>
        /// A null notification is ignored. Every wrapped notification with the same id is removed,
        /// so duplicates go together. Each one is cleaned and removed from both lists, and the
        /// pending alarm is cleared if it pointed at one of them. The pending alarm and counters
        /// are recomputed only when something was actually removed.
        /// </summary>
        private void OnNotificationRemoved(NotificationData notification)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                if (notification != null)
                {
                    var notificationsToRemove = m_FullNotificationList.Where(i => i.NotificationId == notification.NotificationId).ToList();
                    foreach (var item in notificationsToRemove)
                    {
                        item.Cleanup();
                        m_FullNotificationList.Remove(item);
                        if (NotificationList.Contains(item))
                        {
                            NotificationList.Remove(item);
                        }
                        if (CurrentPendingSecurityNotification == item)
                        {
                            CurrentPendingSecurityNotification = null;
                        }
                    }

                    if (notificationsToRemove.Count > 0)
                    {
                        ShowLastSecurityNotification();
                        RefreshListProperties();
                    }
                }

            }, true);
        }

        #endregion


        /// <summary>
        /// Skips all work when the URI is exactly NotificationsNavigationContextView. Otherwise it
        /// first shows the unfiltered list and records which view is displayed. A valid
        /// notificationFilterType parameter sets exactly one of the three type checkboxes, or
        /// clears all three for All, while severity settings are left as they were. ValidateFilter
        /// then applies the result.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Uri.OriginalString == "NotificationsNavigationContextView")
            {
                return;
            }
            ResetFilter();

            var navigationString = navigationContext.Uri.OriginalString;
            m_IsInNotificationListView = navigationString.StartsWith("NotificationsView");
            // Both the view prefix and an equipmentViewMode parameter equal to Security are
            // required. For example, EquipmentDetailsView?equipmentViewMode=Security sets the
            // flag.
            m_IsInSecurityDevicesListView = navigationString.StartsWith("EquipmentDetailsView") && NavigationService.GetParamValue(navigationString, "equipmentViewMode") == "Security";
            ShowNotificationListCommand.RaiseCanExecuteChanged();

            if (m_LanguageChangedToken == null)
            {
                m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            }

            UpdateContextualNavigation();

            var notificationType = navigationContext.Parameters["notificationFilterType"];

            if (!string.IsNullOrEmpty(notificationType) && NotificationFilterType.IsValid(notificationType))
            {
                switch (notificationType)
                {
                    case NotificationFilterType.SecurityNotification:
                        NotificationFilter.IsSecurityNotificationChecked = true;
                        NotificationFilter.IsDoorphoneNotificationChecked = false;
                        NotificationFilter.IsSimpleNotificationChecked = false;
                        break;
                    case NotificationFilterType.DoorphoneNotification:
                        NotificationFilter.IsDoorphoneNotificationChecked = true;
                        NotificationFilter.IsSimpleNotificationChecked = false;
                        NotificationFilter.IsSecurityNotificationChecked = false;
                        break;
                    case NotificationFilterType.SimpleNotifications:
                        NotificationFilter.IsSimpleNotificationChecked = true;
                        NotificationFilter.IsSecurityNotificationChecked = false;
                        NotificationFilter.IsDoorphoneNotificationChecked = false;
                        break;
                    case NotificationFilterType.All:
                        NotificationFilter.IsSecurityNotificationChecked = false;
                        NotificationFilter.IsDoorphoneNotificationChecked = false;
                        NotificationFilter.IsSimpleNotificationChecked = false;
                        break;
                }
            }

            ValidateFilter();
        }

        /// <summary>
        /// Keeps the contextual region on the notifications context view, sending a request only
        /// when another view, or nothing, is shown there.
        /// </summary>
        private void UpdateContextualNavigation()
        {
            // A null entry means the region has no current view; that case also triggers
            // navigation.
            var journal = NavigationService.GetCurrentEntry(RegionNames.ContextualNavigationRegion);
            if (journal == null || journal.Uri.OriginalString != "NotificationsNavigationContextView")
            {
                NavigationService.SendNavigationRequest(RegionNames.ContextualNavigationRegion, new Uri("NotificationsNavigationContextView", UriKind.Relative));
            }
        }

        /// <summary>
        /// Does nothing unless the culture subscription is active, so a second call without an
        /// intervening OnNavigatedTo changes nothing. The list-view flag is taken from the
        /// destination URI, so leaving for another NotificationsView keeps the command disabled.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            if (m_LanguageChangedToken == null)
            {
                return;
            }

            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            m_LanguageChangedToken = null;

            if (navigationContext != null)
            {
                m_IsInNotificationListView = navigationContext.Uri.OriginalString.StartsWith("NotificationsView");
            }
            ShowNotificationListCommand.RaiseCanExecuteChanged();
        }


        #region Events

        /// <summary>
        /// Re-raising the labels makes their getters rebuild the text from the resource strings of
        /// the new culture.
        /// </summary>
        public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            RaisePropertyChanged(() => CommonNotificationLabel);
            RaisePropertyChanged(() => CommonNotificationCount);
            RaisePropertyChanged(() => SecurityNotificationLabel);
            RaisePropertyChanged(() => SecurityNotificationCount);
            RaisePropertyChanged(() => AlarmControlSecurityNotificationCount);
        }

        #region Connexion

        /// <summary>
        /// Connecting only subscribes to profile changes, and the list arrives later through
        /// NotificationListInitializedEvent. Disconnecting cleans and empties the lists, clears the
        /// pending alarm and drops the add, remove and profile subscriptions. It also resets
        /// m_Initialized so the next load subscribes again.
        /// </summary>
        private void OnUserConnexionStateChangedEvent(bool connexionState)
        {
            if (connexionState)
            {
                EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent, ThreadOption.UIThread);
            }
            else
            {
                m_FullNotificationList.ToList().ForEach(nvm => nvm.Cleanup());

                NotificationList.Clear();
                m_FullNotificationList.Clear();
                CurrentPendingSecurityNotification = null;

                EventAggregator.GetEvent<NotificationAddedEvent>().Unsubscribe(OnNotificationAdded);
                EventAggregator.GetEvent<NotificationRemovedEvent>().Unsubscribe(OnNotificationRemoved);

                EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
                m_Initialized = false;
            }
        }

        /// <summary>
        /// The pending list replaces any previous content; see LoadPendingNotifications.
        /// </summary>
        private void OnNotificationListInitializedEvent(List<NotificationData> pendingNotifications)
        {
            LoadPendingNotifications(pendingNotifications);
        }

        /// <summary>
        /// Ignored before the first load after connection. ValidateFilter reapplies the filter, or
        /// resets it when none is set, and its RefreshListProperties call rebuilds the visible list
        /// with the new profile's display flags. A profile that hides security notifications also
        /// clears the pending alarm.
        /// </summary>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            if (m_Initialized)
            {
                ValidateFilter();
                if (!profile.DisplaySecurityNotifications)
                {
                    CurrentPendingSecurityNotification = null;
                }
            }
        }

        #endregion

        #endregion
    }
}
