/*
 * Drives the profile settings screen. On construction it loads all profiles from the profile
 * service and shows them sorted by name, with the current profile selected; picking another
 * profile fetches its full data and makes it current. Sub-settings view models report edits
 * through ProfileSettingsModifiedEvent, which sets HasPendingChanges and so enables Apply and
 * Cancel. Apply runs Save on the four lazily resolved sub-managers and then saves the profile
 * asynchronously, while Cancel publishes a cancel request to subscribers. IsBusy and
 * HasPendingChanges together gate both commands, and leaving the view with unsaved edits cancels
 * them.
 */
#region using
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Events;
using Braroren.Domovea.Themes;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
#endregion

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class ProfileSettingsViewModel : ModuleViewModelBase
    {
        #region private fields
        /// <summary>
        /// Filled only by OnGetProfileCompleted on the UI thread and exposed as is through
        /// Profiles.
        /// </summary>
        private readonly ExtendedObservableCollection<UserProfile> m_Profiles = new ExtendedObservableCollection<UserProfile>();
        private readonly IProfileWrapperService m_ProfileService;

        private UserProfile m_SelectedUserProfile;
        private bool m_HasPendingChanges;
        /// <summary>
        /// Set by Validate and read by OnSaveProfileCompleted to decide whether to leave the view
        /// after a successful save; OnNavigatedFrom resets it.
        /// </summary>
        private bool m_IsNavigateBackRequired;

        private GeneralDisplaySettingsViewModel m_GeneralDisplaySettingsManager;
        private MainSettingsViewModel m_MainSettingsManager;
        private MenuDisplaySettingsModel m_MenuDisplaySettingsManager;
        private ProtectionSettingsViewModel m_ProtectionSettingsManager;

        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_ApplyCommand;
        #endregion

        #region ctor
        public ProfileSettingsViewModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
                throw new ArgumentNullException("profileService");    

            m_ProfileService = profileService;

            Initialize();

            // Every edit reported by the sub-settings view models marks this screen dirty through
            // OnProfileSettingsModifiedEvent.
            EventAggregator.GetEvent<ProfileSettingsModifiedEvent>().Subscribe(OnProfileSettingsModifiedEvent);
        }
        #endregion

        #region public properties
        public bool IsApplyPanelVisible
        {
            // CanValidate and CanCancel test the same condition, so the panel shows exactly when
            // edits are pending and nothing is running.
            get { return CanValidate() || CanCancel(); }
        }

        public bool HasPendingChanges
        {
            get { return m_HasPendingChanges; }
            set
            {
                if (m_HasPendingChanges == value)
                    return;

                m_HasPendingChanges = value;
                RaisePropertyChanged(() => HasPendingChanges);
                // Both commands depend on this flag, so their CanExecute has to be queried again
                // whenever it flips.
                ApplyCommand.RaiseCanExecuteChanged();
                CancelCommand.RaiseCanExecuteChanged();
            }
        }

        public ExtendedObservableCollection<UserProfile> Profiles
        {
            get { return m_Profiles; }
        }

        public UserProfile SelectedUserProfile
        {
            get { return m_SelectedUserProfile; }
            set
            {
                if (m_SelectedUserProfile == value)
                    return;

                m_SelectedUserProfile = value;
                RaisePropertyChanged(() => SelectedUserProfile);
                // A null selection is stored without a request; any other new profile starts a
                // load whose result becomes the current profile in OnGetProfileByIdCompleted.
                if (value != null)
                    m_ProfileService.GetProfileByIdAsync(value.Id, OnGetProfileByIdCompleted);
            }
        }

        public GeneralDisplaySettingsViewModel GeneralDisplaySettingsManager
        {
            // Resolved from the service locator on first access and cached; Validate touches all
            // four managers, so each is resolved by then even if no view has bound it.
            get { return m_GeneralDisplaySettingsManager ?? (m_GeneralDisplaySettingsManager = ServiceLocator.Current.GetInstance<GeneralDisplaySettingsViewModel>()); }
        }

        public MainSettingsViewModel MainSettingsManager
        {
            get { return m_MainSettingsManager ?? (m_MainSettingsManager = ServiceLocator.Current.GetInstance<MainSettingsViewModel>()); }
        }

        public MenuDisplaySettingsModel MenuDisplaySettingsManager
        {
            get { return m_MenuDisplaySettingsManager ?? (m_MenuDisplaySettingsManager = ServiceLocator.Current.GetInstance<MenuDisplaySettingsModel>()); }
        }

        public ProtectionSettingsViewModel ProtectionSettingsManager
        {
            get { return m_ProtectionSettingsManager ?? (m_ProtectionSettingsManager = ServiceLocator.Current.GetInstance<ProtectionSettingsViewModel>()); }
        }

        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Validate, CanValidate)); }
        }
        #endregion

        #region private methods
        private bool CanCancel()
        {
            return !IsBusy
                && HasPendingChanges;
        }

        private void Cancel()
        {
            // Subscribers are asked to drop their edits; clearing HasPendingChanges afterwards
            // disables both commands.
            EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Publish(this);
            HasPendingChanges = false;

            RaisePropertyChanged(() => IsApplyPanelVisible);
        }

        private bool CanValidate()
        {
            return !IsBusy
                && HasPendingChanges;
        }

        private void Validate()
        {
            IsBusy = true;
            BusyMessage = String.Format(CultureInfo.CurrentCulture, "{0}...", SettingsResources.SaveProfileInProgress);

            // Any theme name other than "Dark" counts as Light. Navigating back is requested only
            // when the applied theme equals the current profile's theme, read before the saves
            // run: "Dark" with a Dark profile gives true, "Dark" with a Light profile gives false.
            var currentTheme = ThemeManager.CurrentTheme == "Dark" ? GraphicalTheme.Dark : GraphicalTheme.Light;
            m_IsNavigateBackRequired = currentTheme == m_ProfileService.CurrentProfile.Theme;

            // All four sub-managers save synchronously, in this order, before the asynchronous
            // profile save starts.
            MainSettingsManager.Save();
            ProtectionSettingsManager.Save();
            MenuDisplaySettingsManager.Save();
            GeneralDisplaySettingsManager.Save();

            m_ProfileService.SaveProfileAsync(OnSaveProfileCompleted);
        }

        private void Initialize()
        {
            IsBusy = true;
            BusyMessage = String.Format(CultureInfo.CurrentCulture, "{0}...", SettingsResources.LoadingInProgress);

            // IsBusy stays true until OnGetProfileCompleted runs, which keeps both commands
            // disabled meanwhile.
            m_ProfileService.GetProfilesAsync(OnGetProfileCompleted);
        }

        private void OnSaveProfileCompleted(GenericAsyncServiceResponse response)
        {
            // A faulted save keeps the changes pending so Apply and Cancel stay available for
            // another try; a successful one clears them.
            HasPendingChanges = response.IsFaulted;

            IsBusy = false;

            // Only a successful save can leave the view, and only when Validate found the themes
            // matching.
            if (!response.IsFaulted
                && m_IsNavigateBackRequired)
                NavigationService.NavigateBackRequest("MainRegion");
        }

        private void OnGetProfileCompleted(GenericAsyncServiceResult<IEnumerable<UserProfile>> response)
        {
            // Busy is cleared even on a fault, in which case Profiles stays empty and nothing is
            // selected.
            IsBusy = false;
            if (!response.IsFaulted)
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        m_Profiles.AddRange(response.Result.OrderBy(p => p.Name));
                        // Writing the field instead of the property keeps this from firing
                        // GetProfileByIdAsync for the profile that is already current;
                        // FirstOrDefault leaves null if the current profile is not in the list.
                        m_SelectedUserProfile = m_Profiles.FirstOrDefault(p => p.Id == m_ProfileService.CurrentProfile.Id);
                        RaisePropertyChanged(() => SelectedUserProfile);
                    });
            }
        }

        private void OnGetProfileByIdCompleted(GenericAsyncServiceResult<Business.Profiles.Model.ProfileExtended> response)
        {
            // A faulted load leaves the current profile unchanged.
            if (response.IsFaulted)
                return;

            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    m_ProfileService.SetCurrentProfile(response.Result);
                });
        }

        private void OnProfileSettingsModifiedEvent(object obj)
        {
            HasPendingChanges = true;
            // IsApplyPanelVisible has no backing field, so its change has to be announced by hand
            // wherever the flags behind it change.
            RaisePropertyChanged(() => IsApplyPanelVisible);
        }
        #endregion

        #region overidden methods
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            // IsBusy is part of both CanExecute conditions.
            ApplyCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            if (navigationContext != null)
                EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);

            // Unsaved edits are discarded when the view is left, not kept for the next visit.
            if (m_HasPendingChanges)
                Cancel();

            // Cleared so that a save still in flight does not navigate back after the view has
            // been left.
            m_IsNavigateBackRequired = false;

            base.OnNavigatedFrom(navigationContext);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);

            base.OnNavigatedTo(navigationContext);
            // Called with true after arriving, whereas ConfirmNavigationRequest calls it with
            // false and uses its result.
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // The result decides whether region navigation goes on: passing false to the callback
            // cancels it.
            var navigateDecision = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            continuationCallback.Invoke(navigateDecision);
        }
        #endregion
    }
}
