/*
 * Supplies the title of the settings page currently shown in the main region. At construction it
 * hooks the main region's navigation service and records the URI of each completed navigation. It
 * re-announces CurrentPageName only when that URI matches one of nine settings view names. The
 * title is computed on every read by mapping the recorded name to a localized resource. Culture
 * changes and navigation to this view model also re-announce it, so the text is fetched again in
 * the current language.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Regions;

using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Infrastructure.Events.Locale;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Settings.ViewModels.Context
{
    public class SettingsNavigationContextViewModel : BrarorenViewModelBase
    {
        #region Fields

        private readonly IRegionNavigationService m_MainRegionNavigationService;
        private Uri m_CurrentUri;

        #endregion

        #region Constructor

        public SettingsNavigationContextViewModel()
        {
            // The hook is made only if a region manager exists and already contains a region named
            // MainRegion at construction. Otherwise no navigation is ever recorded and the title
            // stays at the default settings label.
            if (RegionManager != null && RegionManager.Regions.ContainsRegionWithName("MainRegion"))
            {
                var mainRegion = RegionManager.Regions["MainRegion"];
                if (mainRegion != null)
                {
                    if (m_MainRegionNavigationService != null)
                    {
                        m_MainRegionNavigationService.Navigated -= OnNavigationServiceNavigated;
                    }

                    m_MainRegionNavigationService = mainRegion.NavigationService;
                    if (m_MainRegionNavigationService != null)
                    {
                        m_MainRegionNavigationService.Navigated += OnNavigationServiceNavigated;
                    }
                }
            }

            // Subscribe events triggered by CultureInfoSelector            
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

        }

        #endregion

        #region Properties

        public string CurrentPageName
        {
            get
            {
                return GetSettingsPageName();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compares the URI's original string exactly, using case-sensitive ordinal equality. For
        /// example, "AboutInformationView" matches, but "aboutinformationview" or the name followed
        /// by a query does not.
        /// </summary>
        private bool CheckIfCurrentPageInSettings(Uri uri)
        {
            string sUri = uri.OriginalString;
            if (!string.IsNullOrEmpty(sUri) && (sUri.Equals("SettingsPanelView")
                                                || sUri.Equals("ScreenConfigurationSettingsView")
                                                || sUri.Equals("ScreenSettingsView")
                                                || sUri.Equals("SipSettingsView")
                                                || sUri.Equals("AudioSettingsView")
                                                || sUri.Equals("ProfileSettingsView")
                                                || sUri.Equals("EventsSettingsView")
                                                || sUri.Equals("NetworkSettingsView")
                                                || sUri.Equals("AboutInformationView")))
                return true;
            return false;
        }

        private string GetSettingsPageName()
        {
            // The default label applies when no navigation has been recorded, when the string is
            // empty, or when the name is not one of the listed views.
            string pageTitle = SettingsResources.Settings;
            if (m_CurrentUri != null)
            {
                string sUri = m_CurrentUri.OriginalString;
                if (!string.IsNullOrEmpty(sUri))
                {
                    switch (sUri)
                    {
                        case "SettingsPanelView":
                             pageTitle = SettingsResources.Settings;
                            break;
                        case "ScreenConfigurationSettingsView":
                             pageTitle = SettingsResources.DeviceSettingsLabel;
                            break;
                        case "ScreenSettingsView":
                             pageTitle = SettingsResources.ScreenSettingsLabel;                            
                            break;
                        case "AudioSettingsView":
                             pageTitle = SettingsResources.SoundSettingsLabel;
                            break;
                        case "SipSettingsView":
                             // The SIP page yields an empty title rather than the default settings
                             // label.
                             pageTitle = "";
                            break;
                        case "ProfileSettingsView":
                             pageTitle = SettingsResources.ProfileSettingsGeneralParameters;
                            break;
                        case "EventsSettingsView":
                             pageTitle = SettingsResources.JournalSettingsLabel;
                            break;
                        case "NetworkSettingsView":
                             pageTitle = SettingsResources.NetworkSettingsLabel;
                            break;
                        case "AboutInformationView":
                             pageTitle = SettingsResources.AboutSettingsLabel;
                            break;                        
                        default:
                             pageTitle = SettingsResources.Settings;
                            break;
                    }

                }
            }
            return pageTitle;
        }

        #endregion

        #region Event handlers
        private void OnNavigationServiceNavigated(object sender, RegionNavigationEventArgs e)
        {
            // The URI is stored for every navigation, including pages outside settings, but only
            // settings pages trigger a notification. A later culture change or OnNavigatedTo
            // recomputes the title from such a stored non-settings URI, which falls back to the
            // default label. For example, after navigating to "NetworkSettingsView" the title
            // becomes NetworkSettingsLabel.
            m_CurrentUri = e.Uri;

            if (CheckIfCurrentPageInSettings(e.Uri))
                RaisePropertyChanged(() => CurrentPageName);
        }

        public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // The resource labels are read inside the getter, so re-raising makes bindings fetch
            // the text in the new culture.
            RaisePropertyChanged(() => CurrentPageName);
        }
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Raised before the base call so the title is refreshed whenever this view model
            // becomes the navigation target.
            RaisePropertyChanged(() => CurrentPageName);
            base.OnNavigatedTo(navigationContext);
        }
        #endregion
    }
}
