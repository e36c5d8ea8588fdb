using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Class containing the information about a HOC Profile.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProfileBOV7 : AObjectBO
    {
        #region Fields

        /// <summary>
        /// Description of the profile.
        /// </summary>
        private string m_Description;

        /// <summary>
        /// Password to exit the HOC WPF client.
        /// </summary>
        private string m_Password;

        /// <summary>
        /// True if the HOC WPF client can be stopped.
        /// </summary>
        private bool m_ProtectClient;

        /// <summary>
        /// True if the HOC WPF client can't be stopped anymore after the first minimization.
        /// </summary>
        private bool m_ProtectClientExit;

        /// <summary>
        /// True if the settings of the HOC WPF can be modified.
        /// </summary>
        private bool m_ProtectSettings;

        /// <summary>
        /// True if the profile can control the default group. Ignored if there is no default group set.
        /// </summary>
        private bool m_ProtectDefaultGroup;

        /// <summary>
        /// Mode used to display the groups and DataPoints.
        /// </summary>
        private OrderModeV2 m_OrderModeV2;

        /// <summary>
        /// ID of the default group. -1 defines that the group treeview will be displayed.
        /// </summary>
        private int m_DefaultGroupID;

        /// <summary>
        /// ID of the favorite bar. -1 defines that there won't be any favorite bar displayed.
        /// </summary>
        private int m_FavoriteID;

        /// <summary>
        /// Temperature ID of the favorite bar.
        /// </summary>
        private string m_TemperatureID;

        /// <summary>
        /// True if the command needs to be confirmed before being send.
        /// </summary>
        private bool m_Confirmations;

        /// <summary>
        /// Mode used to display the Favorites buttons.
        /// </summary>
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;

        /// <summary>
        /// True if the Overview menu item is displayed.
        /// </summary>    
        private bool m_DisplayOverviewMenuItem;

        /// <summary>
        /// True if the Groups menu item is displayed.
        /// </summary>
        private bool m_DisplayGroupsMenuItem;

        /// <summary>
        /// True if the Sequences menu item is displayed.
        /// </summary>
        private bool m_DisplaySequencesMenuItem;

        /// <summary>
        /// True if the Cameras menu item is displayed.
        /// </summary>
        private bool m_DisplayCamerasMenuItem;

        /// <summary>
        /// True if the Settings menu item is displayed.
        /// </summary>
        private bool m_DisplaySettingsMenuItem;

        /// <summary>
        /// True if the Security menu item is displayed.
        /// </summary>
        private bool m_DisplaySecurityMenuItem;

        /// <summary>
        /// Language for the profile.
        /// </summary>
        private string m_Language;

        /// <summary>
        /// BackgroundID for the profile.
        /// </summary>
        private string m_BackgroundID;

        /// <summary>
        /// True if the profile is the default profile of the current user.
        /// </summary>
        private bool m_IsDefaultProfile;

        /// <summary>
        /// True if the profile can edit the name of its sequences.
        /// </summary>
        private bool m_AllowSequenceEdition;

        /// <summary>
        /// True if the profile shall use AM/PM mode instead of 24-hour mode.
        /// </summary>
        private bool m_AmPmMode;

        /// <summary>
        /// Graphical theme of the user interface
        /// </summary>
        private GraphicalThemes m_Theme;

        /// <summary>
        /// List of the extensions of this profile
        /// </summary>
        private List<ProfileExtensionBO> m_Extensions;

        /// <summary>
        /// Version of the profile.
        /// </summary>
        private long m_Version;

        /// <summary>
        /// Custom sort configuration encoded in base 64.
        /// </summary>
        private byte[] m_CustomSort;

        /// <summary>
        /// Cameras dashboard configuration encoded in base64.
        /// Null for manual creation.
        /// Should only be set in the HOC Server or for full synchronization (synchronize cameras dashboards properties only, not camera dashboard settings and/or content)
        /// </summary>
        private byte[] m_CamerasDashboard;

        #endregion
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="ProfileBOV7"/> and initializes the member variables.
        /// </summary>
        public ProfileBOV7()
            : base()
        {
            // Extensions starts as an empty list so callers can add to it at once; CustomSort and
            // CamerasDashboard stay null until set.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Creates a new <see cref="ProfileBOV7"/> and defines its properties.
        /// </summary>
       [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Public method and too many parameters are needed to create the object.")]
         public ProfileBOV7(
          int id
        , string name
        , string description
        , string password
        , bool protectClient
        , bool protectClientExit
        , bool protectSettings
        , bool protectDefaultGroup
        , OrderModeV2 orderMode
        , int defaultGroupID
        , int favoriteID
        , string temperatureID
        , bool confirmations
        , DisplayFavoritesButtonsMode favoritesButtonsMode
        , bool displayOverviewMenuItem
        , bool displayGroupsMenuItem
        , bool displaySequencesMenuItem
        , bool displayCamerasMenuItem
        , bool displaySettingsMenuItem
        , bool displaySecurityMenuItem
        , string language
        , string backgroundID
        , bool isDefaultProfile
        , bool allowSequenceEdition
        , bool amPmMode
        , GraphicalThemes theme
        , long version
        , List<ProfileExtensionBO> extensions)
            : base(id, name, null)
        {
            // Every argument is stored as given, extensions included, so the profile shares the
            // caller's list rather than a copy of it.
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
            m_Confirmations = confirmations;
            m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
            m_DisplayOverviewMenuItem = displayOverviewMenuItem;
            m_DisplayGroupsMenuItem = displayGroupsMenuItem;
            m_DisplaySequencesMenuItem = displaySequencesMenuItem;
            m_DisplayCamerasMenuItem = displayCamerasMenuItem;
            m_DisplaySettingsMenuItem = displaySettingsMenuItem;
            m_DisplaySecurityMenuItem = displaySecurityMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            m_Extensions = extensions;
            // This overload takes no custom sort or cameras dashboard, so both always start null
            // here.
            m_CustomSort = null;
            m_CamerasDashboard = null;
            // AmPmMode is assigned last, but each assignment is independent, so the order carries
            // no meaning.
            m_AmPmMode = amPmMode;
        }

        /// <summary>
        /// Creates a new <see cref="ProfileBOV7"/> and defines its properties.
        /// </summary>
        public ProfileBOV7(
          int id
        , string name
        , string description
        , string password
        , bool protectClient
        , bool protectClientExit
        , bool protectSettings
        , bool protectDefaultGroup
        , OrderModeV2 orderMode
        , int defaultGroupID
        , int favoriteID
        , string temperatureID
        , bool confirmations
        , DisplayFavoritesButtonsMode favoritesButtonsMode
        , bool displayOverviewMenuItem
        , bool displayGroupsMenuItem
        , bool displaySequencesMenuItem
        , bool displayCamerasMenuItem
        , bool displaySettingsMenuItem
        , bool displaySecurityMenuItem
        , string language
        , string backgroundID
        , bool isDefaultProfile
        , bool allowSequenceEdition
        , bool amPmMode
        , GraphicalThemes theme
        , long version
        , List<ProfileExtensionBO> extensions
        , byte[] customSort
        , byte[] camerasDashboard)
            : base(id, name, null)
        {
            // Same as the overload above, but customSort and camerasDashboard are stored as
            // passed, and null stays null.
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
            m_Confirmations = confirmations;
            m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
            m_DisplayOverviewMenuItem = displayOverviewMenuItem;
            m_DisplayGroupsMenuItem = displayGroupsMenuItem;
            m_DisplaySequencesMenuItem = displaySequencesMenuItem;
            m_DisplayCamerasMenuItem = displayCamerasMenuItem;
            m_DisplaySettingsMenuItem = displaySettingsMenuItem;
            m_DisplaySecurityMenuItem = displaySecurityMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            m_Extensions = extensions;
            // The byte arrays are kept by reference, so a later change to the caller's array also
            // shows up in this profile.
            m_CustomSort = customSort;
            m_CamerasDashboard = camerasDashboard;
            m_AmPmMode = amPmMode;
        }
        /// <summary>
        /// Convert v9 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV9 p)
        {
            // This constructor does not chain to a base constructor with arguments, so ID and Name
            // are set straight on the inherited fields.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            // Extensions, CustomSort and CamerasDashboard are reference copies, so the v9 source
            // and this profile share the same list and arrays.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
            m_AmPmMode = p.AmPmMode;
        }

        /// <summary>
        /// Convert v8 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV8 p)
        {
            // Every field maps one to one from v8, and the reference fields stay shared with the
            // source.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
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
        /// Copy a v7 profile.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV7 p)
        {
            // This is a shallow copy: Extensions, CustomSort and CamerasDashboard still point to
            // the same objects as in p.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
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
        /// Convert v6 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV6 p)
        {
            // AmPmMode is not read from v6 here, so it keeps the bool default, false, whatever the
            // source held.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
        }


        /// <summary>
        /// Convert v5 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV5 p)
        {
            // The v5 path never sets the cameras dashboard, and AmPmMode is left at false.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            // CamerasDashboard is always null after this conversion, which matches a manually
            // created profile.
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Convert v4 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV4 p)
        {
            // The v4 path sets no AmPmMode, so it stays false, and CamerasDashboard is null.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            // DisplaySecurityMenuItem is not read from v4, so converted profiles always show the
            // Security menu item.
            m_DisplaySecurityMenuItem = true;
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
        /// Convert v3 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV3 p)
        {
            // From v3 and older, the theme, version, extensions and custom sort are not read from
            // the source; fixed defaults are used instead.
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
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            // The Security menu item is forced visible, the same as in the v4 conversion.
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Converted profiles always get the HGR theme, whatever the source displayed.
            m_Theme = GraphicalThemes.HGR;
            // Version takes the current local time in ticks, so two conversions of the same v3
            // profile give different versions.
            m_Version = System.DateTime.Now.Ticks;
            // A fresh empty list, so later code can add extensions without checking for null.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Convert v2 to v7.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBOV2 p)
        {
            // v2 gives no exit protection, so ProtectClientExit is forced to true below; theme,
            // version and extensions use the same defaults as in the v3 path.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // Forced to true on every v2 conversion, so the client cannot be stopped after its
            // first minimization.
            m_ProtectClientExit = true;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = GraphicalThemes.HGR;
            // Version is stamped from the clock at conversion time, giving a value such as about
            // 6.3e17 ticks for a date in the 2000s.
            m_Version = System.DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Convert v1 bo to v7 bo.
        /// </summary>
        /// <param name="p"></param>
        public ProfileBOV7(ProfileBO p)
        {
            // v1 has no OrderModeV2, ProtectClientExit, security item, theme, extensions or custom
            // sort; each gets the fixed default shown below.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // Forced to true, the same as in the v2 conversion.
            m_ProtectClientExit = true; 
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // Every v1 profile is given GroupOrders as its order mode.
            m_OrderModeV2 = OrderModeV2.GroupOrders;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = GraphicalThemes.HGR;
            // Local clock ticks, so the result depends on the machine's time zone and clock.
            m_Version = System.DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Creates a new <see cref="ProfileBOV7"/> and defines its id
        /// </summary>
        /// <param name="id">
        /// Id of the <see cref="ProfileBOV7"/>
        /// </param>
        public ProfileBOV7(
          int id)
        {
            // Only the ID and an empty extension list are set; strings and CamerasDashboard stay
            // null, and every flag stays false.
            m_ID = id;
            // Extensions is created so callers can add to it without a null check.
            m_Extensions = new List<ProfileExtensionBO>();
            // DefaultGroupID and FavoriteID are left at 0, not -1, so this profile does not get
            // the "no group" or "no favorite bar" meaning of -1.
            m_CustomSort = null;
        }

        #endregion
        #region Methods

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>
        /// Description
        /// </value>
        public string Description
        {
            // Plain accessor with no validation; null is accepted.
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        /// <value>
        /// Password
        /// </value>
        public string Password
        {
            // The password is stored and returned exactly as given; nothing here changes it.
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// Gets or sets the ProtectClient.
        /// </summary>
        /// <value>
        /// ProtectClient
        /// </value>
        public bool ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }

        /// <summary>
        /// Gets or sets the ProtectClientExit.
        /// </summary>
        /// <value>
        /// ProtectClientExit
        /// </value>
        public bool ProtectClientExit
        {
            // The v1 and v2 conversions set this to true.
            get { return m_ProtectClientExit; }
            set { m_ProtectClientExit = value; }
        }

        /// <summary>
        /// Gets or sets the ProtectSettings.
        /// </summary>
        /// <value>
        /// ProtectSettings
        /// </value>
        public bool ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }

        /// <summary>
        /// Gets or sets the ProtectDefaultGroup.
        /// </summary>
        /// <value>
        /// ProtectDefaultGroup
        /// </value>
        public bool ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }

        /// <summary>
        /// Gets or sets the OrderModeV2.
        /// </summary>
        /// <value>
        /// OrderModeV2
        /// </value>
        public OrderModeV2 OrderModeV2
        {
            // The v1 conversion sets this to GroupOrders.
            get { return m_OrderModeV2; }
            set { m_OrderModeV2 = value; }
        }

        /// <summary>
        /// Gets or sets the DefaultGroupID.
        /// </summary>
        /// <value>
        /// DefaultGroupID
        /// </value>
        public int DefaultGroupID
        {
            // -1 selects the group treeview; no range check is made here.
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }

        /// <summary>
        /// Gets or sets the FavoriteID.
        /// </summary>
        /// <value>
        /// FavoriteID
        /// </value>
        public int FavoriteID
        {
            // -1 means no favorite bar is shown; other values are taken as they are.
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }

        /// <summary>
        /// Gets or sets the TemperatureID.
        /// </summary>
        /// <value>
        /// TemperatureID
        /// </value>
        public string TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }

        /// <summary>
        /// Gets or sets the Confirmations.
        /// </summary>
        /// <value>
        /// Confirmations
        /// </value>
        public bool Confirmations
        {
            get { return m_Confirmations; }
            set { m_Confirmations = value; }
        }

        /// <summary>
        /// Gets or sets the DisplayFavoritesButtonsMode.
        /// </summary>
        /// <value>
        /// DisplayFavoritesButtonsMode
        /// </value>
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }

        /// <summary>
        /// Gets or sets the DisplayOverviewMenuItem.
        /// </summary>
        /// <value>
        /// DisplayOverviewMenuItem
        /// </value>
        public bool DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the DisplayGroupsMenuItem.
        /// </summary>
        /// <value>
        /// DisplayGroupsMenuItem
        /// </value>
        public bool DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the DisplaySequencesMenuItem.
        /// </summary>
        /// <value>
        /// DisplaySequencesMenuItem
        /// </value>
        public bool DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the DisplayCamerasMenuItem.
        /// </summary>
        /// <value>
        /// DisplayCamerasMenuItem
        /// </value>
        public bool DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the DisplaySettingsMenuItem.
        /// </summary>
        /// <value>
        /// DisplaySettingsMenuItem
        /// </value>
        public bool DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the DisplaySecurityMenuItem.
        /// </summary>
        /// <value>
        /// DisplaySecurityMenuItem
        /// </value>
        public bool DisplaySecurityMenuItem
        {
            // The v1 to v4 conversions always set this to true.
            get { return m_DisplaySecurityMenuItem; }
            set { m_DisplaySecurityMenuItem = value; }
        }

        /// <summary>
        /// Gets or sets the Language.
        /// </summary>
        /// <value>
        /// Language
        /// </value>
        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        /// <summary>
        /// Gets or sets the BackgroundID.
        /// </summary>
        /// <value>
        /// BackgroundID
        /// </value>
        public string BackgroundID
        {
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }

        /// <summary>
        /// Return true if the profile is the default profile of the user.
        /// </summary>
        public bool IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }

        /// <summary>
        /// Return true if the profile can edit the name of sequence.
        /// </summary>
        public bool AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }

        /// <summary>
        /// Return true if the profile shall use AM/PM mode.
        /// </summary>
        public bool AmPmMode
        {
            // Conversions from v6 and older leave this false.
            get { return m_AmPmMode; }
            set { m_AmPmMode = value; }
        }

        /// <summary>
        /// Graphical theme of the user interface
        /// </summary>
        public GraphicalThemes Theme
        {
            // Conversions from v3 and older set this to HGR.
            get { return m_Theme; }
            set { m_Theme = value; }
        }

        /// <summary>
        /// List of the extensions of this profile
        /// </summary>
        public List<ProfileExtensionBO> Extensions
        {
            // This returns the stored list, not a copy, so a caller's changes alter the profile,
            // and the setter accepts null.
            get { return m_Extensions; }
            set { m_Extensions = value; }
        }

        /// <summary>
        /// Version of the profile.
        /// </summary>
        public long Version
        {
            // Conversions from v3 and older fill this with DateTime.Now.Ticks taken at conversion
            // time.
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Custom sort configuration encoded in base 64.
        /// </summary>
        public byte[] CustomSort
        {
            // The raw array is returned with no copy, and it may be null.
            get { return m_CustomSort; }
            set { m_CustomSort = value; }
        }

        /// <summary>
        /// Cameras dashboard configuration encoded in base64.
        /// Null for manual creation.
        /// Should only be set in the HOC Server or for full synchronization (synchronize cameras dashboards properties only, not camera dashboard settings and/or content)
        /// </summary>
        public byte[] CamerasDashboard
        {
            // Null is the normal state for profiles that are created or converted outside a full
            // synchronization.
            get { return m_CamerasDashboard; }
            set { m_CamerasDashboard = value; }
        }

        #endregion
    }
}
