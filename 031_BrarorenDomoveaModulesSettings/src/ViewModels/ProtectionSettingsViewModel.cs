/*
 * Keeps an editable copy of five protection flags for the current user profile, loaded in the
 * constructor by InitializeProfile and written back by Save. Every load goes through the property
 * setters, which raise change notification and, once m_IsInitialized is true, set
 * m_HasPendingChanges and publish ProfileSettingsModifiedEvent. Three aggregator events drive the
 * rest: cancel reloads from the stored profile, apply calls Save, and a profile change swaps the
 * stored profile and reloads it. Cleanup removes the same three subscriptions made in the
 * constructor.
 */
namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    using System;
    using Braroren.Domovea.Business.Profiles.Model;
    using Braroren.Domovea.Infrastructure.Events;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.Events.Profile;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Modules.Settings.Events;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Allows the user to enable protections on Client Startup
    /// and Default Group Exit.
    /// </summary>
    public class ProtectionSettingsViewModel : ModuleViewModelBase
    {
        #region Members        
        /// <summary>
        /// Stays false until InitializeProfile has read a non-null profile; while false, setter
        /// changes neither mark pending changes nor publish an event.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Profile the flags are read from; Save instead writes to _profileService.CurrentProfile,
        /// so the two can differ after a profile-changed event.
        /// </summary>
        private ProfileExtended _currentProfile;
        private bool _isProtectedOnClientStartup;
        private bool _isProtectedOnSettingsAccess;
        private bool _isProtectedOnDefaultGroupExit;
        private bool _isProtectedOnDeviceParameterization;
        /// <summary>
        /// Set by NotifySettingsChanges and checked by Save, which writes nothing while it is
        /// false.
        /// </summary>
        private bool m_HasPendingChanges;
        private bool m_IsProtectedOnExit;

        private readonly IProfileWrapperService _profileService;
        #endregion

        #region Constructor
        public ProtectionSettingsViewModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
            {
                throw new ArgumentNullException("profileService");
            }

            _profileService = profileService;
            this.KeepAlive = true;

            // If the service has no current profile yet, InitializeProfile does nothing and every
            // flag keeps its default of false.
            _currentProfile = _profileService.CurrentProfile;

            this.InitializeProfile();

            //register to cancel the profile management
            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Subscribe(this.OnCancelProfileSettingsRequestEvent);

            //register to save settings
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(this.OnApplyProfileSettingsRequestEvent);

            //register to current profile changed, needed to update the protection
            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(this.OnCurrentUserProfileChangedEvent);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Checks at startup of the client
        /// </summary>
        public bool IsProtectedOnClientStartup
        {
            get
            {
                return this._isProtectedOnClientStartup;
            }

            set
            {
                // The equality check means a reload that assigns an unchanged value raises no
                // notification and marks nothing as pending.
                if (this._isProtectedOnClientStartup == value)
                {
                    return;
                }

                this._isProtectedOnClientStartup = value;
                this.RaisePropertyChanged(() => this.IsProtectedOnClientStartup);
                this.NotifySettingsChanges();
            }
        }

        public bool IsProtectedOnSettingsAccess
        {
            get
            {
                return this._isProtectedOnSettingsAccess;
            }

            set
            {
                if (this._isProtectedOnSettingsAccess == value)
                {
                    return;
                }

                this._isProtectedOnSettingsAccess = value;
                this.RaisePropertyChanged(() => this.IsProtectedOnSettingsAccess);
                this.NotifySettingsChanges();
            }
        }

        public bool IsProtectedOnExit
        {
            get { return m_IsProtectedOnExit; }
            set
            {
                if (m_IsProtectedOnExit == value)
                {
                    return;
                }

                m_IsProtectedOnExit = value;
                this.RaisePropertyChanged(() => this.IsProtectedOnExit);
                this.NotifySettingsChanges();                
            }
        }

        public bool IsProtectedOnDefaultGroupExit
        {
            get
            {
                return this._isProtectedOnDefaultGroupExit;
            }

            set
            {
                if (this._isProtectedOnDefaultGroupExit == value)
                {
                    return;
                }

                this._isProtectedOnDefaultGroupExit = value;
                this.RaisePropertyChanged(() => this.IsProtectedOnDefaultGroupExit);
                this.NotifySettingsChanges();
            }
        }

        /// <summary>
        /// Loaded from and saved to the profile's IsSequenceEditionAllowed, copied as is with no
        /// inversion.
        /// </summary>
        public bool IsProtectedOnDeviceParameterization
        {
            get
            {
                return _isProtectedOnDeviceParameterization;
            }
            set
            {
                if (_isProtectedOnDeviceParameterization == value)
                {
                    return;
                }
                _isProtectedOnDeviceParameterization = value;
                this.RaisePropertyChanged(() => this.IsProtectedOnDeviceParameterization);

                NotifySettingsChanges();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Unsubscribe from the settings events
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first; the three unsubscriptions below match the three
            // subscriptions made in the constructor.
            base.Cleanup();

            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Unsubscribe(this.OnCancelProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Unsubscribe(this.OnApplyProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(this.OnCurrentUserProfileChangedEvent);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initialization of protection depending on
        /// profile
        /// </summary>
        private void InitializeProfile()
        {
            // A null profile leaves both the flags and m_IsInitialized unchanged.
            if (this._currentProfile != null)
            {
                this.IsProtectedOnClientStartup = this._currentProfile.IsProtectionEnabled;
                this.IsProtectedOnDefaultGroupExit = this._currentProfile.IsProtectionDefaultGroupEnabled;
                this.IsProtectedOnSettingsAccess = this._currentProfile.IsProtectionSettingsEnabled;
                this.IsProtectedOnDeviceParameterization = this._currentProfile.IsSequenceEditionAllowed;
                this.IsProtectedOnExit = this._currentProfile.IsProtectionExitEnabled;
                // The flag is set only after all five assignments, so the first load publishes
                // nothing. For example, with IsProtectionEnabled true, IsProtectedOnClientStartup
                // changes from false to true, but NotifySettingsChanges returns early.
                this.m_IsInitialized = true;
            }
        }

        /// <summary>
        /// Notify the changes
        /// </summary>
        private void NotifySettingsChanges()
        {
            if (!this.m_IsInitialized)
            {
                return;
            }

            // The view model itself is the event payload.
            this.m_HasPendingChanges = true;
            this.EventAggregator.GetEvent<ProfileSettingsModifiedEvent>().Publish(this);
        }

        /// <summary>
        /// Cancel changes by requeried the profile
        /// </summary>
        /// <param name="obj"></param>
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            // The flag is cleared before the reload. Because m_IsInitialized is already true at
            // this point, each reloaded flag that differs from its edited value goes through
            // NotifySettingsChanges again. That sets m_HasPendingChanges back to true and
            // publishes ProfileSettingsModifiedEvent.
            m_HasPendingChanges = false;
            this.InitializeProfile();
        }
        /// <summary>
        /// Apply changes
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            this.Save();
        }

        public void Save()
        {
            // The pending flag is cleared before the five writes. Each property is copied to the
            // service's current profile, which is read again on every line rather than taken from
            // _currentProfile.
            if (m_HasPendingChanges)
            {
                m_HasPendingChanges = false;
                this._profileService.CurrentProfile.IsProtectionEnabled = this.IsProtectedOnClientStartup;
                this._profileService.CurrentProfile.IsProtectionDefaultGroupEnabled = this.IsProtectedOnDefaultGroupExit;
                this._profileService.CurrentProfile.IsProtectionSettingsEnabled = this.IsProtectedOnSettingsAccess;
                this._profileService.CurrentProfile.IsSequenceEditionAllowed = this.IsProtectedOnDeviceParameterization;
                this._profileService.CurrentProfile.IsProtectionExitEnabled = this.IsProtectedOnExit;  
            }
        }

        /// <summary>
        /// Reload the protections from the new current profile
        /// </summary>
        /// <param name="profile"></param>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // m_IsInitialized is reset before loading, so adopting a new profile publishes no
            // modified event. If the new profile is null, the flags keep the previous profile's
            // values and m_IsInitialized stays false.
            this._currentProfile = profile;
            this.m_IsInitialized = false;
            this.InitializeProfile();
            // Cleared after the load, so edits made before the switch are not saved by a later
            // apply.
            m_HasPendingChanges = false;
        }


        /// <summary>
        /// Check access at navigating to screen
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            // The result of the rights check is ignored here; only its call on arrival matters.
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString());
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
            // The false second argument is passed straight to the check, and its result decides
            // navigation. Under Prism's confirmation contract, invoking the callback with true
            // lets navigation proceed and false cancels it, so the callback must be invoked or
            // navigation stays pending.
            var returnValue = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            // call to unblock navigation
            continuationCallback.Invoke(returnValue);
        }
        #endregion
    }
}
