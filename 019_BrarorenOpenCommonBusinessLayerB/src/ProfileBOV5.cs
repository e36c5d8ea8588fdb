using Braroren.Open.Common.Enumerations;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This profile can be built from the base profile and from V2 through V9. Fields that the
    /// source version lacks get fixed defaults: exit protection on, security menu item shown,
    /// Category ordering, Blue theme, an empty extensions list, no custom sort and a clock-based
    /// version. Newer sources map onto this shape field by field.
    /// </summary>
    [DataContract]
    public class ProfileBOV5 : AObjectBO
    {
        #region Attributes
        /// <summary>
        /// A description of the profile
        /// </summary>
        private string m_Description;
        /// <summary>
        /// The password to access this profile
        /// </summary>
        private string m_Password;
        /// <summary>
        /// A flag to protect the client
        /// </summary>
        private bool m_ProtectClient;
        /// <summary>
        /// A flag to protect the client exit
        /// </summary>
        private bool m_ProtectClientExit;
        /// <summary>
        /// A flag to protect the settings in this profile
        /// </summary>
        private bool m_ProtectSettings;
        /// <summary>
        /// A flag to protect the defaut group of this profile
        /// </summary>
        private bool m_ProtectDefaultGroup;
        /// <summary>
        /// The display mode for the devices
        /// </summary>
        private OrderModeV2 m_OrderModeV2;
        /// <summary>
        /// The ID of the default group to use
        /// </summary>
        private int m_DefaultGroupID;
        /// <summary>
        /// The ID of the favorites
        /// </summary>
        private int m_FavoriteID;
        /// <summary>
        /// The ID of the temperature to use
        /// </summary>
        private string m_TemperatureID;
        /// <summary>
        /// Confirmation to deactivate or activate patterns in the sequence manager
        /// </summary>
        private bool m_Confirmations;
        /// <summary>
        /// How the favorites buttons are refreshed 
        /// </summary>
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        /// <summary>
        /// Display the overview menu item
        /// </summary>
        private bool m_DisplayOverviewMenuItem;
        /// <summary>
        /// Display the groups menu item
        /// </summary>
        private bool m_DisplayGroupsMenuItem;
        /// <summary>
        /// Display the sequences menu item
        /// </summary>
        private bool m_DisplaySequencesMenuItem;
        /// <summary>
        /// Display the cameras menu item
        /// </summary>
        private bool m_DisplayCamerasMenuItem;
        /// <summary>
        /// Display the settings menu item
        /// </summary>
        private bool m_DisplaySettingsMenuItem;
        /// <summary>
        /// Display the security menu item
        /// </summary>
        private bool m_DisplaySecurityMenuItem;
        /// <summary>
        /// The language of the profile
        /// </summary>
        private string m_Language;
        /// <summary>
        /// The background color of this profile
        /// </summary>
        private string m_BackgroundID;
        /// <summary>
        /// Is the default profile
        /// </summary>
        private bool m_IsDefaultProfile;
        /// <summary>
        /// A flag to allow the sequence edition
        /// </summary>
        private bool m_AllowSequenceEdition;
        /// <summary>
        /// Theme ID used
        /// </summary>
        private GraphicalThemes m_Theme;
        /// <summary>
        /// A list of user defined attributes
        /// </summary>
        private List<ProfileExtensionBO> m_Extensions;
        /// <summary>
        /// the current version of the object
        /// This value is used for the synchronization
        /// </summary>
        private long m_Version;
        /// <summary>
        /// the custom sort to use
        /// </summary>
        private Byte[] m_CustomSort;
        #endregion

        #region Constructors
        public ProfileBOV5()
            : base()
        {
            // The list is created here so that a default-built profile has an empty, non-null
            // Extensions.
            m_Extensions = new List<ProfileExtensionBO>();
            // The custom sort starts unset. Only a source profile or the setter gives it a value.
            m_CustomSort = null;
        }

        /// <summary>
        /// The custom sort is not a parameter here, so it always starts null. The extensions list
        /// passed in is stored as given, and a null argument leaves Extensions null.
        /// </summary>
        public ProfileBOV5(int id, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings,
            bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem,
            bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, string language, string backgroundID,
            bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions)
            : base(id, name, null)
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
            // Set explicitly so every profile built here starts without a custom sort, whatever
            // the caller supplies.
            m_CustomSort = null;
        }

        /// <summary>
        /// No base constructor is named, so the parameterless base() runs before these assignments.
        /// The ID and name are then set directly through the inherited fields.
        /// </summary>
        public ProfileBOV5(ProfileBOV9 p)
        {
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
            // Extensions is a List and CustomSort is an array, so the reference is assigned, not
            // the contents. The new object and p share both, and a change made through either is
            // seen by the other. Extensions can also be null here if p's was null.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        public ProfileBOV5(ProfileBOV8 p)
        {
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
            // As for V9, Extensions and CustomSort are shared with p rather than duplicated.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        public ProfileBOV5(ProfileBOV7 p)
        {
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
            // As for V9, Extensions and CustomSort are shared with p rather than duplicated.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        public ProfileBOV5(ProfileBOV6 p)
        {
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
            // As for V9, Extensions and CustomSort are shared with p rather than duplicated.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        /// <summary>
        /// This constructor copies members one by one, so the result is a distinct object that
        /// still shares p's list and array.
        /// </summary>
        public ProfileBOV5(ProfileBOV5 p)
        {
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
            // This constructor copies members one by one, but the list and the byte array stay
            // shared with p. Editing either copy's extensions or custom sort affects both.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        public ProfileBOV5(ProfileBOV4 p)
        {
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
            // V4 has no security menu flag, so the item is shown by default. Round-tripping
            // through V4 therefore cannot carry a hidden security menu item.
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            // From V4 on, version, theme, extensions and custom sort are taken from p rather than
            // defaulted. Only the security menu flag has to be filled in.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
        }


        /// <summary>
        /// V3 has the exit flag but still lacks the security menu flag, theme, version, extensions
        /// and custom sort.
        /// </summary>
        public ProfileBOV5(ProfileBOV3 p)
        {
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
            // V3 lacks the security menu flag, so it defaults to shown, as it does for V4, V2 and
            // the base profile.
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Versions before V4 carry no theme, so Blue is the default.
            m_Theme = GraphicalThemes.Blue;
            // Profiles older than V4 carry no version, so one is stamped from the local clock at
            // conversion time. DateTime.Now.Ticks counts 100-nanosecond intervals, so two
            // conversions one second apart differ by 10,000,000. Because this field is used for
            // synchronization, a converted profile always looks newer than any version stamped
            // before the conversion ran.
            m_Version = DateTime.Now.Ticks;
            // A new empty list is made here, so Extensions is never null after converting from V3
            // or an older version.
            m_Extensions = new List<ProfileExtensionBO>();
            // No custom sort exists before V4, so none is set and the default ordering applies.
            m_CustomSort = null;
        }


        /// <summary>
        /// V2 already has OrderModeV2 but lacks the exit flag and everything from the security menu
        /// flag onward, except language, background, default-profile and sequence-edition settings,
        /// which are copied.
        /// </summary>
        public ProfileBOV5(ProfileBOV2 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // V2 has no exit-protection flag, so it is turned on. An upgraded V2 profile therefore
            // asks for protection on exit even if its client protection is off.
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
            // Default theme for V2, as for V3.
            m_Theme = GraphicalThemes.Blue;
            // Same clock-based version stamp as for V3. Converting the same V2 profile twice
            // produces two different versions.
            m_Version = DateTime.Now.Ticks;
            // Empty extensions list for V2, so callers can enumerate it without a null check.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
        }

        /// <summary>
        /// This is the oldest shape handled. It lacks the exit flag, ordering mode, security menu
        /// flag, theme, version, extensions and custom sort, and each of those is defaulted below.
        /// </summary>
        public ProfileBOV5(ProfileBO p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // The base profile has no exit-protection flag either, so it defaults to on, as it
            // does for V2.
            m_ProtectClientExit = true;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // The base profile has no OrderModeV2 value, so device ordering falls back to
            // Category. Every version from V2 up copies its own value instead.
            m_OrderModeV2 = OrderModeV2.Category;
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
            // Default theme for the base profile, as for V3 and V2.
            m_Theme = GraphicalThemes.Blue;
            // Same clock-based version stamp as for V3 and V2. The value depends on the machine's
            // local time, not on anything stored in the source profile.
            m_Version = DateTime.Now.Ticks;
            // Empty extensions list for the base profile.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
        }


        /// <summary>
        /// Only the ID, an empty extensions list and a null custom sort are set here. Every flag is
        /// left false, every string null, the version 0 and the theme at its enum default.
        /// </summary>
        public ProfileBOV5(int ID)
            : base()
        {
            m_ID = ID;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Accessor to the description
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        /// <summary>
        /// Accessor to the password
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// Accessor to the flag to protect the client
        /// </summary>
        public bool ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }

        /// <summary>
        /// Accessor to the flag to protect the client Exit
        /// </summary>
        public bool ProtectClientExit
        {
            get { return m_ProtectClientExit; }
            set { m_ProtectClientExit = value; }
        }

        /// <summary>
        /// Accessor to the flag to protect the client settings
        /// </summary>
        public bool ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }
        /// <summary>
        /// Accessor to the flag to protect the defaut group of this profile
        /// </summary>
        public bool ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }
        /// <summary>
        /// Accessor to store the order of the device
        /// </summary>
        public OrderModeV2 OrderModeV2
        {
            get { return m_OrderModeV2; }
            set { m_OrderModeV2 = value; }
        }
        /// <summary>
        /// Accessor the ID of the default device group
        /// </summary>
        public int DefaultGroupID
        {
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }

        /// <summary>
        /// Accessor the ID of the favorites
        /// </summary>
        public int FavoriteID
        {
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }

        /// <summary>
        /// Accessor to the ID of the temperature
        /// </summary>
        public string TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }
        /// <summary>
		/// Accessor to the sequence manager confirmation
		/// </summary>
        public bool Confirmations
        {
            get { return m_Confirmations; }
            set { m_Confirmations = value; }
        }

        /// <summary>
        /// Accessor to the display mode of the favorites buttons
        /// </summary>
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }

        /// <summary>
		/// Accessor to know if the overview menu item is displayed
		/// </summary>
        public bool DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }

        /// <summary>
		/// Accessor to know if the groups menu item is displayed
		/// </summary>
        public bool DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }

        /// <summary>
		/// Accessor to know if the sequences menu item is displayed
		/// </summary>
        public bool DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }

        /// <summary>
        /// Accessor to know if the cameras menu item is displayed
        /// </summary>
        public bool DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }

        /// <summary>
        /// Accessor to know if the settings menu item is displayed
        /// </summary>
        public bool DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }


        /// <summary>
        /// Accessor to know if the security menu item is displayed
        /// </summary>
        public bool DisplaySecurityMenuItem
        {
            get { return m_DisplaySecurityMenuItem; }
            set { m_DisplaySecurityMenuItem = value; }
        }

        /// <summary>
        /// Accessor to the language
        /// </summary>
        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        /// <summary>
        /// Accessor to the identifier of the background color
        /// </summary>
        public string BackgroundID
        {
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }

        /// <summary>
        /// Accessor to the flag to indicate if the profile is the default profile of not
        /// </summary>
        public bool IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }

        /// <summary>
        /// Accessor to the flag that allow sequence edition
        /// </summary>
        public bool AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }
        /// <summary>
        /// Accessor to the graphical theme
        /// </summary>
        public GraphicalThemes Theme
        {
            get { return m_Theme; }
            set { m_Theme = value; }
        }
        /// <summary>
        /// Accessor to the user defined attributes
        /// </summary>
        public List<ProfileExtensionBO> Extensions
        {
            get { return m_Extensions; }
            // The list is stored by reference. Setting it to null is accepted, and later readers
            // of Extensions then get null.
            set { m_Extensions = value; }
        }

        /// <summary>
        /// Accessor to the version
        /// </summary>
        public long Version
        {
            get { return m_Version; }
            // Conversions from V3 and older set this from the local clock, so compare versions
            // only as long tick counts.
            set { m_Version = value; }
        }
        
        /// <summary>
        /// Accessor to the custom sort
        /// </summary>
        public byte[] CustomSort
        {
            get { return this.m_CustomSort; }
            // The array is stored as given and is not copied. Later changes to the caller's array
            // show through this property.
            set { this.m_CustomSort = value; }
        }

        #endregion
    }
}
