/*
 * Coordinates the screen settings page: once any screen settings change is reported, it enables
 * Apply and Cancel, and on Apply it saves the screen sub-view-models and asks the backend to
 * persist the profile. Any ScreenSettingsChangedEvent sets the _hasPendingChanges flag, which
 * drives both commands and IsApplyPanelVisible. Cancel publishes CancelScreenSettingsRequestEvent
 * so that subscribers such as ScreenWakeUpViewModel reload their values from the current profile.
 * The asynchronous save's completion clears the flag and navigates back on success. Navigation is
 * gated by SettingsViewModel.CheckRightToNavigate.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class ScreenSettingsViewModel : BrarorenViewModelBase
    {
        #region Members

        /// <summary>
        /// Set by change events and cleared by Cancel; after a save it stays true only when the
        /// save faulted.
        /// </summary>
        private bool _hasPendingChanges;

        private ScreenBrigthnessViewModel m_ScreenBrigthnessManager;
        private ScreenLightIndicatorViewModel m_ScreenLightIndicatorManager;
        private ScreenCalibrationViewModel m_ScreenCalibrationManager;
        private ScreenEnergySupplyViewModel m_ScreenEnergySupplyManager;
        private ScreenDetectionViewModel m_ScreenDetectionManager;
        private ScreenWakeUpViewModel m_ScreenWakeUpManager;

        private DelegateCommand _cancelCommand;
        private DelegateCommand _applyCommand;

        #endregion

        #region Constructeurs

        public ScreenSettingsViewModel()
        {
            // Abonnements aux event
            EventAggregator.GetEvent<ScreenSettingsChangedEvent>().Subscribe(OnScreenSettingsChangedEvent);
        }

        #endregion

        #region Proprietes

        /// <summary>
        /// Created on first access and then reused, so the RaiseCanExecuteChanged calls below reach
        /// the same instance that callers hold.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        public DelegateCommand ApplyCommand
        {
            get { return _applyCommand ?? (_applyCommand = new DelegateCommand(Validate, CanValidate)); }
        }

        /// <summary>
        /// True exactly when changes are pending, since CanValidate and CanCancel both return
        /// _hasPendingChanges; it has no setter, so every change of the flag must be followed by
        /// RaisePropertyChanged for it.
        /// </summary>
        public bool IsApplyPanelVisible
        {
            get { return CanValidate() || CanCancel(); }
        }

        /// <summary>
        /// The first read resolves the instance from ServiceLocator.Current and caches it, so
        /// Validate calls Save on the same object this property returns.
        /// </summary>
        public ScreenBrigthnessViewModel ScreenBrigthnessManager
        {
            get
            {
                return m_ScreenBrigthnessManager ??
                       (m_ScreenBrigthnessManager = ServiceLocator.Current.GetInstance<ScreenBrigthnessViewModel>());
            }
        }

        public ScreenLightIndicatorViewModel ScreenLightIndicatorManager
        {
            get
            {
                return m_ScreenLightIndicatorManager ??
                       (m_ScreenLightIndicatorManager = ServiceLocator.Current.GetInstance<ScreenLightIndicatorViewModel>());
            }
        }

        public ScreenCalibrationViewModel ScreenCalibrationManager
        {
            get
            {
                return m_ScreenCalibrationManager ??
                       (m_ScreenCalibrationManager = ServiceLocator.Current.GetInstance<ScreenCalibrationViewModel>());
            }
        }

        public ScreenEnergySupplyViewModel ScreenEnergySupplyManager
        {
            get
            {
                return m_ScreenEnergySupplyManager ??
                       (m_ScreenEnergySupplyManager = ServiceLocator.Current.GetInstance<ScreenEnergySupplyViewModel>());
            }
        }

        public ScreenDetectionViewModel ScreenDetectionManager
        {
            get
            {
                return m_ScreenDetectionManager ??
                       (m_ScreenDetectionManager = ServiceLocator.Current.GetInstance<ScreenDetectionViewModel>());
            }
        }

        public ScreenWakeUpViewModel ScreenWakeUpManager
        {
            get
            {
                return m_ScreenWakeUpManager ??
                       (m_ScreenWakeUpManager = ServiceLocator.Current.GetInstance<ScreenWakeUpViewModel>());
            }
        }

        #endregion

        #region Methodes

        private bool CanCancel()
        {
            return _hasPendingChanges;
        }

        /// <summary>
        /// The request event goes out first so that subscribers reload the profile values; only
        /// then are the flag, the commands and the panel visibility reset. ScreenWakeUpViewModel
        /// clears its own initialized flag before reloading, so it does not republish a change
        /// during this call.
        /// </summary>
        private void Cancel()
        {
            // Notifier tout les viewmodel de settings qu'il faut recharger les settings précédents
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Publish(this);

            _hasPendingChanges = false;

            ApplyCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsApplyPanelVisible);
        }

        private bool CanValidate()
        {
            return _hasPendingChanges;
        }

        /// <summary>
        /// Each Save copies a sub-view-model's values into the in-memory current profile (as
        /// ScreenWakeUpViewModel.Save does), so these calls must run before SaveProfileAsync, which
        /// sends that profile and later calls OnSaveProfileCompleted.
        /// </summary>
        private void Validate()
        {
            // Affichage d'un message d'attente à l'utilisateur 
            IsBusy = true;
            // Appends an ellipsis to the localized text using the current culture; for example, a
            // resource value "Saving" becomes "Saving...".
            BusyMessage = String.Format(CultureInfo.CurrentCulture, "{0}...", SettingsResources.SaveProfileInProgress);

            // Valider les modif des écrans
            ScreenBrigthnessManager.Save();
            ScreenLightIndicatorManager.Save();
            ScreenEnergySupplyManager.Save();
            ScreenDetectionManager.Save();
            ScreenWakeUpManager.Save();

            // Demander la sauvegarde du profil au backend
            ServiceLocator.Current.GetInstance<IProfileWrapperService>().SaveProfileAsync(OnSaveProfileCompleted, false);
        }

        /// <summary>
        /// A faulted response keeps _hasPendingChanges true, so CanValidate and CanCancel still
        /// allow a retry or a cancel. A successful response clears the flag and navigates
        /// MainRegion back. IsBusy is reset in both cases.
        /// </summary>
        private void OnSaveProfileCompleted(GenericAsyncServiceResponse response)
        {
            // Pas de modif en cours
            _hasPendingChanges = response.IsFaulted;

            IsBusy = false;

            // En cas de succés retour au panneau de setting
            if (!response.IsFaulted)
                NavigationService.NavigateBackRequest("MainRegion");
        }

        /// <summary>
        /// The viewModel argument is ignored, so a change from any publisher enables Apply and
        /// Cancel alike.
        /// </summary>
        private void OnScreenSettingsChangedEvent(BrarorenViewModelBase viewModel)
        {
            // Tracer la modif en cours
            _hasPendingChanges = true;

            ApplyCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsApplyPanelVisible);
        }

        /// <summary>
        /// The protection check's result is ignored here: when access is not yet granted, the check
        /// has already opened the password dialog, and that dialog's callback moves on or goes
        /// back.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// navigationContext.Uri is the target page. A false result from the gate cancels the
        /// navigation while the password dialog is pending.
        /// </summary>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<Boolean> continuationCallback)
        {
            // Intercept navigation
            var navigate = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString());
            continuationCallback.Invoke(navigate);
        }

        #endregion
    }
}
