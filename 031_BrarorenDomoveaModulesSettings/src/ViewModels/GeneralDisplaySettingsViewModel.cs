/*
 * Holds the editable display preferences of the user profile for a settings page: it copies the
 * profile's values into bindable properties, reports edits, and writes them back when settings are
 * applied. The constructor loads the profile through InitializeProfile and subscribes to cancel,
 * apply, profile-change, culture and main-menu events, which Cleanup unsubscribes again. Each
 * tracked setter calls NotifySettingsChanges, which marks pending changes and publishes
 * ProfileSettingsModifiedEvent only once m_IsInitialized is true, so loading values never counts
 * as an edit. Save copies the properties into the profile service's current profile only when
 * m_HasPendingChanges is set, and a cancel reloads them from m_CurrentProfile.
 */
namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;

    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using Braroren.Domovea.Business.Inputs;
    using Braroren.Domovea.Business.Navigation;
    using Braroren.Domovea.Business.Profiles.Enums;
    using Braroren.Domovea.Business.Profiles.Model;
    using Braroren.Domovea.Infrastructure.Events.Locale;
    using Braroren.Domovea.Infrastructure.Events.MainMenu;
    using Braroren.Domovea.Infrastructure.Events.Profile;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Infrastructure.ViewModels.Setters;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Settings.Events;
    using Braroren.Evtarix.Localization;
    using RoundMode = Braroren.Open.Common.Enumerations.RoundMode;

    public class GeneralDisplaySettingsViewModel : ModuleViewModelBase
    {
        /// <summary>
        /// Stays false until InitializeProfile has loaded a non-null profile; NotifySettingsChanges
        /// ignores every setter call while it is false.
        /// </summary>
        private bool m_IsInitialized = false;
        private readonly bool m_IsPcVersion;
        private ProfileExtended m_CurrentProfile;
        /// <summary>
        /// Set by NotifySettingsChanges after initialization and cleared by Save, by a cancel and
        /// by the CurrentProfile setter; Save writes nothing while it is false.
        /// </summary>
        private bool m_HasPendingChanges;
        private bool m_IsFavoriteButtonHidden;
        private bool m_IsFavoriteButtonHiddenEnabled;
        /// <summary>
        /// Remembers the hidden state of the favorites button from before a menu-item removal
        /// forced it hidden, so a later add request can restore it. It starts as false.
        /// </summary>
        private bool m_PreviousIsFavoriteButtonHidden;
        private bool m_AreCamerasDisplayedInDashboard;
        private bool m_IsEnergySynthesisDisplayedInDashboard;
        private bool m_IsFullScreenMode;
        private ScreenTypes m_SelectedScreenType;
        private int m_ScreenSensibility;
        private int m_TimeDisplayForWidgetItems;
        private string m_TimeDisplayForWidgetItemsString;
        private GroupView m_SelectedDefaultGroupView;
        private SequenceView m_SelectedDefaultSequenceView;
        private CameraView m_SelectedDefaultCameraView;
        private OrderMode m_SelectedSortMode;
        private IEnumerable<GroupView> m_GroupViewModes;
        private IEnumerable<SequenceView> m_SequenceViewModes;
        private IEnumerable<CameraView> m_CameraViewModes;
        private IEnumerable<OrderMode> m_SortModes;
        private IEnumerable<ScreenTypes> m_ScreenTypes;
        private readonly IProfileWrapperService m_ProfileService;
        /// <summary>
        /// Identifier of the open numeric pad popup, or Guid.Empty when none is open;
        /// CanSetTimeDisplay compares against it.
        /// </summary>
        private Guid m_PopUpId = Guid.Empty;
        private DelegateCommand m_SetTimeDisplayCommand;

        public GeneralDisplaySettingsViewModel(IProfileWrapperService profileService)
            : base()
        {
            // Assigned only here and always false, so IsPcVersion always returns false.
            this.m_IsPcVersion = false;

            if (profileService == null)
            {
                throw new ArgumentNullException("profileService");
            }

            this.m_ProfileService = profileService;
            this.KeepAlive = true;

            // Each list holds every value of its enum, in the order Enum.GetValues returns them,
            // for the view to offer as choices.
            this.m_GroupViewModes = new List<GroupView>((GroupView[])Enum.GetValues(typeof(GroupView)));
            this.m_SequenceViewModes = new List<SequenceView>((SequenceView[])Enum.GetValues(typeof(SequenceView)));
            this.m_CameraViewModes = new List<CameraView>((CameraView[])Enum.GetValues(typeof(CameraView)));
            // The enum's default value is filtered out, so it never appears among the offered sort
            // modes.
            this.m_SortModes = new List<OrderMode>(((OrderMode[])Enum.GetValues(typeof(OrderMode))).Where(i => i != default(OrderMode)));
            this.m_ScreenTypes = new List<ScreenTypes>((ScreenTypes[])Enum.GetValues(typeof(ScreenTypes)));
            this.m_CurrentProfile = this.m_ProfileService.CurrentProfile;
            // Runs before m_IsInitialized is true, so the setters it calls raise PropertyChanged
            // but do not mark pending changes or publish the modified event.
            this.InitializeProfile();

            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Subscribe(this.OnCancelProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(this.OnApplyProfileSettingsRequestEvent);
            
            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(this.OnCurrentUserProfileChangedEvent);
            this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);
            // The main-menu handlers are delivered on the UI thread because they change bound
            // properties.
            this.EventAggregator.GetEvent<AddMainMenuItemRequestEvent>().Subscribe(this.OnAddMainMenuItemRequestEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            this.EventAggregator.GetEvent<RemoveMainMenuItemRequestEvent>().Subscribe(this.OnRemoveMainMenuItemRequestEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        public bool IsPcVersion
        {
            get
            {
                return this.m_IsPcVersion;
            }
        }

        public ProfileExtended CurrentProfile
        {
            get
            {
                return this.m_CurrentProfile;
            }

            set
            {
                // Changing the profile only clears the pending flag; it does not reload the
                // displayed values, which InitializeProfile or OnCurrentUserProfileChangedEvent
                // do.
                if (this.m_CurrentProfile != value)
                {
                    this.m_CurrentProfile = value;
                    this.RaisePropertyChanged(() => this.CurrentProfile);
                    this.m_HasPendingChanges = false;
                }
            }
        }

        public bool AreCamerasDisplayedInDashboard
        {
            get
            {
                return this.m_AreCamerasDisplayedInDashboard;
            }

            set
            {
                if (this.m_AreCamerasDisplayedInDashboard != value)
                {
                    this.m_AreCamerasDisplayedInDashboard = value;
                    this.RaisePropertyChanged(() => this.AreCamerasDisplayedInDashboard);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsEnergySynthesisDisplayedInDashboard
        {
            get
            {
                return this.m_IsEnergySynthesisDisplayedInDashboard;
            }

            set
            {
                if (this.m_IsEnergySynthesisDisplayedInDashboard != value)
                {
                    this.m_IsEnergySynthesisDisplayedInDashboard = value;
                    this.RaisePropertyChanged(() => this.IsEnergySynthesisDisplayedInDashboard);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsFavoriteButtonHidden
        {
            get
            {
                return this.m_IsFavoriteButtonHidden;
            }

            set
            {
                if (this.m_IsFavoriteButtonHidden != value)
                {
                    this.m_IsFavoriteButtonHidden = value;
                    this.RaisePropertyChanged(() => this.IsFavoriteButtonHidden);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsFavoriteButtonHiddenEnabled
        {
            get
            {
                return this.m_IsFavoriteButtonHiddenEnabled;
            }

            set
            {
                if (this.m_IsFavoriteButtonHiddenEnabled != value)
                {
                    this.m_IsFavoriteButtonHiddenEnabled = value;
                    this.RaisePropertyChanged(() => this.IsFavoriteButtonHiddenEnabled);
                    this.NotifySettingsChanges();
                }
            }
        }

        public GroupView SelectedDefaultGroupView
        {
            get
            {
                return this.m_SelectedDefaultGroupView;
            }

            set
            {
                // Besides its own change, the three boolean views of the selection are re-raised
                // so radio-style bindings stay in step with the enum.
                if (this.m_SelectedDefaultGroupView != value)
                {
                    this.m_SelectedDefaultGroupView = value;
                    this.RaisePropertyChanged(() => this.SelectedDefaultGroupView);
                    this.RaisePropertyChanged(() => this.IsRibonGroupView);
                    this.RaisePropertyChanged(() => this.IsListGroupView);
                    this.RaisePropertyChanged(() => this.IsMosaicGroupView);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsRibonGroupView
        {
            get
            {
                return this.SelectedDefaultGroupView == GroupView.Ribon;
            }

            // Only a true value changes the selection. A false value, as when a radio button is
            // unchecked, leaves SelectedDefaultGroupView as it is, and the three notifications
            // make the view read back the unchanged state.
            set
            {
                if (value == true)
                {
                    this.SelectedDefaultGroupView = GroupView.Ribon;
                }
                this.RaisePropertyChanged(() => this.IsRibonGroupView);
                this.RaisePropertyChanged(() => this.IsListGroupView);
                this.RaisePropertyChanged(() => this.IsMosaicGroupView);
            }
        }

        public bool IsListGroupView
        {
            get
            {
                return this.SelectedDefaultGroupView == GroupView.List;
            }

            set
            {
                if (value == true)
                {
                    this.SelectedDefaultGroupView = GroupView.List;
                }
                this.RaisePropertyChanged(() => this.IsRibonGroupView);
                this.RaisePropertyChanged(() => this.IsListGroupView);
                this.RaisePropertyChanged(() => this.IsMosaicGroupView);
            }
        }

        public bool IsMosaicGroupView
        {
            get
            {
                return this.SelectedDefaultGroupView == GroupView.Tile;
            }

            set
            {
                if (value == true)
                {
                    this.SelectedDefaultGroupView = GroupView.Tile;
                }
                this.RaisePropertyChanged(() => this.IsRibonGroupView);
                this.RaisePropertyChanged(() => this.IsListGroupView);
                this.RaisePropertyChanged(() => this.IsMosaicGroupView);
            }
        }

        public CameraView SelectedDefaultCameraView
        {
            get
            {
                return this.m_SelectedDefaultCameraView;
            }

            set
            {
                if (this.m_SelectedDefaultCameraView != value)
                {
                    this.m_SelectedDefaultCameraView = value;
                    this.RaisePropertyChanged(() => this.SelectedDefaultCameraView);
                    this.RaisePropertyChanged(() => this.IsRibonCameraView);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsRibonCameraView
        {
            get
            {
                return this.SelectedDefaultCameraView == CameraView.Ribon;
            }

            // Unlike the group view flags this is a two-way switch: false always selects
            // CameraView.List rather than leaving the value as it was.
            set
            {
                if (value == true)
                {
                    this.SelectedDefaultCameraView = CameraView.Ribon;
                }
                else
                {
                    this.SelectedDefaultCameraView = CameraView.List;
                }
            }
        }

        public ScreenTypes SelectedScreenType
        {
            get
            {
                return this.m_SelectedScreenType;
            }

            set
            {
                if (this.m_SelectedScreenType != value)
                {
                    this.m_SelectedScreenType = value;
                    this.RaisePropertyChanged(() => this.SelectedScreenType);
                    this.NotifySettingsChanges();
                }
            }
        }

        public SequenceView SelectedDefaultSequenceView
        {
            get
            {
                return this.m_SelectedDefaultSequenceView;
            }

            set
            {
                if (this.m_SelectedDefaultSequenceView != value)
                {
                    this.m_SelectedDefaultSequenceView = value;
                    this.RaisePropertyChanged(() => this.SelectedDefaultSequenceView);
                    this.RaisePropertyChanged(() => this.IsRibonSequenceView);
                    this.NotifySettingsChanges();
                }
            }
        }

        public bool IsRibonSequenceView
        {
            get
            {
                return this.SelectedDefaultSequenceView == SequenceView.Ribon;
            }

            // As with the camera flag, false selects SequenceView.List, so the bound control
            // toggles between exactly two modes.
            set
            {
                if (value == true)
                {
                    this.SelectedDefaultSequenceView = SequenceView.Ribon;
                }
                else
                {
                    this.SelectedDefaultSequenceView = SequenceView.List;
                }
            }
        }

        public OrderMode SelectedSortMode
        {
            get
            {
                return this.m_SelectedSortMode;
            }

            set
            {
                if (this.m_SelectedSortMode != value)
                {
                    // OrderMode is tested as a flag set: any value that contains the
                    // OrderByReadableState bit is stored as that single flag. For example,
                    // OrderByReadableState combined with another flag is stored as
                    // OrderByReadableState alone, while a value without that bit is stored
                    // unchanged.
                    this.m_SelectedSortMode = ((value & OrderMode.OrderByReadableState) == OrderMode.OrderByReadableState) ? OrderMode.OrderByReadableState : value;
                    this.RaisePropertyChanged(() => this.SelectedSortMode);
                    this.NotifySettingsChanges();
                }
            }
        }

        public IEnumerable<SequenceView> SequenceViewModes
        {
            get
            {
                return this.m_SequenceViewModes;
            }
        }

        public IEnumerable<CameraView> CameraViewModes
        {
            get
            {
                return this.m_CameraViewModes;
            }
        }

        public IEnumerable<GroupView> GroupViewModes
        {
            get
            {
                return this.m_GroupViewModes;
            }
        }

        public IEnumerable<OrderMode> SortModes
        {
            get
            {
                return this.m_SortModes;
            }
        }

        public IEnumerable<ScreenTypes> ScreenTypes
        {
            get
            {
                return this.m_ScreenTypes;
            }
        }

        public bool IsFullScreenMode
        {
            get
            {
                return this.m_IsFullScreenMode;
            }

            set
            {
                if (m_IsFullScreenMode != value)
                {
                    this.m_IsFullScreenMode = value;
                    this.RaisePropertyChanged(() => this.IsFullScreenMode);
                    this.NotifySettingsChanges();
                }
            }
        }

        public int ScreenSensibility
        {
            get
            {
                return this.m_ScreenSensibility;
            }

            set
            {
                if (this.m_ScreenSensibility != value)
                {
                    this.m_ScreenSensibility = value;
                    this.RaisePropertyChanged(() => this.ScreenSensibility);
                    this.NotifySettingsChanges();
                }
            }
        }

        public int TimeDisplayForWidgetItems
        {
            get
            {
                return this.m_TimeDisplayForWidgetItems;
            }

            set
            {
                // The display string is rebuilt only when the number changes, so it stays as it
                // was if a loaded value equals the one already held.
                if (m_TimeDisplayForWidgetItems != value)
                {
                    this.m_TimeDisplayForWidgetItems = value;
                    // Builds the shown text from the number and the localized seconds word, for
                    // example 10 becomes "10 " followed by OthersResources.Seconds.
                    this.TimeDisplayForWidgetItemsString = string.Format("{0} {1}", value.ToString(), OthersResources.Seconds);
                    this.RaisePropertyChanged(() => this.TimeDisplayForWidgetItems);
                    this.NotifySettingsChanges();
                }
            }
        }

        public string TimeDisplayForWidgetItemsString
        {
            get
            {
                return this.m_TimeDisplayForWidgetItemsString;
            }

            set
            {
                if (this.m_TimeDisplayForWidgetItemsString != value)
                {
                    this.m_TimeDisplayForWidgetItemsString = value;
                    this.RaisePropertyChanged(() => this.TimeDisplayForWidgetItemsString);
                }
            }
        }

        public DelegateCommand SetTimeDisplayCommand
        {
            get
            {
                // Created lazily on first access and reused afterwards, with CanSetTimeDisplay as
                // its can-execute test.
                return this.m_SetTimeDisplayCommand ?? (this.m_SetTimeDisplayCommand = new DelegateCommand(this.SetTimeDisplay, this.CanSetTimeDisplay));
            }
        }

        private bool CanSetTimeDisplay()
        {
            // Executable only while no numeric pad popup opened by SetTimeDisplay is still open.
            return this.m_PopUpId == Guid.Empty;
        }

        /// <summary>
        /// Opens a numeric pad popup and handles its result in the close callback passed to
        /// ShowDialog.
        /// </summary>
        private void SetTimeDisplay()
        {
            // The pad starts at the current TimeDisplayForWidgetItems and is given 0 and 60,
            // integer rounding and the localized seconds word as its unit.
            NumericPadViewModel vm = new NumericPadViewModel(NumericPadMode.None, TimeDisplayForWidgetItems, 0, 60, RoundMode.Integer, OthersResources.Seconds.ToString());
            if (vm != null)
            {
                // The Guid returned by ShowDialog is kept so CanSetTimeDisplay reports false until
                // the callback below resets it.
                this.m_PopUpId = this.DialogBoxService.ShowDialog("NumericPadView", DialogType.PopUp, DevicesResources.ActionSendValue, vm, () =>
                {
                    // Update profile
                    this.m_PopUpId = Guid.Empty;
                    // A cancelled pad leaves the value untouched; the popup id is cleared either
                    // way so the command can run again.
                    if (!vm.IsCanceled)
                    {
                        try
                        {
                            int enteredValue = int.Parse(vm.ValueString);
                            // Entries below 5 are raised to 5, so entering 3 stores 5 while
                            // entering 12 stores 12. Assigning the property marks pending changes
                            // through its setter.
                            if (enteredValue < 5)
                            {
                                this.TimeDisplayForWidgetItems = 5;
                            }
                            else
                            {
                                this.TimeDisplayForWidgetItems = int.Parse(vm.ValueString);
                            }
                        }
                        catch (Exception){}
                    }
                });
            }
        }

        /// <summary>
        /// Re-raises the sort properties so the view reads them again and redraws their text in the
        /// new culture.
        /// </summary>
        private void OnCultureInfoChangedEvent(CultureInfo culture)
        {
            this.RaisePropertyChanged(() => this.SelectedSortMode);
            this.RaisePropertyChanged(() => this.SortModes);
        }

        /// <summary>
        /// Called by every tracked setter; before initialization it does nothing, so values loaded
        /// by InitializeProfile are not reported as user edits.
        /// </summary>
        private void NotifySettingsChanges()
        {
            if (this.m_IsInitialized)
            {
                this.m_HasPendingChanges = true;
                this.EventAggregator.GetEvent<ProfileSettingsModifiedEvent>().Publish(this);
            }
        }

        /// <summary>
        /// Copies the profile's stored preferences into the properties through their setters. With
        /// a null profile nothing is loaded and m_IsInitialized keeps its value.
        /// </summary>
        private void InitializeProfile()
        {
            if (this.m_CurrentProfile != null)
            {
                // The button counts as hidden for any mode other than Enable, so both Disable and
                // Forced show it as hidden.
                this.IsFavoriteButtonHidden = !(this.m_CurrentProfile.DisplayFavoritesButtonsMode == DisplayFavoritesButtonsMode.Enable);
                this.SelectedDefaultCameraView = this.m_CurrentProfile.CameraView;
                this.SelectedDefaultGroupView = this.m_CurrentProfile.GroupView;
                this.SelectedDefaultSequenceView = this.m_CurrentProfile.SequenceView;
                this.SelectedSortMode = this.m_CurrentProfile.OrderMode;
                this.AreCamerasDisplayedInDashboard = this.m_CurrentProfile.DashboardCamera.IsDisplayed;
                this.IsEnergySynthesisDisplayedInDashboard = this.m_CurrentProfile.DisplayEnergySynthesisOnDashboard;
                this.TimeDisplayForWidgetItems = this.m_CurrentProfile.TimeDisplayForWidgetItem;
                // Set last, so the assignments above are not treated as edits on the first load;
                // on later calls from the cancel handler the flag is already true.
                this.m_IsInitialized = true;
            }
        }

        /// <summary>
        /// Clean up the view model content 
        /// </summary>
        public override void Cleanup()
        {
            // Drops the option lists and detaches every handler subscribed in the constructor.
            base.Cleanup();
            this.m_SequenceViewModes = null;
            this.m_CameraViewModes = null;
            this.m_GroupViewModes = null;
            this.m_SortModes = null;
            this.m_ScreenTypes =  null;

            this.EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Unsubscribe(this.OnCancelProfileSettingsRequestEvent);
            this.EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Unsubscribe(this.OnApplyProfileSettingsRequestEvent);

            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(this.OnCurrentUserProfileChangedEvent);
            this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.OnCultureInfoChangedEvent);
            this.EventAggregator.GetEvent<AddMainMenuItemRequestEvent>().Unsubscribe(this.OnAddMainMenuItemRequestEvent);
            this.EventAggregator.GetEvent<RemoveMainMenuItemRequestEvent>().Unsubscribe(this.OnRemoveMainMenuItemRequestEvent);
        }

        /// <summary>
        /// When the favorites button is taken off the main menu, the hide option is disabled and
        /// forced on, after saving its current state for OnAddMainMenuItemRequestEvent.
        /// </summary>
        private void OnRemoveMainMenuItemRequestEvent(MainMenuItemType mainMenuItemType)
        {
            if (mainMenuItemType == MainMenuItemType.FavoriteButton)
            {
                // The enabled check keeps a repeated removal from overwriting the saved state with
                // the forced true value.
                if (this.IsFavoriteButtonHiddenEnabled == true)
                {
                    // Both assignments go through setters, so after initialization this counts as
                    // a pending settings change.
                    this.IsFavoriteButtonHiddenEnabled = false;
                    this.m_PreviousIsFavoriteButtonHidden = this.IsFavoriteButtonHidden;
                    this.IsFavoriteButtonHidden = true;
                }
            }
        }

        private void OnAddMainMenuItemRequestEvent(MainMenuItemType mainMenuItemType)
        {
            if (mainMenuItemType == MainMenuItemType.FavoriteButton)
            {
                // Acts only when the option is currently disabled, which is also its initial
                // state, so the first add request enables it and restores the saved state,
                // initially false.
                if (this.IsFavoriteButtonHiddenEnabled == false)
                {
                    this.IsFavoriteButtonHiddenEnabled = true;
                    this.IsFavoriteButtonHidden = this.m_PreviousIsFavoriteButtonHidden;
                }
            }
        }

        /// <summary>
        /// Reloads the values from m_CurrentProfile, discarding unsaved edits.
        /// </summary>
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            // Restore profile settings
            this.InitializeProfile();
            // Because m_IsInitialized is already true, each setter changed during the reload sets
            // the pending flag and publishes the modified event; clearing the flag here keeps Save
            // from writing the restored values back as edits.
            this.m_HasPendingChanges = false;
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            this.Save();
        }

        /// <summary>
        /// Writes the edited values to m_ProfileService.CurrentProfile, which is read at save time
        /// and is not necessarily the same object as m_CurrentProfile; with no pending changes it
        /// does nothing.
        /// </summary>
        public void Save()
        {
            if (this.m_HasPendingChanges == true)
            {
                // A Forced favorites mode is never overwritten; otherwise the hidden flag is
                // stored as Disable or Enable.
                if (m_ProfileService.CurrentProfile.DisplayFavoritesButtonsMode != DisplayFavoritesButtonsMode.Forced)
                {
                    this.m_ProfileService.CurrentProfile.DisplayFavoritesButtonsMode = this.IsFavoriteButtonHidden ? DisplayFavoritesButtonsMode.Disable : DisplayFavoritesButtonsMode.Enable;
                }

                this.m_ProfileService.CurrentProfile.CameraView = this.SelectedDefaultCameraView;
                this.m_ProfileService.CurrentProfile.GroupView = this.SelectedDefaultGroupView;
                this.m_ProfileService.CurrentProfile.SequenceView = this.SelectedDefaultSequenceView;
                this.m_ProfileService.CurrentProfile.OrderMode = this.SelectedSortMode;
                this.m_ProfileService.CurrentProfile.DashboardCamera.IsDisplayed = this.AreCamerasDisplayedInDashboard;
                // When cameras are shown on the dashboard but none has been picked, the URN of
                // each camera in the house configuration is added to the list; an existing
                // non-empty list is kept as it is.
                if (this.AreCamerasDisplayedInDashboard == true && m_ProfileService.CurrentProfile.DashboardCamera.CameraUrnList.Count == 0)
                {
                    // Add all cameras by default if none is defined.
                    this.m_ProfileService.CurrentProfile.DashboardCamera.CameraUrnList.AddRange(ServiceLocator.Current.GetInstance<IDeviceWrapperService>().HouseConfiguration.Cameras.ConvertAll(camera => camera.Urn));
                }

                this.m_ProfileService.CurrentProfile.DisplayEnergySynthesisOnDashboard = this.IsEnergySynthesisDisplayedInDashboard;
                this.m_ProfileService.CurrentProfile.TimeDisplayForWidgetItem = this.TimeDisplayForWidgetItems;
                this.m_HasPendingChanges = false;
            }
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            this.m_CurrentProfile = profile;
            // Clearing the flag before reloading keeps the new profile's values from being
            // reported as edits; the reload sets it again unless the profile is null.
            this.m_IsInitialized = false;
            this.InitializeProfile();
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // Checks the navigation right for the target URI with true as second argument; the
            // returned value is not used here.
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // The same check with false decides whether navigation continues, and its result is
            // passed straight to the callback.
            bool isAuthorized = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);
            continuationCallback(isAuthorized);
        }
    }
}
