/*
 * Holds the auto wake setting of the screen settings page, mirroring the current profile's
 * AlarmClockState and AlarmClockTime. Initialize loads both values through the property setters
 * while m_IsInitialized is false, so loading does not publish ScreenSettingsChangedEvent. Later
 * edits, from the view or from the time dialog, publish that event and mark m_HasPendingChanges.
 * Save writes the values back into the in-memory profile only, leaving the backend save to its
 * caller. Cancel requests trigger a reload, apply requests trigger a save only when changes are
 * pending, and a profile switch reloads the values and clears the pending flag.
 */
using System;
using Braroren.Domovea.Business;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class ScreenWakeUpViewModel : BrarorenViewModelBase
    {
        #region Members

        /// <summary>
        /// Set by both setters whenever a value actually changes, including during Initialize;
        /// OnApplyProfileSettingsRequestEvent reads it to decide whether to Save.
        /// </summary>
        private Boolean m_HasPendingChanges;

        private Boolean m_AutoWakeEnabled;
        /// <summary>
        /// A negative value means no time is set, and AutoWakeValueString shows it as --:--.
        /// </summary>
        private TimeSpan m_AutoWakeValue;

        /// <summary>
        /// Gates NotifySettingsChanges: while it is false, setter changes are not announced.
        /// </summary>
        private Boolean m_IsInitialized;

        private DelegateCommand m_AutoWakeValueCommand;

        private readonly IProfileWrapperService m_ProfileService;
        private readonly IClockService m_ClockService;

        #endregion

        #region Constructeur

        public ScreenWakeUpViewModel(IProfileWrapperService profileService, IClockService clockService)
        {
            // Checked before anything else because Initialize, run at the end of this constructor,
            // reads the profile service at once.
            ThrowHelper.TryIfNullThrowArgumentNullException(profileService, "profileService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            // Sauvegarde
            m_ProfileService = profileService;
            m_ClockService = clockService;

            // Le ViewModel doit rester actif
            KeepAlive = true;

            // Abonnements
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);
            EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);

            // Initialisation du viewModel
            Initialize();
        }

        #endregion

        #region Commands

        public DelegateCommand AutoWakeValueCommand
        {
            get { return m_AutoWakeValueCommand ?? (m_AutoWakeValueCommand = new DelegateCommand(SetAutoWakeValue, CanSetAutoWakeValue)); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Toggling this also re-evaluates AutoWakeValueCommand, whose CanExecute follows this
        /// flag, so the time can be edited only while auto wake is on.
        /// </summary>
        public Boolean AutoWakeEnabled
        {
            get { return m_AutoWakeEnabled; }
            set
            {
                if (m_AutoWakeEnabled != value)
                {
                    m_AutoWakeEnabled = value;
                    AutoWakeValueCommand.RaiseCanExecuteChanged();

                    RaisePropertyChanged("AutoWakeEnabled");
                    m_HasPendingChanges = true;
                    NotifySettingsChanges();
                }
            }
        }

        public TimeSpan AutoWakeValue
        {
            get { return m_AutoWakeValue; }
            set
            {
                if (m_AutoWakeValue != value)
                {
                    m_AutoWakeValue = value;
                    RaisePropertyChanged(() => AutoWakeValue);
                    // Raised as well because AutoWakeValueString is computed from the same field
                    // and has no setter.
                    RaisePropertyChanged(() => AutoWakeValueString);
                    m_HasPendingChanges = true;
                    NotifySettingsChanges();
                }
            }
        }

        /// <summary>
        /// Example: 07:30 becomes today's date at 07:30, formatted by the clock service; -01:00,
        /// which Save stores when auto wake is off, shows --:--.
        /// </summary>
        public String AutoWakeValueString
        {
            get { return (m_AutoWakeValue < TimeSpan.Zero) ? "--:--" : m_ClockService.GetFormatedShortTimeString(DateTime.Today.Add(m_AutoWakeValue), false); }
        }

        #endregion

        #region Methods

        private Boolean CanSetAutoWakeValue()
        {
            return AutoWakeEnabled;
        }

        /// <summary>
        /// The dialog starts from the current value, and its callback assigns TimeToSet through the
        /// setter, which marks and publishes the change.
        /// </summary>
        private void SetAutoWakeValue()
        {
            // Show the time setter dialog
            var tsvm = new TimeSetterViewModel(m_ClockService) { OriginalTime = AutoWakeValue };
            var dialogId = DialogBoxService.ShowDialog("TimeSetterView", Business.DialogService.DialogType.ConfirmCancel, SettingsResources.ProfileSettingsSettings, tsvm, delegate { AutoWakeValue = tsvm.TimeToSet; });
            tsvm.SetGuid(dialogId);
        }

        /// <summary>
        /// A null current profile passes the cast and then throws NullReferenceException on the
        /// next access; a profile of another type throws InvalidCastException. m_IsInitialized
        /// becomes true only after both setters have run.
        /// </summary>
        private void Initialize()
        {
            // Get profile
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            // Fill values
            AutoWakeEnabled = profile.AlarmClockState;
            AutoWakeValue = profile.AlarmClockTime;

            // Initialization complete
            m_IsInitialized = true;
        }

        /// <summary>
        /// When auto wake is disabled, the time is stored as TimeSpan.FromHours(-1), that is
        /// -01:00:00, so a reload shows --:-- rather than the last chosen time.
        /// </summary>
        public void Save()
        {
            // Get profile
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            // Save value
            profile.AlarmClockTime = m_AutoWakeEnabled ? m_AutoWakeValue : TimeSpan.FromHours(-1);
            profile.AlarmClockState = m_AutoWakeEnabled;

            // We did the job !
            m_HasPendingChanges = false;

            IsBusy = false;
        }

        /// <summary>
        /// Publishes this instance, which ScreenSettingsViewModel turns into enabled Apply and
        /// Cancel commands; nothing is published until Initialize has finished.
        /// </summary>
        private void NotifySettingsChanges()
        {
            if (m_IsInitialized != false) EventAggregator.GetEvent<ScreenSettingsChangedEvent>().Publish(this);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// The flag is cleared first so that restoring the profile values through the setters is
        /// not reported as a new change while ScreenSettingsViewModel is clearing its own pending
        /// flag.
        /// </summary>
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            m_IsInitialized = false;
            Initialize();
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            // Skipped when nothing is pending, for example right after Save or a profile switch.
            if (m_HasPendingChanges != false) Save();
        }

        /// <summary>
        /// Initialize runs here with m_IsInitialized already true, so the setters may publish a
        /// change; the pending flag they set is cleared afterwards, because the values just came
        /// from the new profile.
        /// </summary>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            Initialize();
            m_HasPendingChanges = false;
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<Boolean> continuationCallback)
        {
            // Intercept navigation
            var navigate = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString());
            continuationCallback.Invoke(navigate);
        }

        #endregion
    }
}
