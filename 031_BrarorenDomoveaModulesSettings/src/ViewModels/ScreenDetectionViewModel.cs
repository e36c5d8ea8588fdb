namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Braroren.Domovea.Business.Profiles.Enums;
    using Braroren.Domovea.Infrastructure.Events;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.Events.Profile;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Regions;
    using Braroren.Domovea.Business.Profiles.Model;
    using System.Linq;
    using Braroren.Domovea.Helpers.Enumerations;
    using Braroren.Domovea.Modules.Settings.Events;

    /// <summary>
    /// Edits the proximity detection state and sensitivity of the current profile, writing them
    /// back only on an apply request.
    /// </summary>
    public class ScreenDetectionViewModel : BrarorenViewModelBase
    {
        #region Member
        /// <summary>
        /// Set by either property setter and cleared by Initialize and Save; an apply request with
        /// this false writes nothing.
        /// </summary>
        private bool m_HasPendingChanges;

        /// <summary>
        /// used to store the detection enabled value
        /// </summary>
        private bool m_DetectionEnabled;

        /// <summary>
        /// store the intialized state
        /// </summary>
        private bool m_IsInitialized;

        /// <summary>
        /// backend field
        /// </summary>
        private DetectionThreshold m_SelectedProximityDetectionLevel;

        /// <summary>
        /// backend field
        /// </summary>
        private IEnumerable<DetectionThreshold> m_ProximityDetectionLevels;

        /// <summary>
        /// Profile service
        /// </summary>
        private readonly IProfileWrapperService m_ProfileService;
        #endregion

        #region Constructor
        public ScreenDetectionViewModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
            {
                throw new ArgumentNullException("profileService");
            }

            m_ProfileService = profileService;
            // KeepAlive keeps one instance across navigations, so the pending edits survive until
            // apply or cancel.
            KeepAlive = true;

            //register to cancel the profile management
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);

            //register to save settings
            EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);

            //register to current profile changed, needed to update the protection
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);

            //intiliaze the view
            Initialize();
        }

        #endregion

        #region Properties

        public bool IsDetectionEnabled
        {
            get 
            { 
                return this.m_DetectionEnabled;
            }
            set
            {
                if (this.m_DetectionEnabled == value)
                {
                    return;
                }

                this.m_DetectionEnabled = value;
                this.RaisePropertyChanged(() => this.IsDetectionEnabled);
                this.m_HasPendingChanges = true;
                NotifySettingsChanges();
            }
        }

        public DetectionThreshold SelectedProximityDetectionLevel
        {
            get
            {
                return this.m_SelectedProximityDetectionLevel;
            }
            set
            {
                if (this.m_SelectedProximityDetectionLevel == value)
                {
                    return;
                }

                this.m_SelectedProximityDetectionLevel = value;
                this.RaisePropertyChanged(() => this.SelectedProximityDetectionLevel);
                this.m_HasPendingChanges = true;
                NotifySettingsChanges();
            }
        }

        public IEnumerable<DetectionThreshold> ProximityDetectionLevels
        {
            get { return this.m_ProximityDetectionLevels; }
        }

        #endregion

        #region Methods
        public void Initialize()
        {
            // The cast throws InvalidCastException when the current profile is not a
            // DomotouchProfileExtended, and a null profile throws on the next line.
            var profile = (DomotouchProfileExtended)this.m_ProfileService.CurrentProfile;

            // load detection enabled settings
            this.IsDetectionEnabled = profile.UserDetectionState;

            // load detection thresholds
            this.SelectedProximityDetectionLevel = profile.UserDetectionThreshold;

            // load possible values for detection thresholds
            this.m_ProximityDetectionLevels = EnumerationsHelper.GetValues<DetectionThreshold>();

            // Assigning the properties above sets this flag as a side effect, so it is cleared
            // here to make a freshly loaded profile count as unchanged.
            this.m_HasPendingChanges = false;
            // Set last so that the loads above publish no ScreenSettingsChangedEvent; after the
            // first call it stays true until a cancel clears it.
            this.m_IsInitialized = true;
        }

        public void Save()
        {
            var profile = (DomotouchProfileExtended)this.m_ProfileService.CurrentProfile;

            // save detection enabled settings
            profile.UserDetectionState = this.m_DetectionEnabled;

            // save detection thresholds
            profile.UserDetectionThreshold = this.m_SelectedProximityDetectionLevel;

            // Save writes only the two profile values, so the list of levels is not touched.
            this.m_HasPendingChanges = false;
            this.IsBusy = false;
        }

        /// <summary>
        /// Notify the changes
        /// </summary>
        private void NotifySettingsChanges()
        {
            // Keeps the property assignments in Initialize from announcing a change that the user
            // did not make.
            if (!this.m_IsInitialized)
            {
                return;
            }

            this.EventAggregator.GetEvent<ScreenSettingsChangedEvent>().Publish(this);
        }

        /// <summary>
        /// Check access at navigating to screen
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString());
        }

        /// <summary>
        /// Cancel changes by requeried the profile
        /// </summary>
        /// <param name="obj"></param>
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            // Cleared before reloading so the reloaded values are not published as user edits.
            this.m_IsInitialized = false;
            this.Initialize();
        }
        /// <summary>
        /// Apply changes
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            // Without pending edits the profile is left as it is, so an apply after a cancel or
            // reload writes nothing.
            if (m_HasPendingChanges)
            {
                this.Save();
            }
        }

        /// <summary>
        /// Reload the settings from the current profile
        /// </summary>
        /// <param name="profile"></param>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // m_IsInitialized is still true here, so the reload can publish
            // ScreenSettingsChangedEvent for any value that differs.
            this.Initialize();
            this.m_HasPendingChanges = false;
        }
        /// <summary>
        /// False to leave screen when not
        /// all activities have been completed
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <param name="continuationCallback"></param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext,
    Action<bool> continuationCallback)
        {
            // Passing false gives a check whose result decides whether navigation away is allowed;
            // the callback must always be invoked or the navigation never completes.
            var returnValue = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            // call to unblock navigation
            continuationCallback.Invoke(returnValue);
        }
        #endregion
    }
}
