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
    public class ScreenBrigthnessViewModel : BrarorenViewModelBase
    {
        #region attributes

        #region private members

        private bool _hasPendingChanges;

        #endregion

        #region private members

        /// <summary>
        /// Like the LED screen, but Initialize here goes through the property setters.
        /// </summary>
        private bool _autoBrightnessEnabled;

        private double _brightnessLevel;
        private bool _isInitialized;

        #endregion

        #region private members

        private readonly IProfileWrapperService m_ProfileService;

        #endregion

        #endregion

        #region constructor

        /// <summary>Initializes a new instance of the ScreenBrigthnessViewModel class.</summary>
        /// <param name="profileService">The service for accessing profiles.</param>
        public ScreenBrigthnessViewModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
                throw new ArgumentNullException("profileService");

            m_ProfileService = profileService;

            // by default, keep the view model alive while navigating in the settings scope
            KeepAlive = true;

            //Registers events
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);
            EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);

            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);

            // initiate model with configuration
            Initialize();
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto brightness enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is auto brightness enabled; otherwise, <c>false</c>.</value>
        public bool AutoBrightnessEnabled
        {
            get
            {
                return _autoBrightnessEnabled;
            }
            set
            {
                if (_autoBrightnessEnabled == value)
                {
                    return;
                }

                _autoBrightnessEnabled = value;
                RaisePropertyChanged(() => AutoBrightnessEnabled);
                _hasPendingChanges = true;
                // The pending flag is set before the notification, so any listener sees the new
                // state.
                NotifySettingsChanges();
            }
        }

        /// <summary>
        /// Gets or sets the brightness level.
        /// </summary>
        /// <value>The brightness level.</value>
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
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            //Get current data using wrapper service
            AutoBrightnessEnabled = profile.ScreenLuminosityState;
            // The stored value is an int taken in as a double; Save truncates it back with a cast.
            BrightnessLevel = profile.ScreenLuminosityValue;

            _hasPendingChanges = false;

            _isInitialized = true;
        }

        /// <summary>Save.</summary>
        public void Save()
        {
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            //update data using wrapper service
            profile.ScreenLuminosityState = _autoBrightnessEnabled;
            // Truncation: 57.6 is stored as 57.
            profile.ScreenLuminosityValue = (int)_brightnessLevel;

            _hasPendingChanges = false;

            IsBusy = false;
        }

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
            // Clearing the flag first means the setters inside Initialize publish no
            // ScreenSettingsChangedEvent for the restored values.
            _isInitialized = false;
            Initialize();
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            // Without local edits, a global Apply leaves this profile untouched.
            if (_hasPendingChanges)
            {
                Save();
            }
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            Initialize();
            // The setters in Initialize set the pending flag, so it is cleared again here.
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
