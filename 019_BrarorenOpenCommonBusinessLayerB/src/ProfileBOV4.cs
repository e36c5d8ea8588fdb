/*
 * Holds one user profile's settings as a serializable business object and converts other profile
 * object types into this shape. The constructors come in three kinds. An empty one and an ID-only
 * one start with an empty extension list, a full constructor takes every value from the caller,
 * and there is one copy constructor per source type. Copies from ProfileBOV4 through ProfileBOV9
 * take every field as the source reports it. Copies from ProfileBOV3, ProfileBOV2 and ProfileBO
 * instead reset theme, version, extensions and custom sort to fixed starting values. The
 * properties are plain get/set pairs over the private fields with no validation, so any
 * consistency between fields is left to callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Serialization contract for a profile. The base AObjectBO supplies ID and Name through the
    /// inherited fields m_ID and m_Name, which every constructor below fills either through
    /// base(...) or by direct assignment after the base default constructor has run.
    /// </summary>
    [DataContract()]
    public class ProfileBOV4 : AObjectBO
    {
        private string m_Description;
        /// <summary>
        /// Kept exactly as passed in; nothing in this class transforms, masks or checks it.
        /// </summary>
        private string m_Password;
        /// <summary>
        /// The four Protect flags are independent booleans; no code here enforces any relation
        /// between them.
        /// </summary>
        private bool m_ProtectClient;
        private bool m_ProtectClientExit;
        private bool m_ProtectSettings;
        private bool m_ProtectDefaultGroup;
        /// <summary>
        /// Copied by most constructors, but the ProfileBO conversion sets it to a fixed value
        /// instead of reading the source.
        /// </summary>
        private OrderModeV2 m_OrderModeV2;
        /// <summary>
        /// Referenced IDs are stored unchecked; 0 is also the value left by the parameterless and
        /// ID-only constructors, so it cannot be told apart from an unset ID here.
        /// </summary>
        private int m_DefaultGroupID;
        private int m_FavoriteID;
        /// <summary>
        /// Kept as a string, unlike the int group and favorite IDs, and null after the
        /// parameterless and ID-only constructors.
        /// </summary>
        private string m_TemperatureID;
        private bool m_Confirmations;
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        /// <summary>
        /// Five menu-visibility flags, all false after the parameterless and ID-only constructors,
        /// since only the full and copy constructors assign them.
        /// </summary>
        private bool m_DisplayOverviewMenuItem;
        private bool m_DisplayGroupsMenuItem;
        private bool m_DisplaySequencesMenuItem;
        private bool m_DisplayCamerasMenuItem;
        private bool m_DisplaySettingsMenuItem;
        private string m_Language;
        private string m_BackgroundID;
        /// <summary>
        /// A per-object flag; this class does not ensure that just one profile is marked as
        /// default.
        /// </summary>
        private bool m_IsDefaultProfile;
        private bool m_AllowSequenceEdition;
        /// <summary>
        /// Set to GraphicalThemes.Classic by the ProfileBOV3, ProfileBOV2 and ProfileBO
        /// conversions; otherwise copied, passed in, or left at the enum's zero value.
        /// </summary>
        private GraphicalThemes m_Theme;
        /// <summary>
        /// Non-null after the parameterless, ID-only and older-type constructors, which create an
        /// empty list; the full constructor and the copies from ProfileBOV4 to ProfileBOV9 take
        /// whatever reference they are given, null included.
        /// </summary>
        private List<ProfileExtensionBO> m_Extensions;
        /// <summary>
        /// Either copied or passed in, or, in the ProfileBOV3, ProfileBOV2 and ProfileBO
        /// conversions, stamped with DateTime.Now.Ticks.
        /// </summary>
        private long m_Version;
        /// <summary>
        /// Raw bytes with no interpretation in this class; null unless the setter or one of the
        /// ProfileBOV4 to ProfileBOV9 copies supplies an array.
        /// </summary>
        private byte[] m_CustomSort;

        /// <summary>
        /// Starts with an empty extension list so callers can add to Extensions without a null
        /// check; every other field keeps its default: null strings, false flags, zero numbers and
        /// the enums' zero value.
        /// </summary>
        public ProfileBOV4()
            : base()
        {
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
        }

        /// <summary>
        /// Takes every value from the caller and passes id and name to AObjectBO with null as the
        /// third base argument. CustomSort is not a parameter and starts null, so a caller that
        /// needs it must set the property afterwards.
        /// </summary>
        public ProfileBOV4(int id, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID,
            string temperatureID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem,
            string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions)
            :base(id, name, null)
        {
            // Values are stored in parameter order; none is checked for null or range.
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
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            // Stores the caller's list itself, not a copy. Later changes through either reference
            // show in both, and a null argument leaves Extensions null.
            m_Extensions = extensions;
            m_CustomSort = null;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV4 p)
            : base()
        {
            // The base default constructor has already run, so ID and Name are overwritten here
            // from the source. A null p throws NullReferenceException at this first access.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            // This type's getters return the fields directly, so the new object shares the same
            // list and byte array with p. Adding an extension or editing a sort byte through one
            // profile is seen by the other.
            this.m_Extensions = p.Extensions;
            // Carries the custom sort across, unlike the ProfileBOV3, ProfileBOV2 and ProfileBO
            // conversions, which reset it to null.
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV5 p)
            : base()
        {
            // Same field-by-field copy as the ProfileBOV4 overload, with each value taken as
            // ProfileBOV5's properties return it and no defaults substituted.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            // The list and the byte array are assigned as references, so the result holds whatever
            // objects the source's getters return rather than new ones.
            this.m_Extensions = p.Extensions;
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV6 p)
            : base()
        {
            // Copies every field from ProfileBOV6 as its properties report it; a null p fails on
            // this first read.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            this.m_Extensions = p.Extensions;
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV7 p)
            : base()
        {
            // Copies every field from ProfileBOV7 as its properties report it, extensions and
            // custom sort included.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            this.m_Extensions = p.Extensions;
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV8 p)
            : base()
        {
            // Copies every field from ProfileBOV8 as its properties report it, in the same order
            // as the other copy overloads.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            this.m_Extensions = p.Extensions;
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV9 p)
            : base()
        {
            // Copies every field from ProfileBOV9 as its properties report it, with no fixed
            // defaults applied.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = p.Theme;
            this.m_Version = p.Version;
            this.m_Extensions = p.Extensions;
            this.m_CustomSort = p.CustomSort;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV3 p)
            : base()
        {
            // Conversion from ProfileBOV3. The first twenty-three values are copied, then theme,
            // version, extensions and custom sort get fixed starting values instead.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            this.m_ProtectClientExit = p.ProtectClientExit;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Each profile converted from this source starts on the Classic theme, whatever else
            // it carries.
            this.m_Theme = GraphicalThemes.Classic;
            // DateTime.Now.Ticks counts 100-nanosecond intervals of local time, so each conversion
            // gets a fresh stamp. Two conversions within the clock's resolution can receive the
            // same value, and a change of the local clock can move it backwards.
            this.m_Version = DateTime.Now.Ticks;
            // A new empty list, so the converted profile shares extensions with nothing and
            // Extensions is non-null.
            this.m_Extensions = new List<ProfileExtensionBO>();
            this.m_CustomSort = null;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBOV2 p)
            : base()
        {
            // Same as the ProfileBOV3 conversion except that ProtectClientExit is not read from
            // the source.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            // Forced to true, so profiles converted from ProfileBOV2 have client exit protected
            // regardless of their other protect flags.
            this.m_ProtectClientExit = true;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            this.m_OrderModeV2 = p.OrderModeV2;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = GraphicalThemes.Classic;
            // Fresh clock-based stamp, as in the ProfileBOV3 conversion.
            this.m_Version = DateTime.Now.Ticks;
            this.m_Extensions = new List<ProfileExtensionBO>();
            this.m_CustomSort = null;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProfileBOV4(ProfileBO p)
            : base()
        {
            // Differs from the ProfileBOV2 conversion only in the order mode, which is fixed
            // rather than copied.
            this.m_ID = p.ID;
            this.m_Name = p.Name;
            this.m_Description = p.Description;
            this.m_Password = p.Password;
            this.m_ProtectClient = p.ProtectClient;
            // Forced to true, as in the ProfileBOV2 conversion.
            this.m_ProtectClientExit = true;
            this.m_ProtectSettings = p.ProtectSettings;
            this.m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // Each profile converted from ProfileBO gets this one order mode, whatever the source
            // held.
            this.m_OrderModeV2 = OrderModeV2.BySectionsAndLaubsterTablet;
            this.m_DefaultGroupID = p.DefaultGroupID;
            this.m_FavoriteID = p.FavoriteID;
            this.m_TemperatureID = p.TemperatureID;
            this.m_Confirmations = p.Confirmations;
            this.m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            this.m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            this.m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            this.m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            this.m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            this.m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            this.m_Language = p.Language;
            this.m_BackgroundID = p.BackgroundID;
            this.m_IsDefaultProfile = p.IsDefaultProfile;
            this.m_AllowSequenceEdition = p.AllowSequenceEdition;
            this.m_Theme = GraphicalThemes.Classic;
            this.m_Version = DateTime.Now.Ticks;
            this.m_Extensions = new List<ProfileExtensionBO>();
            this.m_CustomSort = null;
        }

        /// <summary>
        /// Builds a stub carrying only an ID and an empty extension list. Name stays whatever the
        /// base default constructor leaves, and every setting has its default: null strings, false
        /// flags, and zero IDs and version.
        /// </summary>
        public ProfileBOV4(int ID)
            : base()
        {
            this.m_ID = ID;
            this.m_Extensions = new List<ProfileExtensionBO>();
            this.m_CustomSort = null;
        }

        #region Properties

        /// <summary>
        /// All properties below read and write the backing fields directly, with no validation or
        /// change notification, so assigning one never affects another field.
        /// </summary>
        public string Description
        {
            get { return this.m_Description; }
            set { this.m_Description = value; }
        }

        /// <summary>
        /// Returns and accepts the stored string as is; no masking or comparison happens here.
        /// </summary>
        public string Password
        {
            get { return this.m_Password; }
            set { this.m_Password = value; }
        }

        public bool ProtectClient
        {
            get { return this.m_ProtectClient; }
            set { this.m_ProtectClient = value; }
        }

        public bool ProtectClientExit
        {
            get { return this.m_ProtectClientExit; }
            set { this.m_ProtectClientExit = value; }
        }

        public bool ProtectSettings
        {
            get { return this.m_ProtectSettings; }
            set { this.m_ProtectSettings = value; }
        }

        public bool ProtectDefaultGroup
        {
            get { return this.m_ProtectDefaultGroup; }
            set { this.m_ProtectDefaultGroup = value; }
        }

        public OrderModeV2 OrderModeV2
        {
            get { return this.m_OrderModeV2; }
            set { this.m_OrderModeV2 = value; }
        }

        /// <summary>
        /// Accepts any int, including 0, which is also what the stub constructors leave behind.
        /// </summary>
        public int DefaultGroupID
        {
            get { return this.m_DefaultGroupID; }
            set { this.m_DefaultGroupID = value; }
        }

        public int FavoriteID
        {
            get { return this.m_FavoriteID; }
            set { this.m_FavoriteID = value; }
        }

        public string TemperatureID
        {
            get { return this.m_TemperatureID; }
            set { this.m_TemperatureID = value; }
        }

        public bool Confirmations
        {
            get { return this.m_Confirmations; }
            set { this.m_Confirmations = value; }
        }
        
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }

        public bool DisplayOverviewMenuItem
        {
            get { return this.m_DisplayOverviewMenuItem; }
            set { this.m_DisplayOverviewMenuItem = value; }
        }

        public bool DisplayGroupsMenuItem
        {
            get { return this.m_DisplayGroupsMenuItem; }
            set { this.m_DisplayGroupsMenuItem = value; }
        }

        public bool DisplaySequencesMenuItem
        {
            get { return this.m_DisplaySequencesMenuItem; }
            set { this.m_DisplaySequencesMenuItem = value; }
        }

        public bool DisplayCamerasMenuItem
        {
            get { return this.m_DisplayCamerasMenuItem; }
            set { this.m_DisplayCamerasMenuItem = value; }
        }

        public bool DisplaySettingsMenuItem
        {
            get { return this.m_DisplaySettingsMenuItem; }
            set { this.m_DisplaySettingsMenuItem = value; }
        }
        
        public string Language
        {
            get { return this.m_Language; }
            set { this.m_Language = value; }
        }

        public string BackgroundID
        {
            get { return this.m_BackgroundID; }
            set { this.m_BackgroundID = value; }
        }

        /// <summary>
        /// Setting this does not clear the flag on any other profile object.
        /// </summary>
        public bool IsDefaultProfile
        {
            get { return this.m_IsDefaultProfile; }
            set { this.m_IsDefaultProfile = value; }
        }

        public bool AllowSequenceEdition
        {
            get { return this.m_AllowSequenceEdition; }
            set { this.m_AllowSequenceEdition = value; }
        }

        public GraphicalThemes Theme
        {
            get { return this.m_Theme; }
            set { this.m_Theme = value; }
        }

        /// <summary>
        /// The setter replaces the list reference outright and accepts null. The getter hands out
        /// the live list, so callers adding to it change this profile and any copy sharing the
        /// list.
        /// </summary>
        public List<ProfileExtensionBO> Extensions
        {
            get { return this.m_Extensions; }
            set { this.m_Extensions = value; }
        }

        /// <summary>
        /// Nothing here updates Version when other properties change; callers decide when to assign
        /// a new value.
        /// </summary>
        public long Version
        {
            get { return this.m_Version; }
            set { this.m_Version = value; }
        }

        /// <summary>
        /// Returns the stored array itself, so writing into its bytes changes this profile without
        /// going through the setter.
        /// </summary>
        public byte[] CustomSort
        {
            get { return m_CustomSort; }
            set { m_CustomSort = value; }
        }
        #endregion
    }

}
