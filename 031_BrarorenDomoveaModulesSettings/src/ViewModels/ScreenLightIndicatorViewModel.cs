using System;

using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Settings.Events;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    /// <summary>
    /// Manage screen settings
    /// </summary>
    public class ScreenLightIndicatorViewModel : BrarorenViewModelBase
    {
        #region attributes

        #region private members

        private bool _hasPendingChanges;

        #endregion

        #region private members

        /// <summary>
        /// Held as a double for the slider binding; Save truncates it to int, so 42.9 is stored as
        /// 42.
        /// </summary>
        private double _brightnessLevel;
        private bool _isInitialized;

        private bool _ledEnabled;

        #endregion

        #region private members

        private readonly IProfileWrapperService m_ProfileService;

        #endregion

        #endregion

        #region constructor

        /// <summary>Initializes a new instance of the ScreenLightIndicatorViewModel class.</summary>
        /// <param name="profileService">The service for accessing profiles.</param>
        public ScreenLightIndicatorViewModel(IProfileWrapperService profileService)
        {
            // The constructor loads the current profile at once, so the service has to be ready
            // when it is created.
            if (profileService == null)
                throw new ArgumentNullException("profileService");

            m_ProfileService = profileService;

            // by default, keep the view model alive while navigating in the settings scope
            KeepAlive = true;

            //Registers events
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);
            // Apply and Cancel are published for all profile screens, and each screen acts on its
            // own pending flag.
            EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);

            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);

            // initiate model with configuration
            Initialize();
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the light indicator is enabled.
        /// </summary>
        /// <value><c>true</c> if the light indicator is enabled; otherwise, <c>false</c>.</value>
        public bool LedEnabled
        {
            get
            {
                return _ledEnabled;
            }
            set
            {
                if (_ledEnabled == value)
                {
                    return;
                }

                _ledEnabled = value;
                RaisePropertyChanged(() => LedEnabled);
                // The flag is set even before initialization; Initialize resets it afterwards.
                _hasPendingChanges = true;
                NotifySettingsChanges();
            }
        }

        /// <summary>
        /// Gets or sets the light indicator brightness level.
        /// </summary>
        /// <value>The light indicator brightness level.</value>
        public double BrightnessLevel
        {
            get
            {
                return _brightnessLevel;
            }
            set
            {
                if (_brightnessLevel.Equals(value))
                {
                    return;
                }

                _brightnessLevel = value;
                RaisePropertyChanged(() => BrightnessLevel);
                _hasPendingChanges = true;
                NotifySettingsChanges();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads the settings from the current profile.
        /// </summary>
        public void Initialize()
        {
            // The cast throws if the current profile is not a DomotouchProfileExtended.
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            //Get current data using wrapper service
            _ledEnabled = profile.LedState;
            // The fields are written directly rather than through the setters, so loading neither
            // marks a change nor publishes ScreenSettingsChangedEvent.
            _brightnessLevel = profile.LedValue;

            RaisePropertyChanged(() => LedEnabled);
            RaisePropertyChanged(() => BrightnessLevel);

            _hasPendingChanges = false;

            _isInitialized = true;
        }

        /// <summary>Save.</summary>
        public void Save()
        {
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            //update data using wrapper service
            profile.LedState = _ledEnabled;
            // The cast truncates toward zero, so a fractional slider value loses its fraction.
            profile.LedValue = (int)_brightnessLevel;

            _hasPendingChanges = false;

            IsBusy = false;
        }

        /// <summary>
        /// Events are published only after the first load, so the values set while loading do not
        /// count as user changes.
        /// </summary>
        private void NotifySettingsChanges()
        {
            if (_isInitialized)
            {
                EventAggregator.GetEvent<ScreenSettingsChangedEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Notification when window is activated!
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // apply right with current condition
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            // Clearing the flag keeps the reload quiet if Initialize is changed to use the
            // setters, as the brightness screen does.
            _isInitialized = false;
            Initialize();
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            if (_hasPendingChanges)
            {
                Save();
            }
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            Initialize();
            // Repeated after Initialize so that a profile switch never leaves stale pending edits.
            _hasPendingChanges = false;
        }

        #endregion

        #region ViewModelBase overrides

        /// <summary>
        /// Confirm navigation for the view model
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">A continuation callback.</param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // check current access rights while attempting to change page
            bool result = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            continuationCallback.Invoke(result);
        }

        #endregion
    }
}
