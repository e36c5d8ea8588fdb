/*
 * Drives the settings menu and the password gate shared by the settings pages.
 * ShowSpecificSettingCommand maps a setting name to a page and navigates MainRegion there, or
 * launches the web configurator, while CanShowSpecificSettings enables entries by connection state
 * and available services. The static CheckRightToNavigate is called from the
 * ConfirmNavigationRequest and OnNavigatedTo overrides of this and other settings view models. It
 * keeps one static temporary right for the whole settings area, asks for the profile's protection
 * code the first time a protected page is reached, and drops the right once navigation leaves that
 * set of pages.
 */
using System;
using Braroren.Domovea.Business;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class SettingsViewModel : BrarorenViewModelBase
    {
        #region Members

        /// <summary>
        /// Static, so one grant covers every settings view model and page until navigation leaves
        /// the protected set or the dialog is canceled.
        /// </summary>
        private static Boolean m_HasTemporaryRight = false;

        private DelegateCommand<String> m_ShowSpecificSettingsCommand;

        private readonly IServerWrapperService m_ServerWrapperService;
        /// <summary>
        /// Not null-checked in the constructor; CanShowSpecificSettings tests it for null before
        /// use.
        /// </summary>
        private readonly ISipUserService m_SipUserService;

        #endregion

        #region Constructeur

        public SettingsViewModel(IServerWrapperService serverWrapperService, ISipUserService sipUserService)
        {
            m_ServerWrapperService = serverWrapperService;
            m_SipUserService = sipUserService;

            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
        }

        #endregion

        #region Public properties

        public Boolean IsPcVersion
        {
            get { return false; }
        }

        /// <summary>
        /// Created once and cached; the string parameter is the setting name passed to both
        /// CanShowSpecificSettings and ShowSpecificSettings.
        /// </summary>
        public DelegateCommand<String> ShowSpecificSettingCommand
        {
            get { return m_ShowSpecificSettingsCommand ?? (m_ShowSpecificSettingsCommand = new DelegateCommand<String>(ShowSpecificSettings, CanShowSpecificSettings)); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true when navigation to pageUrl may proceed now. Example with protection on and
        /// no right held: a request for "NetworkSettingsView" returns false and opens the password
        /// dialog; confirming the dialog sets the right and resends the request, and that second
        /// pass returns true at the right check.
        /// </summary>
        public static Boolean CheckRightToNavigate(String pageUrl, Boolean navigateBackOnError = false)
        {
            // If protection is not enabled, just perform navigation
            var profileExtended = ServiceLocator.Current.GetInstance<IProfileWrapperService>().CurrentProfile;
            // Nothing is locked when there is no current profile, or unless
            // IsProtectionSettingsEnabled is exactly true.
            if ((profileExtended == null) || (profileExtended.IsProtectionSettingsEnabled != true))
                return true;

            // Do we really need to lock down navigation?
            if ((pageUrl != "AboutInformationView") &&
                (pageUrl != "SipSettingsView") &&
                (pageUrl != "AudioSettingsView") &&
                (pageUrl != "EventsSettingsView") &&
                (pageUrl != "NetworkSettingsView") &&
                (pageUrl != "ProfileSettingsView") &&
                (pageUrl != "ScreenConfigurationSettingsView") &&
                (pageUrl != "ScreenSettingsView") &&
                (pageUrl != "SettingsNavigationContextView") &&
                (pageUrl != "SettingsPanelView"))
            {
                // Navigation complètement sortie de ce domaine => perte du droit d'acces temporaire
                m_HasTemporaryRight = false;
                // Any page outside the listed settings pages is allowed at once and clears the
                // right, so coming back into the settings area asks for the code again. Matching
                // is an exact, case-sensitive comparison on the Uri string.
                return true;
            }

            // Check if navigation is already authorized
            if (m_HasTemporaryRight != false)
                return true;

            // Show password dialog box
            var passwordChooserViewModel = new PasswordChooserViewModel(profileExtended.ProtectionCode);
            // The dialog receives the profile's ProtectionCode. Its callback runs after this
            // method has returned false, so the original navigation is cancelled first and then
            // redone or reversed from the callback.
            ServiceLocator.Current.GetInstance<IDialogBoxService>().ShowDialog("PasswordChooserView", Business.DialogService.DialogType.ConfirmCancel, OthersResources.ServerLockedTitle,
                                                                               passwordChooserViewModel,
                                                                               delegate
                                                                               {
                                                                                   // When the dialog was not canceled, the right is
                                                                                   // granted and the same relative page is requested
                                                                                   // again on MainRegion, which now passes the right
                                                                                   // check; otherwise the right is cleared and
                                                                                   // MainRegion navigates back.
                                                                                   if (passwordChooserViewModel.IsCanceled == false)
                                                                                   {
                                                                                       m_HasTemporaryRight = true;
                                                                                       ServiceLocator.Current.GetInstance<INavigationService>().SendNavigationRequest("MainRegion", new Uri(pageUrl, UriKind.Relative), false);
                                                                                   }
                                                                                   else
                                                                                   {
                                                                                       m_HasTemporaryRight = false;
                                                                                       ServiceLocator.Current.GetInstance<INavigationService>().NavigateBackRequest("MainRegion");
                                                                                   }
                                                                               });
            // ConfirmNavigationRequest callers pass this false on, which cancels the pending
            // navigation while the dialog is open.
            return false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Names not listed, such as "About" or "Screen", stay enabled. "Events" and "Profile" need
        /// a connection; "ConfUf" also needs the server wrapper to allow the web configurator; and
        /// "Sip" also needs a SIP service with a SIP doorphone.
        /// </summary>
        private Boolean CanShowSpecificSettings(String settingType)
        {
            Boolean returnStatus = true;

            switch (settingType)
            {
                case "Events":
                    returnStatus = ApplicationContext.IsConnected;
                    break;
                case "Profile":
                    returnStatus = ApplicationContext.IsConnected;
                    break;
                case "ConfUf":
                    returnStatus = ApplicationContext.IsConnected && m_ServerWrapperService.CanDisplayWebConfigurator();
                    break;
                case "Sip":
                    returnStatus = ApplicationContext.IsConnected && m_SipUserService != null && m_SipUserService.HasSIPDoorphone;
                    break;
            }
            return returnStatus;
        }

        /// <summary>
        /// Unknown names, including null, fall back to ProfileSettingsView. Every page this switch
        /// yields is in CheckRightToNavigate's protected list, so a page added here is unprotected
        /// unless it is added there as well.
        /// </summary>
        private void ShowSpecificSettings(String settingType)
        {
            String pageUrl = "ProfileSettingsView";

            switch (settingType)
            {
                case "About":
                    pageUrl = "AboutInformationView";
                    break;
                case "Audio":
                    pageUrl = "AudioSettingsView";
                    break;
                case "Sip":
                    pageUrl = "SipSettingsView";
                    break;
                case "Events":
                    pageUrl = "EventsSettingsView";
                    break;
                case "Network":
                    pageUrl = "NetworkSettingsView";
                    break;
                case "Profile":
                    pageUrl = "ProfileSettingsView";
                    break;
                case "Screen":
                    pageUrl = "ScreenSettingsView";
                    break;
                case "ScreenConfiguration":
                    pageUrl = "ScreenConfigurationSettingsView";
                    break;
                case "ConfUf":
                    // The empty page makes the check below skip navigation; ConfUf opens the web
                    // configurator instead of a view.
                    pageUrl = String.Empty;
                    m_ServerWrapperService.LaunchWebConfigurator();
                    break;

            }
            if (!string.IsNullOrEmpty(pageUrl))
                NavigationService.SendNavigationRequest("MainRegion", new Uri(pageUrl, UriKind.Relative), false);
        }

        #endregion

        #region Inherited methods

        /// <summary>
        /// Publishes the displayed-panel Uri, then rechecks the gate, which opens the password
        /// dialog if this view's Uri is protected and no right is held. The result is ignored
        /// because the dialog callback handles moving on or back.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// navigationContext.Uri is the target page, and false cancels the navigation while the
        /// password dialog is pending.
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
