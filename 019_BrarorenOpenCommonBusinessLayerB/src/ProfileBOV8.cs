/*
 * Holds one user profile's settings (protection flags, menu visibility, display and ordering
 * choices, extensions and two opaque byte payloads) as a data object derived from AObjectBO and
 * marked [DataContract]. Its constructors build a profile from explicit values, copy another
 * ProfileBOV8, or convert a ProfileBO, ProfileBOV2 through ProfileBOV7, or a ProfileBOV9. Each
 * conversion copies the fields its source has and fills the rest with fixed values: true for newer
 * menu flags, RedFeeling as the theme, the current clock ticks as the version, and empty or null
 * collections. Nothing here validates or clones input, so reference fields (the extension list and
 * byte arrays) are stored as handed in, and later changes through either holder show in both.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    ///     Store profiles for users.
    /// </summary>
    [DataContract]
    public class ProfileBOV8 : AObjectBO
    {
        #region Members

        /// <summary>
        ///     A detail on functionalities of this profile.
        /// </summary>
        private string m_Description;
        /// <summary>
        ///     If empty, means this profile is not protected.
        /// </summary>
        private string m_Password;
        /// <summary>
        ///     Indicates whether or not the client window will be displayed when the application opens further to the downloading of the user space.
        /// </summary>
        private bool m_ProtectClient;
        /// <summary>
        ///     Indicates whether the exit of the client associated with this profile, must be password-protected.
        /// </summary>
        private bool m_ProtectClientExit;
        /// <summary>
        ///     Indicates whether or not the setup section will be secured by password.
        /// </summary>
        private bool m_ProtectSettings;
        /// <summary>
        ///     Indicates if the default group and one of its children is protected by password.
        /// </summary>
        private bool m_ProtectDefaultGroup;
        /// <summary>
        ///     Screening mode list of buildings and privileged order of preferences and sequences of the display screen.
        /// </summary>
        private OrderModeV2 m_OrderModeV2;
        /// <summary>
        ///     Identifier of the group that must be selected when opening the application.
        /// </summary>
        private int m_DefaultGroupID;
        /// <summary>
        /// Not assigned by the parameterless or id-only constructors, so it stays 0 there; every
        /// other constructor copies it from its argument or source profile.
        /// </summary>
        private int m_FavoriteID;
        /// <summary>
        /// Kept as an opaque string and copied as is; it stays null when the parameterless or
        /// id-only constructor is used.
        /// </summary>
        private string m_TemperatureID;
        /// <summary>
        ///     Indicates whether or not the confirmation message will be displayed when executing an order destructive or irreversible.
        /// </summary>
        private bool m_Confirmations;
        /// <summary>
        ///     Display mode buttons toolbar favorites.
        /// </summary>
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        /// <summary>
        /// The menu flags default to false unless a constructor sets them; conversions from older
        /// profiles force DisplaySecurityMenuItem and DisplayEnergyMenuItem to true when the source
        /// has no such value.
        /// </summary>
        private bool m_DisplayOverviewMenuItem;
        private bool m_DisplayGroupsMenuItem;
        private bool m_DisplaySequencesMenuItem;
        private bool m_DisplayCamerasMenuItem;
        private bool m_DisplaySettingsMenuItem;
        private bool m_DisplaySecurityMenuItem;
        private bool m_DisplayEnergyMenuItem;
        /// <summary>
        /// Stored unchanged; nothing in this class checks the value's format or that it is
        /// non-null.
        /// </summary>
        private string m_Language;
        private string m_BackgroundID;
        /// <summary>
        /// Copied from every source and argument; nothing in this class keeps the flag unique
        /// across profiles.
        /// </summary>
        private bool m_IsDefaultProfile;
        private bool m_AllowSequenceEdition;
        /// <summary>
        /// Only the explicit constructors and the conversions from ProfileBOV7, ProfileBOV8 and
        /// ProfileBOV9 assign it; every other constructor leaves it at false.
        /// </summary>
        private bool m_AmPmMode;
        /// <summary>
        /// The conversions from ProfileBO, ProfileBOV2 and ProfileBOV3 set it to RedFeeling instead
        /// of reading the source.
        /// </summary>
        private GraphicalThemes m_Theme;
        /// <summary>
        ///     Profile extensions.
        /// </summary>
        private List<ProfileExtensionBO> m_Extensions;
        /// <summary>
        /// A long passed in or copied by most constructors; the conversions from ProfileBOV3 and
        /// older set it to DateTime.Now.Ticks at the moment of conversion, so two conversions run
        /// at different moments get different versions.
        /// </summary>
        private long m_Version;
        /// <summary>
        /// Opaque payload held by reference; it is null after the parameterless, id-only and first
        /// explicit constructors and after conversions from ProfileBOV3 and older.
        /// </summary>
        private byte[] m_CustomSort;
        /// <summary>
        /// Only the second explicit constructor and conversions from ProfileBOV6 and newer carry a
        /// value; every other constructor leaves it null.
        /// </summary>
        private byte[] m_CamerasDashboard;
        #endregion


        #region Constructors

        /// <summary>
        /// Builds an empty profile: strings stay null, flags false, ids 0, and the base part uses
        /// its parameterless constructor.
        /// </summary>
        public ProfileBOV8()
        {
            // Starting with an empty list rather than null lets callers add extensions to a fresh
            // profile without a null check.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Sets every setting from arguments and passes id and name to the base with null as its
        /// third argument; the two byte payloads are left null because this overload has no
        /// parameters for them.
        /// </summary>
        public ProfileBOV8(int id, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, bool amPmMode, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions)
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
            m_DisplayEnergyMenuItem = displayEnergyMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            // The list is stored as given, with no copy or null check, so a null argument leaves
            // Extensions null and the caller keeps sharing the same list.
            m_Extensions = extensions;
            // Set explicitly so this overload always yields null payloads, unlike the next
            // overload, which takes them as arguments.
            m_CustomSort = null;
            m_CamerasDashboard = null;
            // Assigned last, but every step is an independent field write, so the order of these
            // lines has no effect.
            m_AmPmMode = amPmMode;
        }

        /// <summary>
        /// Same as the previous overload but also takes the two byte payloads; use it when the sort
        /// and dashboard data must survive, since the shorter overload drops them.
        /// </summary>
        public ProfileBOV8(int id, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, bool amPmMode, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions, byte[] customSort, byte[] camerasDashboard)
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
            m_DisplayEnergyMenuItem = displayEnergyMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            m_Extensions = extensions;
            // The arrays are kept by reference, so writing into the caller's array later changes
            // this profile's data too.
            m_CustomSort = customSort;
            m_CamerasDashboard = camerasDashboard;
            m_AmPmMode = amPmMode;
        }

        /// <summary>
        /// Converts a ProfileBOV9 by reading each matching property; the base fields are written
        /// directly because no base constructor with arguments is called here.
        /// </summary>
        public ProfileBOV8(ProfileBOV9 p)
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
            // Not read from the source: the energy menu item is set to true whatever the
            // ProfileBOV9 holds.
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            // Takes whatever the source's Extensions returns; no new list is built here.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
            m_AmPmMode = p.AmPmMode;
        }

        /// <summary>
        /// Copy constructor; it copies field values one by one, so value-type settings become
        /// independent while reference fields end up shared.
        /// </summary>
        public ProfileBOV8(ProfileBOV8 p)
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
            m_DisplayEnergyMenuItem = p.DisplayEnergyMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            // The getter shown below returns the field itself, so both profiles hold the same List
            // instance and an extension added through one appears in the other.
            m_Extensions = p.Extensions;
            // Both byte arrays are shared with the source in the same way; clone them if the copy
            // must change independently.
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
            m_AmPmMode = p.AmPmMode;
        }
        
        /// <summary>
        /// Converts a ProfileBOV7, copying everything it offers and setting the energy menu item to
        /// true.
        /// </summary>
        public ProfileBOV8(ProfileBOV7 p)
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
            // The energy menu item gets a fixed true instead of a value from the source.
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
        /// Converts a ProfileBOV6; the energy menu item is set to true and AmPmMode is never
        /// assigned, so it stays false.
        /// </summary>
        public ProfileBOV8(ProfileBOV6 p)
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
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            // This is the last assignment; no AmPmMode line follows, which is why the converted
            // profile always reports AmPmMode as false.
            m_CamerasDashboard = p.CamerasDashboard;
        }

        /// <summary>
        /// Converts a ProfileBOV5; besides the fixed energy flag and the false AmPmMode, the
        /// cameras dashboard is not taken from the source.
        /// </summary>
        public ProfileBOV8(ProfileBOV5 p)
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
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            // The dashboard payload is cleared to null here rather than read from the ProfileBOV5.
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBOV4; both the security and the energy menu items are set to true, and
        /// AmPmMode stays false.
        /// </summary>
        public ProfileBOV8(ProfileBOV4 p)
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
            // Fixed to true instead of being read from the ProfileBOV4.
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
        /// Converts a ProfileBOV3; theme, version, extensions and both payloads are fixed values
        /// rather than read from the source.
        /// </summary>
        public ProfileBOV8(ProfileBOV3 p)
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
            m_DisplaySecurityMenuItem = true;
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Every profile converted by this constructor gets the RedFeeling theme.
            m_Theme = GraphicalThemes.RedFeeling;
            // Stamps the conversion time in ticks (100-nanosecond units of local time), so
            // converting the same ProfileBOV3 twice yields two different versions.
            m_Version = DateTime.Now.Ticks;
            // A new empty list, so a converted profile starts with no extensions but can take them
            // without a null check.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBOV2 with the same fixed values as the ProfileBOV3 conversion, and
        /// also sets exit protection to true.
        /// </summary>
        public ProfileBOV8(ProfileBOV2 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // Not read from the source: every profile converted from ProfileBOV2 has its client
            // exit protected.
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
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = GraphicalThemes.RedFeeling;
            m_Version = DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts the oldest ProfileBO shape; besides the fixed values of the ProfileBOV2
        /// conversion, the ordering mode is also fixed.
        /// </summary>
        public ProfileBOV8(ProfileBO p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = true;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // Set to OrderModeV2.Themes because no value is read from the ProfileBO for it.
            m_OrderModeV2 = OrderModeV2.Themes;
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
            m_DisplayEnergyMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Same fixed theme as the other conversions from old profiles.
            m_Theme = GraphicalThemes.RedFeeling;
            m_Version = DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Sets only the id; the name and every setting keep their defaults (null strings, false
        /// flags, 0 ids), and CamerasDashboard is also null because it is never assigned.
        /// </summary>
        public ProfileBOV8(int id)
        {
            m_ID = id;
            m_Extensions = new List<ProfileExtensionBO>();
            // Redundant with the default value of the field, but states outright that a profile
            // built from an id has no sort payload.
            m_CustomSort = null;
        }

        #endregion


        #region Properties

        /// <summary>
        ///     Get or set the description.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        /// <summary>
        ///     Get or set the password.
        /// </summary>
        public string Password
        {
            // Returns the stored value unchanged; callers check for an empty string themselves to
            // know whether the profile is protected.
            get { return m_Password; }
            set {
                // Stores the value exactly as given; no transformation or validation happens here.
                m_Password = value; }
        }
        /// <summary>
        ///     Get or set if the client is protected.
        /// </summary>
        public bool ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }
        /// <summary>
        ///     Get or set if the Close is protected.
        /// </summary>
        public bool ProtectClientExit
        {
            get { return m_ProtectClientExit; }
            set { m_ProtectClientExit = value; }
        }
        /// <summary>
        ///     Get or set if the settings are protected.
        /// </summary>
        public bool ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }
        /// <summary>
        ///     Get or set if the default group and its children are protected.
        /// </summary>
        public bool ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }
        /// <summary>
        ///     Get or set OrderModeV2
        /// </summary>
        public OrderModeV2 OrderModeV2
        {
            get { return m_OrderModeV2; }
            set { m_OrderModeV2 = value; }
        }
        /// <summary>
        ///     Get or set the identifier of the default group.
        /// </summary>
        public int DefaultGroupID
        {
            // Any int is accepted; nothing here checks that a group with this id exists.
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }
        /// <summary>
        ///     Get or set the identifier of the favorite associated to the profile.
        /// </summary>
        public int FavoriteID
        {
            // No range check; 0 is what the parameterless and id-only constructors leave here.
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }
        /// <summary>
        ///     Get or set the identifier of the temperature associated to the profile.
        /// </summary>
        public string TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }
        /// <summary>
        ///     Get or set true if confirmations should be asked when dangerous operation else false.
        /// </summary>
        public bool Confirmations
        {
            get { return m_Confirmations; }
            set { m_Confirmations = value; }
        }
        /// <summary>
        ///     Display mode buttons toolbar favorites.
        /// </summary>
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }
        /// <summary>
        ///     Get or set if the overview menu item is displayed.
        /// </summary>
        public bool DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the groups menu item is displayed.
        /// </summary>
        public bool DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the sequences menu item is displayed.
        /// </summary>
        public bool DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the cameras menu item is displayed.
        /// </summary>
        public bool DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the settings menu item is displayed.
        /// </summary>
        public bool DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the security menu item is displayed.
        /// </summary>
        public bool DisplaySecurityMenuItem
        {
            get { return m_DisplaySecurityMenuItem; }
            set { m_DisplaySecurityMenuItem = value; }
        }
        /// <summary>
        ///     Get or set if the energy menu item is displayed.
        /// </summary>
        public bool DisplayEnergyMenuItem
        {
            // Profiles converted from any earlier shape, and from ProfileBOV9, read true here
            // unless it is set afterwards; only the explicit and copy constructors carry a false
            // value.
            get { return m_DisplayEnergyMenuItem; }
            set { m_DisplayEnergyMenuItem = value; }
        }
        /// <summary>
        ///     Get or set the language of the profile.
        /// </summary>
        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }
        public string BackgroundID
        {
            // Opaque identifier string returned as stored; null unless a constructor or the setter
            // provides one.
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }
        public bool IsDefaultProfile
        {
            // Plain flag with no coordination with other profiles; setting it on one profile does
            // not clear it on others.
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }
        public bool AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }
        public bool AmPmMode
        {
            // Reads false for profiles converted from ProfileBOV6 or older, since those
            // constructors never assign it.
            get { return m_AmPmMode; }
            set { m_AmPmMode = value; }
        }
        public GraphicalThemes Theme
        {
            // Returns RedFeeling for profiles converted from ProfileBOV3, ProfileBOV2 or ProfileBO
            // unless it is changed afterwards.
            get { return m_Theme; }
            set { m_Theme = value; }
        }
        /// <summary>
        ///     Get or set the profile extensions.
        /// </summary>
        public List<ProfileExtensionBO> Extensions
        {
            // Returns the live list, so adding or removing through the getter changes this profile
            // directly; the setter accepts null, after which callers must check before iterating.
            get { return m_Extensions; }
            set { m_Extensions = value; }
        }

        public long Version
        {
            // Plain stored number; nothing here increments it when other settings change, so
            // callers that need a new version must set it.
            get { return m_Version; }
            set { m_Version = value; }
        }

        public byte[] CustomSort
        {
            // Returns the array itself, not a copy, so writing into the result changes the stored
            // payload; it may be null.
            get { return m_CustomSort; }
            set { m_CustomSort = value; }
        }

        public byte[] CamerasDashboard
        {
            // Same sharing rule as CustomSort; it is null for profiles converted from ProfileBOV5
            // or older and for the first explicit constructor.
            get { return m_CamerasDashboard; }
            set { m_CamerasDashboard = value; }
        }
        #endregion
    }
}
