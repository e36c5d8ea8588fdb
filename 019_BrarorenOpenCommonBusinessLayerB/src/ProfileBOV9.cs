using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Represents a profile's data bundle.
	/// </summary>
    [DataContract]
	public class ProfileBOV9 : AObjectBO
	{
		#region ATTRIBUTES

		private string                              m_Description;

		private string                              m_Password;

		private bool                                m_ProtectClient;

		private bool                                m_ProtectClientExit;

		private bool                                m_ProtectSettings;

		private bool                                m_ProtectDefaultGroup;

		private OrderModeV2                         m_OrderModeV2;

		private int                                 m_DefaultGroupID;

		private int                                 m_FavoriteID;

		private string                              m_TemperatureID;

		private string                              m_WeatherStationID;

		private bool                                m_Confirmations;

		private DisplayFavoritesButtonsMode         m_DisplayFavoritesButtonsMode;

		private bool                                m_DisplayOverviewMenuItem;

		private bool                                m_DisplayGroupsMenuItem;

		private bool                                m_DisplaySequencesMenuItem;

		private bool                                m_DisplayCamerasMenuItem;

		private bool                                m_DisplaySettingsMenuItem;

		private bool                                m_DisplaySecurityMenuItem;

		private bool                                m_DisplayEnergyMenuItem;

		private string                              m_Language;

		private string                              m_BackgroundID;

		private bool								m_IsDefaultProfile;

		private bool								m_AllowSequenceEdition;

		private bool								m_AmPmMode;

		private GraphicalThemes						m_Theme;

		private List<ProfileExtensionBO>			m_Extensions;

		private long								m_Version;

		private byte[]								m_CustomSort;

        private byte[]                              m_CamerasDashboard;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
		/// Initializes a new instance of the ProfileBOV9 class.
		/// </summary>
		public ProfileBOV9()
		{
			// Extensions start as an empty list so callers can add entries without a null check;
			// CustomSort and CamerasDashboard stay null until data is assigned.
			m_Extensions = new List<ProfileExtensionBO>();
			m_CustomSort = null;
            m_CamerasDashboard = null;
		}

		/// <summary>
		/// Initializes a new instance of the ProfileBOV9 class.
		/// </summary>
		/// <param name="id">Profile's id</param>
		/// <param name="name">Profile's name</param>
		/// <param name="description">Profile's description</param>
		/// <param name="password">Profile's password</param>
		/// <param name="protectClient">Use protected access for the client's administration access</param>
		/// <param name="protectClientExit">When protectClient is true, the client also request the password to exit the application</param>
		/// <param name="protectSettings">Use password to access to the client's settings menu</param>
		/// <param name="protectDefaultGroup">Include default group when client's protected access is active</param>
		/// <param name="orderMode">Price order mode for energy metering</param>
		/// <param name="defaultGroupID">Default group activated when the client is started</param>
		/// <param name="favoriteID">Favorites menu's id</param>
		/// <param name="temperatureID">Temperature probe's id</param>
		/// <param name="weatherStationID">Weather station id</param>
		/// <param name="confirmations">Displays confirmations</param>
		/// <param name="favoritesButtonsMode">How the favorites buttons are displayed</param>
		/// <param name="displayOverviewMenuItem">Allow display of overview menu item</param>
		/// <param name="displayGroupsMenuItem">Allow display of groups menu item</param>
		/// <param name="displaySequencesMenuItem">Allow display of sequences menu item</param>
		/// <param name="displayCamerasMenuItem">Allow display of cameras menu item</param>
		/// <param name="displaySettingsMenuItem">Allow display of settings menu item</param>
		/// <param name="displaySecurityMenuItem">Allow display of security menu item</param>
		/// <param name="displayEnergyMenuItem">Allow display of energy menu item</param>
		/// <param name="language">Language</param>
		/// <param name="backgroundID">Id of the displayed background image</param>
		/// <param name="isDefaultProfile">Flags whether this profile is used as default profile</param>
		/// <param name="allowSequenceEdition">Flags whether sequences can be edited from this profile</param>
		/// <param name="theme">Flags Graphical theme</param>		
		/// <param name="version">Internal version number</param>
		/// <param name="extensions">Generic additional entries</param>
		public ProfileBOV9(int							id,
							string							name,
							string							description,
							string							password,
							bool							protectClient,
							bool							protectClientExit,
							bool							protectSettings,
							bool							protectDefaultGroup,
							OrderModeV2						orderMode,
							int							    defaultGroupID,
							int								favoriteID,
							string							temperatureID,
							string							weatherStationID,
							bool							confirmations,
							DisplayFavoritesButtonsMode		favoritesButtonsMode,
							bool							displayOverviewMenuItem,
							bool							displayGroupsMenuItem,
							bool							displaySequencesMenuItem,
							bool							displayCamerasMenuItem,
							bool							displaySettingsMenuItem,
							bool							displaySecurityMenuItem,
							bool							displayEnergyMenuItem,
							string							language,
							string							backgroundID,
							bool							isDefaultProfile,
							bool							allowSequenceEdition,
							bool							amPmMode,
							GraphicalThemes					theme,
							long							version,
							List<ProfileExtensionBO>		extensions) : base(id, name, null)
		{
			// This overload takes no sort or dashboard data, so both byte arrays are left null;
			// the base receives null as its third argument.
			m_Description = description;
			m_Password = password;
			m_ProtectClient = protectClient;
			m_ProtectClientExit = protectClientExit;
			m_ProtectSettings = protectSettings;
			m_ProtectDefaultGroup = protectDefaultGroup;
			m_OrderModeV2 = orderMode;
			m_DefaultGroupID = defaultGroupID;
			m_FavoriteID = favoriteID;
			m_TemperatureID = temperatureID;
			m_WeatherStationID = weatherStationID;
			m_Confirmations = confirmations;
			m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
			m_DisplayOverviewMenuItem = displayOverviewMenuItem;
			m_DisplayGroupsMenuItem = displayGroupsMenuItem;
			m_DisplaySequencesMenuItem = displaySequencesMenuItem;
			m_DisplayCamerasMenuItem = displayCamerasMenuItem;
			m_DisplaySettingsMenuItem = displaySettingsMenuItem;
			m_DisplaySecurityMenuItem = displaySecurityMenuItem;
			m_DisplayEnergyMenuItem = displayEnergyMenuItem;
			m_Language = language;
			m_BackgroundID = backgroundID;
			m_IsDefaultProfile = isDefaultProfile;
			m_AllowSequenceEdition = allowSequenceEdition;
			m_Theme = theme;
			m_Version = version;
			// The list passed in is stored by reference, not copied, so later changes by the
			// caller show up in this profile.
			m_Extensions = extensions;
			m_CustomSort = null;
            m_CamerasDashboard = null;
			m_AmPmMode = amPmMode;
		}

		/// <summary>
		/// Full constructor: same as the one above, plus the per-group sort bytes and the camera
		/// dashboard bytes, both stored as given.
		/// </summary>
		public ProfileBOV9(int							id,
							string							name,
							string							description,
							string							password,
							bool							protectClient,
							bool							protectClientExit,
							bool							protectSettings,
							bool							protectDefaultGroup,
							OrderModeV2						orderMode,
							int							    defaultGroupID,
							int								favoriteID,
							string							temperatureID,
							string							weatherStationID,
							bool							confirmations,
							DisplayFavoritesButtonsMode		favoritesButtonsMode,
							bool							displayOverviewMenuItem,
							bool							displayGroupsMenuItem,
							bool							displaySequencesMenuItem,
							bool							displayCamerasMenuItem,
							bool							displaySettingsMenuItem,
							bool							displaySecurityMenuItem,
 							bool							displayEnergyMenuItem,
							string							language,
							string							backgroundID,
							bool							isDefaultProfile,
							bool							allowSequenceEdition,
							bool							amPmMode,
							GraphicalThemes					theme,
							long							version,
							List<ProfileExtensionBO>		extensions,
							byte[]							customSort,
                            byte[]                          camerasDashboard) : base(id, name, null)
		{
			m_Description = description;
			m_Password = password;
			m_ProtectClient = protectClient;
			m_ProtectClientExit = protectClientExit;
			m_ProtectSettings = protectSettings;
			m_ProtectDefaultGroup = protectDefaultGroup;
			m_OrderModeV2 = orderMode;
			m_DefaultGroupID = defaultGroupID;
			m_FavoriteID = favoriteID;
			m_TemperatureID = temperatureID;
			m_WeatherStationID = weatherStationID;
			m_Confirmations = confirmations;
			m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
			m_DisplayOverviewMenuItem = displayOverviewMenuItem;
			m_DisplayGroupsMenuItem = displayGroupsMenuItem;
			m_DisplaySequencesMenuItem = displaySequencesMenuItem;
			m_DisplayCamerasMenuItem = displayCamerasMenuItem;
			m_DisplaySettingsMenuItem = displaySettingsMenuItem;
			m_DisplaySecurityMenuItem = displaySecurityMenuItem;
			m_DisplayEnergyMenuItem = displayEnergyMenuItem;
			m_Language = language;
			m_BackgroundID = backgroundID;
			m_IsDefaultProfile = isDefaultProfile;
			m_AllowSequenceEdition = allowSequenceEdition;
			m_Theme = theme;
			m_Version = version;
			m_Extensions = extensions;
			// Both byte arrays are kept by reference; null is accepted and means no custom data.
			m_CustomSort = customSort;
            m_CamerasDashboard = camerasDashboard;
			m_AmPmMode = amPmMode;
		}

        /// <summary>
        /// Copy constructor. Strings and enums are copied by value, but Extensions, CustomSort and
        /// CamerasDashboard are shared with the source profile, so editing one profile's list or
        /// arrays also changes the other.
        /// </summary>
        public ProfileBOV9(ProfileBOV9 p)
        {
            // The base constructor is not called with arguments here, so ID and Name are set
            // directly on the inherited fields.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_WeatherStationID = p.WeatherStationID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_DisplayEnergyMenuItem = p.DisplayEnergyMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
            m_AmPmMode = p.AmPmMode;
        }

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV8 p)
		{
			// Upgrade from version 8. All fields carry over except the weather station, which
			// starts empty, and the energy menu item, which is shown by default.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			// The weather station is not read from the version 8 profile, so an upgraded profile
			// has none until one is chosen.
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
			// Upgraded profiles always show the energy menu item, whatever the source profile
			// held.
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = p.Theme;
			m_Version = p.Version;
			m_Extensions = p.Extensions;
			m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
			m_AmPmMode = p.AmPmMode;
        }

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV7 p)
		{
			// Upgrade from version 7: the same rules as for version 8, with no weather station and
			// the energy menu item shown.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = p.Theme;
			m_Version = p.Version;
			m_Extensions = p.Extensions;
			m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
			m_AmPmMode = p.AmPmMode;
		}

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV6 p)
		{
			// Upgrade from version 6: the same rules as for version 7.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = p.Theme;
			m_Version = p.Version;
			m_Extensions = p.Extensions;
			m_CustomSort = p.CustomSort;
            // AmPmMode is not assigned here, so profiles upgraded from version 6 start in the
            // default 24-hour setting (false).
            m_CamerasDashboard = p.CamerasDashboard;
		}

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV5 p)
		{
			// Upgrade from version 5: like version 6, but the camera dashboard is never read from
			// the source and starts as null.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = p.Theme;
			m_Version = p.Version;
			m_Extensions = p.Extensions;
			m_CustomSort = p.CustomSort;
            // No camera dashboard is taken from a version 5 profile; it starts empty.
            m_CamerasDashboard = null;
		}

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV4 p)
		{
			// Upgrade from version 4: the security menu item is also forced on, on top of the
			// version 5 rules.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			// A version 4 profile gives no security setting here, so the security menu item is
			// shown by default.
			m_DisplaySecurityMenuItem = true;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = p.Theme;
			m_Version = p.Version;
			m_Extensions = p.Extensions;
			m_CustomSort = p.CustomSort;
            m_CamerasDashboard = null;
		}


		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV3 p)
		{
			// Upgrade from version 3: theme, version, extensions and custom sort are not read from
			// the source and are reset to their defaults.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = p.ProtectClientExit;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = true;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			// Profiles from version 3 and earlier always get the standard theme.
			m_Theme = GraphicalThemes.Standard;
			// A fresh version stamp is taken from the current local time in ticks, so each
			// conversion yields a different value, even for the same source profile.
			m_Version = System.DateTime.Now.Ticks;
			// A new empty list is used, so later code can add extensions without a null check.
			m_Extensions = new List<ProfileExtensionBO>();
			m_CustomSort = null;
            m_CamerasDashboard = null;
		}

		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBOV2 p)
		{
			// Upgrade from version 2: the version 3 rules apply, and exit protection is also
			// forced on.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			// Exit protection is always switched on, whatever ProtectClient holds. An upgraded
			// protected client therefore asks for the password on exit as well.
			m_ProtectClientExit = true;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			m_OrderModeV2 = p.OrderModeV2;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = true;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = GraphicalThemes.Standard;
			m_Version = System.DateTime.Now.Ticks;
			m_Extensions = new List<ProfileExtensionBO>();
			m_CustomSort = null;
            m_CamerasDashboard = null;
		}


		/// <summary>
		/// mapping between client's profile and web's profile
		/// </summary>
		/// <param name="p"></param>
		public ProfileBOV9(ProfileBO p)
		{
			// Upgrade from the first profile format: the version 2 rules apply, and the price
			// order mode is set to Eco.
			m_ID = p.ID;
			m_Name = p.Name;
			m_Description = p.Description;
			m_Password = p.Password;
			m_ProtectClient = p.ProtectClient;
			m_ProtectClientExit = true;
			m_ProtectSettings = p.ProtectSettings;
			m_ProtectDefaultGroup = p.ProtectDefaultGroup;
			// The first format has no price order mode to read, so Eco is used.
			m_OrderModeV2 = OrderModeV2.Eco;
			m_DefaultGroupID = p.DefaultGroupID;
			m_FavoriteID = p.FavoriteID;
			m_TemperatureID = p.TemperatureID;
			m_WeatherStationID = null;
			m_Confirmations = p.Confirmations;
			m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
			m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
			m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
			m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
			m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
			m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
			m_DisplaySecurityMenuItem = true;
			m_DisplayEnergyMenuItem = true;
			m_Language = p.Language;
			m_BackgroundID = p.BackgroundID;
			m_IsDefaultProfile = p.IsDefaultProfile;
			m_AllowSequenceEdition = p.AllowSequenceEdition;
			m_Theme = GraphicalThemes.Standard;
			m_Version = System.DateTime.Now.Ticks;
			m_Extensions = new List<ProfileExtensionBO>();
			m_CustomSort = null;
            m_CamerasDashboard = null;
		}

		/// <summary>
		/// internal use only
		/// </summary>
		/// <param name="id">Profile's id</param>
		public ProfileBOV9(int id)
		{
			// Only the ID and an empty extension list are set; every other field keeps its default
			// value (null, false, zero or the first enum value).
			m_ID = id;
			m_Extensions = new List<ProfileExtensionBO>();
			m_CustomSort = null;
		}
		#endregion

		#region PROPERTIES

		/// <summary>
		/// Gets or sets the description of the profile.
		/// </summary>
        public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}

		/// <summary>
		/// Gets or sets the password to access the profile's account.
		/// </summary>
        public string Password
		{
			get
			{
				return m_Password;
			}
			set
			{
				m_Password = value;
			}
		}

		/// <summary>
		/// This flag will protect the client administration access. When active, a password is required
		/// to access to advanced features.
		/// </summary>
        public bool ProtectClient
		{
			get
			{
				return m_ProtectClient;
			}
			set
			{
				m_ProtectClient = value;
			}
		}

		/// <summary>
		/// This flag will protect the client administration exit.
		/// </summary>
        public bool ProtectClientExit
		{
			get
			{
				return m_ProtectClientExit;
			}
			set
			{
				m_ProtectClientExit = value;
			}
		}

		/// <summary>
		/// This flag will protect the access to client settings.
		/// </summary>
        public bool ProtectSettings
		{
			get
			{
				return m_ProtectSettings;
			}
			set
			{
				m_ProtectSettings = value;
			}
		}

		/// <summary>
		/// This flag determines whether the default group is protected by the code or not.
		/// </summary>
		public bool ProtectDefaultGroup
		{
			get
			{
				return m_ProtectDefaultGroup;
			}
			set
			{
				m_ProtectDefaultGroup = value;
			}
		}

		/// <summary>
		/// Gets or sets the energy metering pricing mode.
		/// </summary>
        public OrderModeV2 OrderModeV2
		{
			get
			{
				return m_OrderModeV2;
			}
			set
			{
				m_OrderModeV2 = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the default profile's group (always activated when the client is launched).
		/// </summary>
        public int DefaultGroupID
		{
			get
			{
				return m_DefaultGroupID;
			}
			set
			{
				m_DefaultGroupID = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the favorites' menu.
		/// </summary>
        public int FavoriteID
		{
			get
			{
				return m_FavoriteID;
			}
			set
			{
				m_FavoriteID = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the temperature probe.
		/// </summary>
        public string TemperatureID
		{
			get
			{
				return m_TemperatureID;
			}
			set
			{
				m_TemperatureID = value;
			}
		}

		/// <summary>
		/// Gets or sets the weather station id.
		/// </summary>
        public string WeatherStationID
		{
			get
			{
				return m_WeatherStationID;
			}
			set
			{
				m_WeatherStationID = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which will display confirmations after every command.
		/// </summary>
        public bool Confirmations
		{
			get
			{
				return m_Confirmations;
			}
			set
			{
				m_Confirmations = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the way the favorites buttons are displayed.
		/// </summary>
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
		{
			get
			{
				return m_DisplayFavoritesButtonsMode;
			}
			set
			{
				m_DisplayFavoritesButtonsMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the overview button or not
		/// </summary>
        public bool DisplayOverviewMenuItem
		{
			get
			{
				return m_DisplayOverviewMenuItem;
			}
			set
			{
				m_DisplayOverviewMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the groups button or not
		/// </summary>
        public bool DisplayGroupsMenuItem
		{
			get
			{
				return m_DisplayGroupsMenuItem;
			}
			set
			{
				m_DisplayGroupsMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the sequences button or not
		/// </summary>
        public bool DisplaySequencesMenuItem
		{
			get
			{
				return m_DisplaySequencesMenuItem;
			}
			set
			{
				m_DisplaySequencesMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the cameras button or not
		/// </summary>
        public bool DisplayCamerasMenuItem
		{
			get
			{
				return m_DisplayCamerasMenuItem;
			}
			set
			{
				m_DisplayCamerasMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the settings button or not
		/// </summary>
        public bool DisplaySettingsMenuItem
		{
			get
			{
				return m_DisplaySettingsMenuItem;
			}
			set
			{
				m_DisplaySettingsMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the security button or not
		/// </summary>
        public bool DisplaySecurityMenuItem
		{
			get
			{
				return m_DisplaySecurityMenuItem;
			}
			set
			{
				m_DisplaySecurityMenuItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which allows to display the energy button or not
		/// </summary>
        public bool DisplayEnergyMenuItem
		{
			get
			{
				return m_DisplayEnergyMenuItem;
			}
			set
			{
				m_DisplayEnergyMenuItem = value;
			}
		}
		/// <summary>
		/// Gets or sets the language.
		/// </summary>
        public string Language
		{
			get
			{
				return m_Language;
			}
			set
			{
				m_Language = value;
			}
		}

		/// <summary>
		/// Gets or sets the id of the displayed background image.
		/// </summary>
        public string BackgroundID
		{
			get
			{
				return m_BackgroundID;
			}
			set
			{
				m_BackgroundID = value;
			}
		}

		/// <summary>
		/// Flags whether this profile is used as default profile
		/// </summary>
		public bool IsDefaultProfile
		{
			get
			{
				return m_IsDefaultProfile;
			}
			set
			{
				m_IsDefaultProfile = value;
			}
		}

		/// <summary>
		/// Flags whether sequences can be edited from this profile
		/// </summary>
        public bool AllowSequenceEdition 
		{
			get
			{
				return m_AllowSequenceEdition;
			}
			set
			{
				m_AllowSequenceEdition = value;
			}
		}

		/// <summary>
		/// Flags the clock display mode
		/// </summary>
		public bool AmPmMode
		{
			get
			{
				return m_AmPmMode;
			}
			set
			{
				m_AmPmMode = value;
			}
		}

		/// <summary>
		/// Flags Graphical theme
		/// </summary>
		public GraphicalThemes Theme
		{
			get
			{
				return m_Theme;
			}
			set
			{
				m_Theme = value;
			}
		}

		/// <summary>
		/// Flags Generic additional entries
		/// </summary>
		public List<ProfileExtensionBO> Extensions
		{
			get
			{
				return m_Extensions;
			}
			set
			{
				m_Extensions = value;
			}
		}

		/// <summary>
		/// Flags Internal version number
		/// </summary>
		public long Version
		{
			get
			{
				return m_Version;
			}
			set
			{
				m_Version = value;
			}
		}

		/// <summary>
		/// Flags Association groupID/sortindex
		/// </summary>
		public byte[] CustomSort
		{
			// Holds the group ID and sort index pairs as raw bytes; null means no custom order.
			get
			{
				return m_CustomSort;
			}
			set
			{
				m_CustomSort = value;
			}
		}

        /// <summary>
        /// Flags Association Dashboard Image and Cam/Lens
        /// </summary>
        public byte[] CamerasDashboard
        {
            // Holds the dashboard image and camera/lens association as raw bytes; null means none
            // is set.
            get
            {
                return m_CamerasDashboard;
            }
            set
            {
                m_CamerasDashboard = value;
            }
        }
		#endregion
	}
}
