/*
 * Backs a settings view of eight switches that choose which main-menu buttons a user profile
 * shows. The switches are loaded from the current profile. Once loaded, each change is published
 * at once as an add or remove request for that menu item, plus a settings-modified notice carrying
 * this model, so the menu shows the edit straight away. Edits stay in this model until an apply
 * request calls Save, which copies them into the service's current profile; a cancel request
 * reloads them from the stored profile. The m_IsInitialized flag controls publishing,
 * pending-change tracking and the guard that keeps at least one counted button shown.
 */
namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    #region namespaces

    using System;
    using Braroren.Domovea.Business.Navigation;
    using Braroren.Domovea.Business.Profiles.Enums;
    using Braroren.Domovea.Business.Profiles.Model;
    using Braroren.Domovea.Infrastructure.Events.MainMenu;
    using Braroren.Domovea.Infrastructure.Events.Profile;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Settings.Events;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Regions;
    using Braroren.Domovea.Business.DialogService;

    #endregion

    /// <summary>
    /// Model of MenuDisplaySettings.xaml
    /// View that contains settings for main menu.
    /// </summary>
    public class MenuDisplaySettingsModel : ModuleViewModelBase
    {
        #region fields

        /// <summary>
        /// Set only by InitializeProfile after a non-null profile loads, and cleared on a profile
        /// change. While it is false, toggles publish nothing, mark nothing pending and skip the
        /// at-least-one guard.
        /// </summary>
        private bool m_IsInitialized;
        private ProfileExtended m_CurrentProfile;
        /// <summary>
        /// Set by any toggle after initialization. Save writes to the profile only when this is
        /// set, and both Save and cancel clear it.
        /// </summary>
        private bool m_HasPendingChanges;
        /// <summary>
        /// True only during a cancel-driven reload, so the guard accepts the stored values whatever
        /// they are.
        /// </summary>
        private bool m_IsReverting;

        /// <summary>
        /// Working copies of the profile's menu flags; they differ from the profile between a
        /// toggle and Save or cancel.
        /// </summary>
        private bool m_IsFavoriteButtonDisplayed;
        private bool m_IsDashboardButtonDisplayed;
        private bool m_IsEquipmentButtonDisplayed;
        private bool m_IsSequenceButtonDisplayed;
        private bool m_IsCameraButtonDisplayed;
        private bool m_IsSettingsButtonDisplayed;
        private bool m_IsSecurityButtonDisplayed;
        private bool m_IsEnergyButtonDisplayed;

        private readonly IProfileWrapperService m_ProfileService;

        #endregion

        #region ctor

        /// <summary>
        /// The switches are loaded before any event is subscribed. m_IsInitialized is still false
        /// during that load, so the initial values raise no menu requests and leave no pending
        /// changes.
        /// </summary>
        public MenuDisplaySettingsModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
            {
                throw new ArgumentNullException("profileService");
            }

            this.m_ProfileService = profileService;

            this.KeepAlive = true;

            // Cached profile reference used by the initial load and by cancel; Save instead writes
            // through m_ProfileService.CurrentProfile.
            this.m_CurrentProfile = this.m_ProfileService.CurrentProfile;

            this.InitializeProfile();

            // Apply and cancel requests drive Save and the revert; Cleanup must remove these same
            // subscriptions.
            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Subscribe(this.OnCancelProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(this.OnApplyProfileSettingsRequestEvent);

            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(this.OnCurrentUserProfileChangedEvent);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each guarded setter asks the guard before turning a button off and keeps the old value
        /// if refused. Since the field does not change, no PropertyChanged or menu event follows.
        /// </summary>
        public bool IsFavoriteButtonDisplayed
        {
            get
            {
                return this.m_IsFavoriteButtonDisplayed;
            }
            set
            {
                if (this.m_IsFavoriteButtonDisplayed != value)
                {
                    // The guard runs while this flag is still true, so its count includes the
                    // button being turned off.
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsFavoriteButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsFavoriteButtonDisplayed);

                    // The menu request comes first, then the settings-modified notice; both do
                    // nothing before initialization.
                    this.NotifyMenuItemChanges(MainMenuItemType.Favorites, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsDashboardButtonDisplayed
        {
            get
            {
                return this.m_IsDashboardButtonDisplayed;
            }
            set
            {
                if (this.m_IsDashboardButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsDashboardButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsDashboardButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Dashboard, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        /// <summary>
        /// Maps to the Devices menu item here and, in Save, to the profile's IsDevicesDisplayed.
        /// </summary>
        public bool IsEquipmentButtonDisplayed
        {
            get
            {
                return this.m_IsEquipmentButtonDisplayed;
            }
            set
            {
                if (this.m_IsEquipmentButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsEquipmentButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsEquipmentButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Devices, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsSequenceButtonDisplayed
        {
            get
            {
                return this.m_IsSequenceButtonDisplayed;
            }
            set
            {
                if (this.m_IsSequenceButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsSequenceButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsSequenceButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Sequences, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsCameraButtonDisplayed
        {
            get
            {
                return this.m_IsCameraButtonDisplayed;
            }
            set
            {
                if (this.m_IsCameraButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsCameraButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsCameraButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Cameras, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no guard, and CheckAtLeastOneItemIsSelected does
        /// not count it. Settings can therefore be hidden even when it is the only button shown,
        /// and its state never blocks hiding another button.
        /// </summary>
        public bool IsSettingsButtonDisplayed
        {
            get
            {
                return this.m_IsSettingsButtonDisplayed;
            }
            set
            {
                if (this.m_IsSettingsButtonDisplayed != value)
                {
                    this.m_IsSettingsButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsSettingsButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Settings, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsSecurityButtonDisplayed
        {
            get
            {
                return this.m_IsSecurityButtonDisplayed;
            }
            set
            {
                if (this.m_IsSecurityButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsSecurityButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsSecurityButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Security, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsEnergyButtonDisplayed
        {
            get
            {
                return this.m_IsEnergyButtonDisplayed;
            }
            set
            {
                if (this.m_IsEnergyButtonDisplayed != value)
                {
                    if (!value && !this.CheckAtLeastOneItemIsSelected())
                    {
                        return;
                    }

                    this.m_IsEnergyButtonDisplayed = value;
                    this.RaisePropertyChanged(() => this.IsEnergyButtonDisplayed);

                    this.NotifyMenuItemChanges(MainMenuItemType.Energy, value);
                    this.NotifySettingsChanges();
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Unsubscribes the same three handlers the constructor subscribed, after the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Unsubscribe(this.OnCancelProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Unsubscribe(this.OnApplyProfileSettingsRequestEvent);

            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(this.OnCurrentUserProfileChangedEvent);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Counts the seven switches other than Settings, using their current values. It is called
        /// before the caller's flag changes, so the count includes the button about to be hidden,
        /// and items &lt; 2 means hiding it would leave none. With only Dashboard shown, hiding
        /// Dashboard counts 1 and is refused with an information dialog; with Dashboard and Energy
        /// shown, it counts 2 and is allowed.
        /// </summary>
        private bool CheckAtLeastOneItemIsSelected()
        {
            int items = 0;

            if (this.IsDashboardButtonDisplayed)
            {
                items++;
            }

            if (this.IsEquipmentButtonDisplayed)
            {
                items++;
            }

            if (this.IsSequenceButtonDisplayed)
            {
                items++;
            }

            if (this.IsCameraButtonDisplayed)
            {
                items++;
            }

            if (this.IsFavoriteButtonDisplayed)
            {
                items++;
            }

            if (this.IsSecurityButtonDisplayed)
            {
                items++;
            }

            if (this.IsEnergyButtonDisplayed)
            {
                items++;
            }

            // Before initialization, and while reverting to the stored profile, this always
            // returns true, so a profile with every button hidden still loads without a dialog.
            if (this.m_IsInitialized && !this.m_IsReverting && items < 2)
            {
                this.DialogBoxService.ShowInformation(OthersResources.UnsupportedFrameworkErrorTitle, SettingsResources.AtLeastOneMenuItem, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// After initialization, marks pending changes and asks the main menu to add or remove the
        /// item immediately; loading a profile does not touch the menu.
        /// </summary>
        private void NotifyMenuItemChanges(MainMenuItemType menuItemType, bool isDisplayed)
        {
            if (this.m_IsInitialized)
            {
                this.m_HasPendingChanges = true;
                if (isDisplayed)
                {
                    this.EventAggregator.GetEvent<AddMainMenuItemRequestEvent>().Publish(menuItemType);
                }
                else
                {
                    this.EventAggregator.GetEvent<RemoveMainMenuItemRequestEvent>().Publish(menuItemType);
                }
            }
        }

        /// <summary>
        /// Pushes each stored flag through its property setter. After initialization, a reload
        /// therefore also raises PropertyChanged and the menu and settings events for every value
        /// that differs. Favorites counts as shown for any mode except None. A null profile leaves
        /// everything unchanged, including m_IsInitialized.
        /// </summary>
        private void InitializeProfile()
        {
            if (this.m_CurrentProfile != null)
            {
                this.IsCameraButtonDisplayed = this.m_CurrentProfile.IsCamerasDisplayed;
                this.IsDashboardButtonDisplayed = this.m_CurrentProfile.IsDashboardDisplayed;
                this.IsEquipmentButtonDisplayed = this.m_CurrentProfile.IsDevicesDisplayed;
                this.IsFavoriteButtonDisplayed = this.m_CurrentProfile.DisplayFavoritesButtonsMode != DisplayFavoritesButtonsMode.None;
                this.IsSequenceButtonDisplayed = this.m_CurrentProfile.IsSequencesDisplayed;
                this.IsSettingsButtonDisplayed = this.m_CurrentProfile.IsSettingsDisplayed;
                this.IsSecurityButtonDisplayed = this.m_CurrentProfile.IsSecurityDisplayed;
                this.IsEnergyButtonDisplayed = this.m_CurrentProfile.IsEnergyDisplayed;

                // Set last so the setter calls above run as a load without publishing.
                this.m_IsInitialized = true;
            }
        }

        /// <summary>
        /// Passes this model as the payload so listeners can tell which settings view changed.
        /// </summary>
        private void NotifySettingsChanges()
        {
            if (this.m_IsInitialized)
            {
                this.EventAggregator.GetEvent<ProfileSettingsModifiedEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Reloads from m_CurrentProfile. Because m_IsInitialized is already true, the setters
        /// publish add and remove requests that restore the menu and set m_HasPendingChanges, which
        /// is why that flag is cleared only after the reload.
        /// </summary>
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            this.m_IsReverting = true;
            try
            {
                this.InitializeProfile();
            }
            finally
            {
                // Cleared in finally so an exception during the reload cannot leave the guard
                // bypassed.
                this.m_IsReverting = false;
            }
            this.m_HasPendingChanges = false;
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            this.Save();
        }

        /// <summary>
        /// When anything changed, copies all switches into the service's current profile in one
        /// pass; otherwise it only clears the pending flag.
        /// </summary>
        public void Save()
        {
            if (this.m_HasPendingChanges)
            {
                this.m_ProfileService.CurrentProfile.IsCamerasDisplayed = this.IsCameraButtonDisplayed;
                this.m_ProfileService.CurrentProfile.IsDashboardDisplayed = this.IsDashboardButtonDisplayed;
                this.m_ProfileService.CurrentProfile.IsDevicesDisplayed = this.IsEquipmentButtonDisplayed;

                // One switch stands for a three-value mode: hiding stores None, while showing
                // keeps an existing Both and otherwise stores Favorites. A stored Both that is
                // hidden and shown again before Save stays Both, while a stored None turned on
                // becomes Favorites.
                if(this.IsFavoriteButtonDisplayed)
                {
                    if(this.m_ProfileService.CurrentProfile.DisplayFavoritesButtonsMode != DisplayFavoritesButtonsMode.Both)
                    {
                        this.m_ProfileService.CurrentProfile.DisplayFavoritesButtonsMode = DisplayFavoritesButtonsMode.Favorites;
                    }
                }
                else
                {
                    this.m_ProfileService.CurrentProfile.DisplayFavoritesButtonsMode = DisplayFavoritesButtonsMode.None;
                }

                this.m_ProfileService.CurrentProfile.IsSequencesDisplayed = this.IsSequenceButtonDisplayed;
                this.m_ProfileService.CurrentProfile.IsSettingsDisplayed = this.IsSettingsButtonDisplayed;
                this.m_ProfileService.CurrentProfile.IsSecurityDisplayed = this.IsSecurityButtonDisplayed;
                this.m_ProfileService.CurrentProfile.IsEnergyDisplayed = this.IsEnergyButtonDisplayed;
            }

            this.m_HasPendingChanges = false;
        }

        /// <summary>
        /// Raised when current user profile changed.
        /// </summary>
        /// <param name="profile">Profile used for reset current profile properties</param>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // Clearing m_IsInitialized before the reload makes it a silent load: no menu requests,
            // no settings-modified notice, no pending mark and no guard. m_HasPendingChanges is
            // left as it was. If the new profile is null, the flag stays false and later toggles
            // change only these fields.
            this.m_CurrentProfile = profile;
            this.m_IsInitialized = false;
            this.InitializeProfile();
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // The result is ignored here; ConfirmNavigationRequest below is where it decides
            // navigation.
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation continues only when CheckRightToNavigate returns true, and the callback
            // is invoked before this method returns.
            var result = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);
            continuationCallback.Invoke(result);
        }

        #endregion
    }
}
