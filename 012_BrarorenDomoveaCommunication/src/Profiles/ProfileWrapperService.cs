/*
 * Keeps the client's copy of the active user profile on a home-automation server. It reads a
 * profile and its extension records through the session's profile servant and merges them into one
 * DomotouchProfileExtended. It then applies that profile to the clock, culture, device hardware
 * and theme, and writes it back on save. The current profile, the favorites cache and the
 * background image cache are shared state: switching profiles clears both caches so they reload on
 * the next read, and a lost or closed connection drops the profile and favorites. After a
 * connection is made, server change notifications go through ManageProfileItemOperation to reload
 * favorites, refresh the current profile or fall back to the default one. The profile read and
 * save async methods run only while the session is connected; the favorites ones do not check.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Sorting;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Business.Profiles.Utils;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Switch;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Navigation;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Themes;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Communication.Profiles
{
    /// <summary>
    /// Uses members it inherits rather than declares, such as EventAggregator, NavigationService,
    /// RaisePropertyChanged and the ExecuteGenericAsync helpers, and overrides the connection
    /// callbacks below.
    /// </summary>
    public class ProfileWrapperService : CommunicationServiceBase, IProfileWrapperService
    {
        #region Members

        /// <summary>
        /// Active profile. It is null until SetCurrentProfile runs, and again after the server
        /// closes or communication is lost or disconnected. SaveProfile, GetFavorites and the
        /// profile item handlers use it without a null check, so a profile must be set before they
        /// run.
        /// </summary>
        private ProfileExtended m_CurrentProfile;

        /// <summary>
        /// Favorites of the current profile, filled on demand. Null means not loaded yet, and
        /// GetFavorites fetches them again on next use.
        /// </summary>
        private Favorite m_Favorites;

        /// <summary>
        /// Background of the current profile, filled on demand, where null means not requested yet.
        /// An empty BitmapImage, not null, marks "no background" or a failed load, so the getter
        /// does not request it again.
        /// </summary>
        private System.Windows.Media.ImageSource m_ProfileBackgroundImage;

        /// <summary>
        /// Supplies HouseConfiguration.Profiles, the list returned by GetProfilesAsync and searched
        /// for the default profile when the current one is deleted.
        /// </summary>
        private readonly IDeviceWrapperService m_EquipmentService;

        private readonly ISessionWrapperService m_SessionWrapperService;

        private readonly IServerWrapperService m_ServerWrapperService;

        /// <summary>
        /// Receives the LastProfileId and Language values written in SetCurrentProfile.
        /// </summary>
        private readonly ISettingsService m_SettingService;

        private readonly IApplicationContextService m_ApplicationContext;

        private readonly ILocalizationService m_LocalizationService;

        private readonly ICachedResourceService m_CachedResourceService;

        private readonly IClockService m_ClockService;

        private readonly ISizeService m_SizeService;

        /// <summary>
        /// Receives the brightness, LED, detection and timer values of a Domotouch profile in
        /// SetCurrentProfile.
        /// </summary>
        private readonly IPlateformService m_PlateformService;

        private readonly IApplicationDisplayOptionsService m_ApplicationDisplayOptionsService;

        #endregion Members

        #region Constructors

        /// <summary>
        /// No server call or event subscription happens here; the service only stores its
        /// dependencies.
        /// </summary>
        public ProfileWrapperService(
            IDeviceWrapperService equipmentService,
            IApplicationContextService applicationContextService,
            ISessionWrapperService sessionWrapperService,
            IServerWrapperService serverWrapperService,
            ISettingsService settingService,
            ILocalizationService localizationService,
            ICachedResourceService cachedResourceService,
            IPlateformService plateformService,
            IClockService clockService,
            ISizeService sizeService,
            IApplicationDisplayOptionsService applicationDisplayOptionsService)
        {
            // Every dependency is checked before any field is assigned, so a null argument stops
            // construction with nothing half set.
            AssertArgumentNotNull(equipmentService, "equipmentService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(applicationContextService, "applicationContextService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(serverWrapperService, "serverWrapperService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(settingService, "settingService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(localizationService, "localizationService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(cachedResourceService, "cachedResourceService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(plateformService, "plateformService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(clockService, "clockService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(sizeService, "sizeService", "ProfileWrapperService.ctor");
            AssertArgumentNotNull(applicationDisplayOptionsService, "applicationDisplayOptionsService", "ProfileWrapperService.ctor");

            // Initializes services
            m_EquipmentService = equipmentService;
            m_SessionWrapperService = sessionWrapperService;
            m_ServerWrapperService = serverWrapperService;
            m_SettingService = settingService;
            m_LocalizationService = localizationService;
            m_CachedResourceService = cachedResourceService;
            m_ClockService = clockService;
            m_SizeService = sizeService;
            m_PlateformService = plateformService;
            m_ApplicationDisplayOptionsService = applicationDisplayOptionsService;
            m_ApplicationContext = applicationContextService;
        }

        #endregion Constructors

        #region Properties

        public IApplicationContextService ApplicationContext { get { return m_ApplicationContext; } }

        /// <summary>
        /// Constant 5 whatever the profile, though it is still announced as changed whenever the
        /// current profile changes.
        /// </summary>
        public int ScreenSensitivity { get { return 5; } }

        /// <summary>
        /// The getter also loads the image. The first read after a profile switch starts a request
        /// and returns whatever the field holds at that moment, which is null unless the callback
        /// has already run. The later assignment raises PropertyChanged, so bindings read the image
        /// then.
        /// </summary>
        public System.Windows.Media.ImageSource ProfileBackgroundImage
        {
            get
            {
                if (m_ProfileBackgroundImage == null)
                {
                    var backgroundId = string.Empty;
                    // A missing profile and an empty BackgroundId both leave the id empty, which
                    // skips the request.
                    if (m_CurrentProfile != null && !string.IsNullOrEmpty(m_CurrentProfile.BackgroundId))
                    {
                        backgroundId = m_CurrentProfile.BackgroundId;
                    }

                    if (!string.IsNullOrEmpty(backgroundId))
                    {
                        // The callback goes through the private setter, so a faulted load yields
                        // an empty BitmapImage instead of null and listeners are notified either
                        // way. The trailing true is passed to the cached resource service.
                        m_CachedResourceService.GetBackgroundImageResourceAsync(backgroundId, response => ProfileBackgroundImage = response.IsFaulted ? new System.Windows.Media.Imaging.BitmapImage() : response.Result, true);
                    }
                    else
                    {
                        ProfileBackgroundImage = new System.Windows.Media.Imaging.BitmapImage();
                    }
                }

                return m_ProfileBackgroundImage;
            }
            // Private, so only the loader and cleanup assign it through here; the CurrentProfile
            // switch clears the field directly.
            private set
            {
                // Equals stops a repeat PropertyChanged when the same image instance is set again.
                if (Equals(m_ProfileBackgroundImage, value))
                {
                    return;
                }

                m_ProfileBackgroundImage = value;
                RaisePropertyChanged(() => ProfileBackgroundImage);
            }
        }

        /// <summary>
        /// Assigned only through SetCurrentProfile; the connection-ending overrides clear the field
        /// directly.
        /// </summary>
        public ProfileExtended CurrentProfile
        {
            get { return m_CurrentProfile; }
            private set
            {
                // Setting the same instance again does nothing, so the caches survive repeated
                // SetCurrentProfile calls with one object.
                if (m_CurrentProfile != value)
                {
                    m_CurrentProfile = value;
                    RaisePropertyChanged(() => CurrentProfile);

                    // The caches are cleared through their fields, not their properties. The
                    // notifications that follow make bindings re-read, and reading
                    // ProfileBackgroundImage then starts a fresh load for the new profile.
                    m_Favorites = null;
                    m_ProfileBackgroundImage = null;
                    RaisePropertyChanged(() => ProfileBackgroundImage);
                    RaisePropertyChanged(() => ScreenSensitivity);
                    RaisePropertyChanged(() => Favorites);
                }
            }
        }

        public Favorite Favorites
        {
            get { return m_Favorites; }
            // The setter raises no change notification. GetFavorites and the add and remove
            // methods use it as their cache slot.
            set { m_Favorites = value; }
        }

        public ProfileServantProxy ProfileServant
        {
            // Read through the current session on each access rather than stored here.
            get { return m_SessionWrapperService.Session.ProfileServant; }
        }

        #endregion Properties

        /// <summary>
        /// Raises the plain .NET event; the null check covers the case where nothing has
        /// subscribed.
        /// </summary>
        private void FireCurrentUserProfileChangedEvent()
        {
            if (CurrentUserProfileChangedEvent != null)
            {
                CurrentUserProfileChangedEvent();
            }
        }

        #region Implementation of ICleanResource

        /// <summary>
        /// Only the background image is released. Setting null through the setter notifies
        /// bindings, and the next read reloads the image.
        /// </summary>
        protected override void OnCleanResourcesRequestEvent(bool isFinalCleaning)
        {
            ProfileBackgroundImage = null;
        }
        #endregion Implementation of ICleanResource

        #region Overrides of CommunicationServiceBase
        /// <summary>
        /// The three connection-ending overrides clear profile and favorites through the fields,
        /// raising no PropertyChanged, and leave the background image cache as it is.
        /// </summary>
        protected override void OnServerClosing(object sender)
        {
            m_Favorites = null;
            m_CurrentProfile = null;
        }

        protected override void OnCommunicationLost(object sender)
        {
            m_Favorites = null;
            m_CurrentProfile = null;
        }

        protected override void OnCommunicationDisconnected(object sender)
        {
            m_Favorites = null;
            m_CurrentProfile = null;
        }

        /// <summary>
        /// Subscribes to the server's profile notifications only if the session exposes a servant
        /// when the connection is made.
        /// </summary>
        protected override void OnCommunicationConnected(object sender)
        {
            if (ProfileServant != null)
            {
                ProfileServant.ProfileItemsChanged += OnProfileServantProfileItemsChanged;
            }
        }

        /// <summary>
        /// A null argument is ignored; each operation in Data is handled in order, on the thread
        /// that raised the event.
        /// </summary>
        private void OnProfileServantProfileItemsChanged(object sender, ProfileItemsEventArgs e)
        {
            if (e != null)
            {
                e.Data.ForEach(ManageProfileItemOperation);
            }
        }
        #endregion Overrides of CommunicationServiceBase

        #region Methods

        /// <summary>
        /// When not connected nothing runs and the callback is never invoked, so callers must not
        /// wait on it in that state. The result is the profile list already held in the house
        /// configuration, not a new servant query.
        /// </summary>
        public void GetProfilesAsync(Action<GenericAsyncServiceResult<IEnumerable<UserProfile>>> callback, bool synchronizeToUiThread = false)
        {
            if ( m_SessionWrapperService.IsConnected )
            {
                ExecuteGenericAsyncServiceRequestAction(() => m_EquipmentService.HouseConfiguration.Profiles, callback, synchronizeToUiThread);
            }
        }

        /// <summary>
        /// Synchronous, with three servant round trips: the core profile, its Common extension and
        /// its Domotouch extension. The Common extension may be absent, but the Domotouch one must
        /// exist because its Configuration is read without a check.
        /// </summary>
        public ProfileExtended GetProfileById(int profileId)
        {
            var profile = ProfileServant.GetProfile(profileId);
            var commonExtension = ProfileServant.GetProfileExtensionByProfileId(profileId, ProfileExtensionTypes.Common);
            var domotouchExtension = ProfileServant.GetProfileExtensionByProfileId(profileId, ProfileExtensionTypes.Domotouch);
            return ConvertToProfileExtended(profile, domotouchExtension, commonExtension);
        }

        /// <summary>
        /// Wraps GetProfileById on the async helper; as with GetProfilesAsync, nothing runs and no
        /// callback comes while disconnected.
        /// </summary>
        public void GetProfileByIdAsync(int profileId, Action<GenericAsyncServiceResult<ProfileExtended>> callback, bool synchronizeToUiThread = false)
        {
            if ( m_SessionWrapperService.IsConnected )
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetProfileById(profileId), callback, synchronizeToUiThread);
            }
        }

        /// <summary>
        /// Order matters. CurrentProfile is assigned first so the caches are cleared and the theme
        /// step reads the new theme. A profile that is not a DomotouchProfileExtended returns right
        /// after the culture change, so it skips device settings, theme, both change events and the
        /// settings Save.
        /// </summary>
        public void SetCurrentProfile(ProfileExtended profile, bool isFirstLoad)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            // Caches current server url so we have no dependency on info from session object which can be released later
            var serverUrn = m_ServerWrapperService.ServerProperties.ServerUrn;

            CurrentProfile = profile;
            // The two flags are opposites: IsAmPmMode true sets Is24HoursFormat false.
            m_ClockService.Is24HoursFormat = !CurrentProfile.IsAmPmMode;

            // Updates setting with last profile id
            var lastProfileId = string.Format("{0}|{1}", serverUrn, profile.Id);
            // The value joins the server URN and the profile id with a pipe; a URN "srv" and Id 7
            // give "srv|7".
            m_SettingService.SetValue("LastProfileId", lastProfileId, true);
            // Stores the culture name as it stands before ChangeCulture runs below.
            m_SettingService.SetValue("Language", m_LocalizationService.CurrentCulture.Name, true);

            // Changes language if different from the one of the culture
            m_LocalizationService.ChangeCulture(profile.Language);

            // Applies specific Domotouch Device settings
            var domoProfileExtended = profile as DomotouchProfileExtended;
            // ConvertToProfileExtended always builds a DomotouchProfileExtended, so profiles read
            // through GetProfileById never take this early return.
            if (domoProfileExtended == null)
            {
                return;
            }
            else
            {
                // ScreenLockConfigured
                m_PlateformService.AutoBrightnessEnabled = domoProfileExtended.ScreenLuminosityState;
                //ScreenBrightnessInitialized
                m_PlateformService.BrightnessLevel = domoProfileExtended.ScreenLuminosityValue;
                // KeyLockConfigured
                m_PlateformService.LedEnabled = domoProfileExtended.LedState;
                // KeyLockColorInitialized
                m_PlateformService.LedBrightnessLevel = domoProfileExtended.LedValue;
                // ScreenSensitivityInitialized
                m_PlateformService.DetectionEnabled = domoProfileExtended.UserDetectionState;
                // ScreenSensitivityInitialized
                m_PlateformService.DetectionLevel = domoProfileExtended.UserDetectionThreshold;
                // TimerPoweroutConfigured
                m_PlateformService.DisplayOffTimeOutDelay = domoProfileExtended.TurnOffScreenDelay;
                // TimerScreenSaverConfigured
                m_PlateformService.ScreenSaverTimeOutDelay = (int)domoProfileExtended.ScreenSaverDelay;
                // TimerStandbyInitialized
                m_PlateformService.StandbyTimeOutDelay = domoProfileExtended.ComputerSleepDelay;
                // TimerReveil
                m_PlateformService.WakeUpTimerValue = domoProfileExtended.AlarmClockTime;

                // Sets cursor visibility
                m_ApplicationDisplayOptionsService.SetCursorVisibility(false);
            }

            // Reached only for Domotouch profiles.
            UpdateTheme();

            // Subscribers to the plain event run before the settings Save and before the
            // aggregator publish.
            FireCurrentUserProfileChangedEvent();
            // Saves the settings service after the LastProfileId and Language values set above.
            m_SettingService.Save();

            // Notifies profile changing
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Publish(profile);
        }

        /// <summary>
        /// Maps the profile theme to a named theme: Dark to "Dark" and Clear to "Light". Any other
        /// value leaves the current theme alone. Only a real change of theme leads to navigation,
        /// so applying the same theme again does nothing more.
        /// </summary>
        private void UpdateTheme()
        {
            var oldTheme = ThemeManager.CurrentTheme;
            switch (CurrentProfile.Theme)
            {
                case GraphicalTheme.Dark:
                    {
                        ThemeManager.ApplyTheme("Dark");
                        break;
                    }
                case GraphicalTheme.Clear:
                    {
                        ThemeManager.ApplyTheme("Light");
                        break;
                    }
            }

            if (oldTheme != ThemeManager.CurrentTheme)
            {
                // When no connection is in progress, the UI is sent to the first visible menu
                // item.
                if (ApplicationContext.IsConnectionInProgress == false)
                {
                    EventAggregator.GetEvent<NavigationToFirstMenuItemVisibleRequestEvent>().Publish(true);
                }
                else
                {
                    // During a connection it only reloads MenuBarView into MenuBarRegion instead
                    // of navigating.
                    NavigationService.RefreshRegion("MenuBarRegion", new Uri("MenuBarView", UriKind.Relative), null);
                }
            }
        }

        /// <summary>
        /// Saves the current profile into the DataBase
        /// </summary>
        public void SaveProfile()
        {
            // Creates <Extension type="Common" />
            var commonProperties = ProfileExtensionParser.GetCommonProfileValues(CurrentProfile);
            // The existing extension records are fetched and their Configuration replaced. Both
            // must already exist on the server, since a null result makes this assignment fail,
            // and CurrentProfile must be set.
            var commonExtension = ProfileServant.GetProfileExtensionByProfileId(CurrentProfile.Id, ProfileExtensionTypes.Common);
            commonExtension.Configuration = BuildExtensionConfiguration(commonProperties);
            ProfileServant.UpdateProfileExtension(commonExtension);

            // Creates <Extension type="Domotouch" />
            var profileExtension = ProfileServant.GetProfileExtensionByProfileId(CurrentProfile.Id, ProfileExtensionTypes.Domotouch);
            // Same pattern for the Domotouch extension; the core profile is written last.
            var profileProperties = ProfileExtensionParser.GetProfileProperties(CurrentProfile);
            profileExtension.Configuration = BuildExtensionConfiguration(profileProperties);
            ProfileServant.UpdateProfileExtension(profileExtension);

            // Creates <Profile />
            var profile = ConvertFromProfileExtended(CurrentProfile);
            // Sends the full property set, so every key is overwritten, including a new Version.
            ProfileServant.UpdateProfile(profile);
        }

        /// <summary>
        /// Runs SaveProfile on the async helper only when connected; otherwise the callback is not
        /// called.
        /// </summary>
        public void SaveProfileAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            if (m_SessionWrapperService.IsConnected)
            {
                ExecuteGenericAsyncServiceAction(SaveProfile, callback, synchronizeToUiThread);
            }
        }

        #region Conversions

        /// <summary>
        /// Builds client's profile object from server's profile core object and one of its extensions
        /// </summary>
        private static ProfileExtended ConvertToProfileExtended(Profile profileToConvert, ProfileExtension profileExtensionToConvert, ProfileExtension commonExtensionToConvert)
        {
            // Always creates the Domotouch subtype. Text properties fall back to an empty string
            // when their key is absent, and the "Password" key maps to ProtectionCode.
            var profileExtended = new DomotouchProfileExtended
                {
                    Name = profileToConvert.Properties.ContainsKey("Name") ? profileToConvert.Properties["Name"] : string.Empty,
                    Description = profileToConvert.Properties.ContainsKey("Description") ? profileToConvert.Properties["Description"] : string.Empty,
                    Language = profileToConvert.Properties.ContainsKey("Language") ? profileToConvert.Properties["Language"] : string.Empty,
                    ProtectionCode = profileToConvert.Properties.ContainsKey("Password") ? profileToConvert.Properties["Password"] : string.Empty,
                    BackgroundId = profileToConvert.Properties.ContainsKey("BackgroundID") ? profileToConvert.Properties["BackgroundID"] : string.Empty,
                    Id = profileToConvert.Id
                };

            // Each optional key below is applied only when present, so an absent key leaves the
            // value the new object was created with. Values are parsed with Serializer, and the
            // OrderMode and Theme enums are read as ints and cast.
            if (profileToConvert.Properties.ContainsKey("IsDefaultProfile"))
            {
                profileExtended.IsDefaultProfile = Serializer.Deserialize<bool>(profileToConvert.Properties["IsDefaultProfile"]);
            }

            if (profileToConvert.Properties.ContainsKey("CustomSort"))
            {
                profileExtended.CustomSort = BuildCustomSortIndexes(profileToConvert.Properties["CustomSort"]);
            }

            if (profileToConvert.Properties.ContainsKey("CamerasDashboard"))
            {
                profileExtended.DashboardCamera = DashboardCamera.BuildDashboardCamera(profileToConvert.Properties["CamerasDashboard"]);
            }

            if (profileToConvert.Properties.ContainsKey("AmPmMode"))
            {
                profileExtended.IsAmPmMode = Serializer.Deserialize<bool>(profileToConvert.Properties["AmPmMode"]);
            }

            if (profileToConvert.Properties.ContainsKey("AllowSequenceEdition"))
            {
                profileExtended.IsSequenceEditionAllowed = Serializer.Deserialize<bool>(profileToConvert.Properties["AllowSequenceEdition"]);
            }

            if (profileToConvert.Properties.ContainsKey("Confirmations"))
            {
                profileExtended.IsConfirmationsEnabled = Serializer.Deserialize<bool>(profileToConvert.Properties["Confirmations"]);
            }

            if (profileToConvert.Properties.ContainsKey("FavoriteID"))
            {
                profileExtended.FavoriteId = Serializer.Deserialize<int>(profileToConvert.Properties["FavoriteID"]);
            }

            if (profileToConvert.Properties.ContainsKey("DefaultGroupID"))
            {
                profileExtended.DefaultGroupId = Serializer.Deserialize<int>(profileToConvert.Properties["DefaultGroupID"]);
            }

            // Only the "OrderModeV2" key is read for the order mode.
            if (profileToConvert.Properties.ContainsKey("OrderModeV2"))
            {
                profileExtended.OrderMode = (OrderMode)Serializer.Deserialize<int>(profileToConvert.Properties["OrderModeV2"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplayOverviewMenuItem"))
            {
                profileExtended.IsDashboardDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplayOverviewMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplayGroupsMenuItem"))
            {
                profileExtended.IsDevicesDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplayGroupsMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplaySequencesMenuItem"))
            {
                profileExtended.IsSequencesDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplaySequencesMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplayCamerasMenuItem"))
            {
                profileExtended.IsCamerasDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplayCamerasMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplaySecurityMenuItem"))
            {
                profileExtended.IsSecurityDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplaySecurityMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplayEnergyMenuItem"))
            {
                profileExtended.IsEnergyDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplayEnergyMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplaySettingsMenuItem"))
            {
                profileExtended.IsSettingsDisplayed = Serializer.Deserialize<bool>(profileToConvert.Properties["DisplaySettingsMenuItem"]);
            }

            if (profileToConvert.Properties.ContainsKey("ProtectClient"))
            {
                profileExtended.IsProtectionEnabled = Serializer.Deserialize<bool>(profileToConvert.Properties["ProtectClient"]);
            }

            if (profileToConvert.Properties.ContainsKey("ProtectClientExit"))
            {
                profileExtended.IsProtectionExitEnabled = Serializer.Deserialize<bool>(profileToConvert.Properties["ProtectClientExit"]);
            }

            if (profileToConvert.Properties.ContainsKey("ProtectDefaultGroup"))
            {
                profileExtended.IsProtectionDefaultGroupEnabled = Serializer.Deserialize<bool>(profileToConvert.Properties["ProtectDefaultGroup"]);
            }

            if (profileToConvert.Properties.ContainsKey("ProtectSettings"))
            {
                profileExtended.IsProtectionSettingsEnabled = Serializer.Deserialize<bool>(profileToConvert.Properties["ProtectSettings"]);
            }

            if (profileToConvert.Properties.ContainsKey("DisplayFavoritesButtonsMode"))
            {
                profileExtended.DisplayFavoritesButtonsMode = Serializer.Deserialize<DisplayFavoritesButtonsMode>(profileToConvert.Properties["DisplayFavoritesButtonsMode"]);
            }

            // These two ids are copied as raw strings, with no Serializer call.
            if (profileToConvert.Properties.ContainsKey("TemperatureID"))
            {
                profileExtended.TemperatureDevicedId = profileToConvert.Properties["TemperatureID"];
            }

            if (profileToConvert.Properties.ContainsKey("WeatherStationID"))
            {
                profileExtended.WeatherStationId = profileToConvert.Properties["WeatherStationID"];
            }

            // A missing Theme key defaults to Dark, which UpdateTheme applies as the "Dark" theme.
            if (profileToConvert.Properties.ContainsKey("Theme"))
            {
                profileExtended.Theme = (GraphicalTheme)Serializer.Deserialize<int>(profileToConvert.Properties["Theme"]);
            }
            else
            {
                profileExtended.Theme = GraphicalTheme.Dark;
            }

            // A null Common extension yields an empty dictionary, so SetCommonProfileValues still
            // runs.
            var commonExtensionProperties = new Dictionary<string, string>();
            if (commonExtensionToConvert != null)
            {
                commonExtensionProperties = BuildExtensionProperties(commonExtensionToConvert.Configuration);
            }
            ProfileExtensionParser.SetCommonProfileValues(profileExtended, commonExtensionProperties);

            // Unlike the Common extension this is not null-checked, and its values are applied
            // after the common ones.
            var profileExtensionProperties = BuildExtensionProperties(profileExtensionToConvert.Configuration);
            ProfileExtensionParser.SetProfileValues(profileExtended, profileExtensionProperties);

            return profileExtended;
        }

        /// <summary>
        /// Builds server's profile core object from client's profile object
        /// </summary>
        private static Profile ConvertFromProfileExtended(ProfileExtended profileExtended)
        {
            // Writes every key on each save, defaults included. DashboardCamera must be non-null
            // because BuildXml is called on it. Version is the current local time in ticks as an
            // invariant string, so each save sends a new value.
            var properties = new Dictionary<string, string>
                                 {
                                    { "Name", profileExtended.Name },
                                    { "Description", profileExtended.Description },
                                    { "Language", profileExtended.Language },
                                    { "Password", profileExtended.ProtectionCode },
                                    { "BackgroundID", profileExtended.BackgroundId },
                                    { "IsDefaultProfile", Serializer.Serialize(profileExtended.IsDefaultProfile) },
                                    { "CamerasDashboard", profileExtended.DashboardCamera.BuildXml() },
                                    { "AmPmMode", Serializer.Serialize(profileExtended.IsAmPmMode) },
                                    { "CustomSort", BuildCustomSortConfiguration(profileExtended.CustomSort) },
                                    { "AllowSequenceEdition", Serializer.Serialize(profileExtended.IsSequenceEditionAllowed) },
                                    { "Confirmations", Serializer.Serialize(profileExtended.IsConfirmationsEnabled) },
                                    { "FavoriteID", Serializer.Serialize(profileExtended.FavoriteId) },
                                    { "DefaultGroupID", Serializer.Serialize(profileExtended.DefaultGroupId) },
                                    { "OrderModeV2", Serializer.Serialize(profileExtended.OrderMode) },
                                    { "DisplayOverviewMenuItem", Serializer.Serialize(profileExtended.IsDashboardDisplayed) },
                                    { "DisplayGroupsMenuItem", Serializer.Serialize(profileExtended.IsDevicesDisplayed) },
                                    { "DisplaySequencesMenuItem", Serializer.Serialize(profileExtended.IsSequencesDisplayed) },
                                    { "DisplayCamerasMenuItem", Serializer.Serialize(profileExtended.IsCamerasDisplayed) },
                                    { "DisplaySecurityMenuItem", Serializer.Serialize(profileExtended.IsSecurityDisplayed) },
                                    { "DisplaySettingsMenuItem", Serializer.Serialize(profileExtended.IsSettingsDisplayed) },
                                    { "DisplayEnergyMenuItem", Serializer.Serialize(profileExtended.IsEnergyDisplayed) },
                                    { "ProtectClient", Serializer.Serialize(profileExtended.IsProtectionEnabled) },
                                    { "ProtectClientExit", Serializer.Serialize(profileExtended.IsProtectionExitEnabled) },
                                    { "ProtectDefaultGroup", Serializer.Serialize(profileExtended.IsProtectionDefaultGroupEnabled) },
                                    { "ProtectSettings", Serializer.Serialize(profileExtended.IsProtectionSettingsEnabled) },
                                    { "DisplayFavoritesButtonsMode", Serializer.Serialize(profileExtended.DisplayFavoritesButtonsMode) },
                                    { "TemperatureID", Serializer.Serialize(profileExtended.TemperatureDevicedId) },
                                    { "WeatherStationID", Serializer.Serialize(profileExtended.WeatherStationId) },
                                    { "Theme", Serializer.Serialize(profileExtended.Theme) },
                                    { "Version", DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) }
                                 };
            // Keeps the profile Id so UpdateProfile targets the same record.
            return new Profile(profileExtended.Id, properties);
        }

        /// <summary>
        /// Builds dictionary of extension properties from extension's xml content 
        /// </summary>
        /// <param name="extensionXmlContent"></param>
        /// <returns>The dictionary of the extension properties</returns>
        private static Dictionary<string, string> BuildExtensionProperties(string extensionXmlContent)
        {
            // Null or empty input returns an empty dictionary without parsing, while malformed XML
            // makes XDocument.Parse throw.
            var properties = new Dictionary<string, string>();
            if ( !string.IsNullOrEmpty(extensionXmlContent) )
            {
                XDocument extensionXml = XDocument.Parse(extensionXmlContent);
                if ( extensionXml.Root != null )
                {
                    // Descendants finds add elements at any depth under the root. Each must carry
                    // both key and value attributes, or reading Value throws.
                    var xmlProperties = extensionXml.Root.Descendants("add");
                    properties = new Dictionary<string, string>();
                    foreach (var xmlProperty in xmlProperties)
                    {
                        var key = xmlProperty.Attribute("key").Value;
                        var value = xmlProperty.Attribute("value").Value;
                        // The first occurrence wins: key "A" with values "1" then "2" yields A =
                        // "1".
                        if (!properties.ContainsKey(key))
                        {
                            properties.Add(key, value);
                        }
                    }
                }
            }
            return properties;
        }

        /// <summary>
        /// Builds extension configuration content from a dictionary of properties
        /// </summary>
        /// <param name="properties">The extension properties</param>
        /// <returns>The extension configuration</returns>
        private static string BuildExtensionConfiguration(Dictionary<string, string> properties)
        {
            // Produces an Extension element with type "Common" and one add child per entry;
            // {"A":"1"} gives add key="A" value="1". A null dictionary gives the bare element,
            // since XElement ignores null content. A null value in the dictionary makes the
            // XAttribute constructor throw.
            var extensionElement = new XElement("Extension", new XAttribute("type", "Common"),
                                     properties != null ? from property in properties
                                                          select new XElement("add", new XAttribute("key", property.Key), new XAttribute("value", property.Value))
                                     : null);
            var extensionXml = new XDocument(extensionElement);

            // XDocument.ToString emits the XML without a declaration.
            return extensionXml.ToString();
        }

        /// <summary>
        /// Builds custom sort indexes from xml content 
        /// </summary>
        /// <param name="customSortXmlContent">The xml content of the indexes</param>
        /// <returns>The custom sort indexes</returns>
        private static SortIndexes BuildCustomSortIndexes(string customSortXmlContent)
        {
            // Empty or missing content gives an empty SortIndexes, which matches what
            // BuildCustomSortConfiguration writes for null indexes.
            var sortIndexes = new SortIndexes();
            if ( !string.IsNullOrEmpty(customSortXmlContent) )
            {
                XDocument customSortXml = XDocument.Parse(customSortXmlContent);
                sortIndexes.Load(customSortXml);
            }
            return sortIndexes;
        }

        /// <summary>
        /// Builds custom sort indexes xml content from indexes
        /// </summary>
        /// <param name="indexes">The custom sort indexes</param>
        /// <returns>The indexes xml content</returns>
        private static string BuildCustomSortConfiguration(SortIndexes indexes)
        {
            // Null indexes are stored as an empty string, which BuildCustomSortIndexes reads back
            // as empty indexes.
            var customSortIndexes = string.Empty;
            if ( indexes != null )
            {
                customSortIndexes = indexes.Read().ToString();
            }
            return customSortIndexes;
        }

        #endregion Conversions

        #endregion Methods

        #region Favorites

        /// <summary>
        /// Loads once per profile. The ?? returns the cached value; otherwise it fetches by the
        /// current profile's FavoriteId and stores the result, so CurrentProfile must be set.
        /// </summary>
        public Favorite GetFavorites()
        {
            return Favorites ?? (Favorites = ProfileServant.GetFavorite(CurrentProfile.FavoriteId));
        }

        /// <summary>
        /// Unlike the profile async methods, this one does not check the connection first.
        /// </summary>
        public void GetFavoritesAsync(Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(GetFavorites, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// FavoriteItems is keyed by the ObjectType cast to int. The result is true only when that
        /// type has an entry whose list holds a string equal to id. A null id always gives false,
        /// because a match would itself be null.
        /// </summary>
        public bool IsFavorite(ObjectType type, string id)
        {
            var favorites = GetFavorites();
            var isFavorite = favorites.FavoriteItems.ContainsKey((int)type)
                             && favorites.FavoriteItems[(int)type].FirstOrDefault(i => i == id) != null;
            return isFavorite;
        }

        /// <summary>
        /// Loads the cache first if needed. The servant returns the updated favorite, which
        /// replaces the cache and is passed to the callback.
        /// </summary>
        public void AddToFavoritesAsync(Dictionary<ObjectType, List<string>> favorites, Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(
                () =>
                {
                    var currentFavorites = GetFavorites();
                    Favorites = ProfileServant.AddItemsToFavorite(currentFavorites, favorites);
                    return Favorites;
                },
                callback,
                synchronizeToUiThread);
        }

        /// <summary>
        /// Mirrors AddToFavoritesAsync: the servant's result replaces the cache and is returned.
        /// </summary>
        public void RemoveFromFavoritesAsync(Dictionary<ObjectType, List<string>> favorites, Action<GenericAsyncServiceResult<Favorite>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(
                () =>
                {
                    var currentFavorites = GetFavorites();
                    Favorites = ProfileServant.RemoveItemsFromFavorite(currentFavorites, favorites);
                    return Favorites;
                },
                callback,
                synchronizeToUiThread);
        }

        #endregion Favorites

        #region Management

        /// <summary>
        /// Operation values other than Add, Delete and Update are ignored.
        /// </summary>
        private void ManageProfileItemOperation(ProfileItemOperation item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException<ProfileItemOperation>(item, "item");

            switch ((Operation)item.Operation)
            {
                case Operation.Add:
                    OnProfileItemAdded(item.Item);
                    break;
                case Operation.Delete:
                    OnProfileItemRemoved(item.Item);
                    break;
                case Operation.Update:
                    OnProfileItemUpdated(item.Item);
                    break;
                default:
                    break;
            }
        }

        #region Not Supported

        /// <summary>
        /// Always throws: ArgumentNullException for null, otherwise NotSupportedException naming
        /// the runtime type. Any item that is not a Favorite, ProfileExtension or Profile ends up
        /// here from the three handlers.
        /// </summary>
        private void FireNotSupportedProfileItem(ProfileItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            throw new NotSupportedException("The profile item type " + item.GetType() + " is not supported");
        }

        #endregion Not Supported

        #region Items Operations

        #region Added

        /// <summary>
        /// Added favorites trigger a reload, while added extensions and profiles are ignored.
        /// </summary>
        private void OnProfileItemAdded(ProfileItem item)
        {
            TypeSwitch.Do(item,
                      TypeSwitch.Case<Favorite>(OnFavoritesChanged),
                      TypeSwitch.Case<ProfileExtension>(() => { }),
                      TypeSwitch.Case<Profile>(() => { }), // do nothing
                      TypeSwitch.Default(() => FireNotSupportedProfileItem(item)));
        }

        #endregion Added

        #region Updated

        /// <summary>
        /// Updated profiles go to OnProfileUpdated, while extension updates are ignored here.
        /// Extension changes reach the client when a profile update rereads the whole profile.
        /// </summary>
        private void OnProfileItemUpdated(ProfileItem item)
        {
            TypeSwitch.Do(item,
                      TypeSwitch.Case<Favorite>(OnFavoritesChanged),
                      TypeSwitch.Case<ProfileExtension>(() => { }),
                      TypeSwitch.Case<Profile>(OnProfileUpdated),
                      TypeSwitch.Default(() => FireNotSupportedProfileItem(item)));
        }

        #endregion Updated

        #region Removed

        /// <summary>
        /// A removed profile may switch the current one; removed extensions are ignored.
        /// </summary>
        private void OnProfileItemRemoved(ProfileItem item)
        {
            TypeSwitch.Do(item,
                      TypeSwitch.Case<Favorite>(OnFavoritesChanged),
                      TypeSwitch.Case<ProfileExtension>(() => { }),
                      TypeSwitch.Case<Profile>(OnProfileDeleted),
                      TypeSwitch.Default(() => FireNotSupportedProfileItem(item)));
        }

        #endregion Removed

        #region Favorites Operations

        /// <summary>
        /// Clears the cache without notification and reloads it asynchronously. The published value
        /// is the newly cached Favorites, and nothing is published when the reload fails. The
        /// changed item is not inspected, so any favorite notification reloads the current
        /// profile's favorites.
        /// </summary>
        private void OnFavoritesChanged()
        {
            m_Favorites = null;
            // Reloads favorites
            GetFavoritesAsync(result =>
            {
                if (result.IsFaulted == false)
                {
                    EventAggregator.GetEvent<FavoritesChangedEvent>().Publish(Favorites);
                }
            }, false);
        }

        #endregion Favorites Operations

        #region Profile Operations

        private void OnProfileUpdated(Profile updatedProfile)
        {
            // Updates to other profiles are ignored. The current one is reread with its extensions
            // and applied again in full, including device settings and theme.
            if (updatedProfile.Id == CurrentProfile.Id)
            {
                var profile = GetProfileById(updatedProfile.Id);
                SetCurrentProfile(profile, false);
            }
        }

        private void OnProfileDeleted(Profile deletedProfile)
        {
            // Changes profile if current profile is the one which has been removed
            if (CurrentProfile.Id == deletedProfile.Id)
            {
                // SingleOrDefault throws InvalidOperationException when more than one profile is
                // marked default. With none, the deleted profile stays current.
                var profile = m_EquipmentService.HouseConfiguration.Profiles.SingleOrDefault(p => p.IsDefaultProfile);
                if (profile != null)
                {
                    // GetProfileById is synchronous, so this handler makes three servant calls
                    // inside the notification.
                    SetCurrentProfile(GetProfileById(profile.Id), false);
                }
            }
        }

        #endregion Profile Operations

        #endregion Items Operations

        #endregion Management

        /// <summary>
        /// Raised by SetCurrentProfile only for Domotouch profiles, before the settings are saved
        /// and the aggregator event is published.
        /// </summary>
        public event Action CurrentUserProfileChangedEvent;
    }
}
