using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;
#pragma warning disable 1591

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// ProfileBO representing a Profile in the Visu ui
    /// </summary>
    [DataContract]
    public class ProfileBO : AObjectBO
    {
        #region Private properties
        /// <summary>
        /// Stored as given by a constructor or setter; a null description stays null.
        /// </summary>
        private String m_Description;
        /// <summary>
        /// Kept as a plain string and returned unchanged by Password; this class does not transform
        /// it.
        /// </summary>
        private String m_Password;
        /// <summary>
        /// The three Protect flags sit next to each other in every constructor, so their order must
        /// match the source in each copy.
        /// </summary>
        private Boolean m_ProtectClient;
        private Boolean m_ProtectSettings;
        private Boolean m_ProtectDefaultGroup;
        /// <summary>
        /// Assigned by the full-parameter constructor and by no other constructor in this class.
        /// </summary>
        private OrderMode m_OrderModeV2;
        private Int32 m_DefaultGroupID;
        private Int32 m_FavoriteID;
        /// <summary>
        /// A string, unlike the Int32 DefaultGroupID and FavoriteID, so it is compared and stored
        /// as text.
        /// </summary>
        private String m_TemperatureID;
        private Boolean m_Confirmations;
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        /// <summary>
        /// The five Display...MenuItem flags are consecutive Booleans in the full constructor;
        /// swapping two arguments still compiles.
        /// </summary>
        private Boolean m_DisplayOverviewMenuItem;
        private Boolean m_DisplayGroupsMenuItem;
        private Boolean m_DisplaySequencesMenuItem;
        private Boolean m_DisplayCamerasMenuItem;
        private Boolean m_DisplaySettingsMenuItem;
        /// <summary>
        /// Forced to false when converting from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        private Boolean m_FullScreenMode;
        private String m_Language;
        /// <summary>
        /// Forced to ScreenTypes.Small when converting from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        private ScreenTypes m_ScreenType;
        private String m_BackgroundID;
        /// <summary>
        /// Among the copy constructors, only the ProfileBO overload reads this from its source.
        /// </summary>
        private Guid m_HmiID;
        private bool m_IsDefaultProfile;
        /// <summary>
        /// Holds 13 after any conversion from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        private int m_ScreenSensibility;

        /// <summary>
        /// The fields from here down form the layout group. The ProfileBOV4 to ProfileBOV9
        /// conversions replace them with fixed values, except m_AllowSequenceEdition.
        /// </summary>
        private VisibilityEnum m_FooterVisibility;
        private ItemSize m_ItemSize;
        private GroupView m_DefaultGroupView;
        private SequenceView m_DefaultSequenceView;
        /// <summary>
        /// Snapshot after conversion from ProfileBOV4, LiveView after conversion from ProfileBOV5
        /// to ProfileBOV9.
        /// </summary>
        private CameraView m_DefaultCameraView;
        /// <summary>
        /// Copied from every source type, including the versions whose other layout settings are
        /// fixed.
        /// </summary>
        private Boolean m_AllowSequenceEdition;
        #endregion // Private properties

        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ProfileBO()
        {
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="id">Profile identifier.</param>
        /// <param name="name">Profile name.</param>
        /// <param name="description">Profile description.</param>
        /// <param name="password">Profile password.</param>
        /// <param name="protectClient">Flag to protect client software.</param>
        /// <param name="protectSettings">Flag to protect client settings.</param>
        /// <param name="protectDefaultGroup">Flag to protect the default group.</param>
        /// <param name="orderMode">The order (by packages of devices or households).</param>
        /// <param name="defaultGroupID">The default group identifier.</param>
        /// <param name="favoriteID">The favorite group identifier.</param>
        /// <param name="temperatureID">The temperature group identifier.</param>
        /// <param name="confirmations">If the client asks for confirmation before every command.</param>
        /// <param name="favoritesButtonsMode">The display favorites buttons mode.</param>
        /// <param name="displayOverviewMenuItem">Flag to hide/show overview menu item.</param>
        /// <param name="displayGroupsMenuItem">Flag to hide/show groups menu item.</param>
        /// <param name="displaySequencesMenuItem">Flag to hide/show sequences menu item.</param>
        /// <param name="displayCamerasMenuItem">Flag to hide/show cameras menu item.</param>
        /// <param name="displaySettingsMenuItem">Flag to hide/show settings menu item.</param>
        /// <param name="fullScreenMode">Flag to set software in full screen mode.</param>
        /// <param name="language">The profile language.</param>
        /// <param name="screenType">The screen type.</param>
        /// <param name="backgroundID">The background image identifier.</param>
        /// <param name="isDefaultProfile">If the profile is the default one.</param>
        /// <param name="screenSensibility">The screen sensibility.</param>
        /// <param name="footerVisibility">Footer visibility mode</param>
        /// <param name="itemSize">Item size mode</param>
        /// <param name="defaultGroupView">The default groups view</param>
        /// <param name="defaultSequenceView">The default sequences view</param>
        /// <param name="defaultCameraView">The default cameras view</param>
        /// <param name="hmiId">Hmi Id</param>
        /// <param name="allowSequenceEdition">Flag to allow sequence edition.</param>
        public ProfileBO(Int32 id, String name, String description, String password, Boolean protectClient,
            Boolean protectSettings, Boolean protectDefaultGroup,
            OrderMode orderMode, Int32 defaultGroupID, Int32 favoriteID, String temperatureID, Boolean confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode,
            Boolean displayOverviewMenuItem, Boolean displayGroupsMenuItem,
            Boolean displaySequencesMenuItem, Boolean displayCamerasMenuItem, Boolean displaySettingsMenuItem,
            Boolean fullScreenMode,
            string language, ScreenTypes screenType, string backgroundID, bool isDefaultProfile, Guid hmiId, 
            int screenSensibility, VisibilityEnum footerVisibility, ItemSize itemSize, GroupView defaultGroupView, 
            SequenceView defaultSequenceView, CameraView defaultCameraView, Boolean allowSequenceEdition)
            : base(id, name, null)
        {
            // Id and name go to the base constructor, which also receives null as its third
            // argument. Every other argument is stored here as is, with no range or null checks.
            // Many parameters are adjacent Booleans or ints, so a caller that swaps two of them
            // gets no compile error.
            m_Description = description;
            m_Password = password;
            m_ProtectClient = protectClient;
            m_ProtectSettings = protectSettings;
            m_ProtectDefaultGroup = protectDefaultGroup;
            // The orderMode argument ends up only in this field. The OrderMode property returns a
            // constant and never reads it.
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
            m_FullScreenMode = fullScreenMode;
            m_Language = language;
            m_ScreenType = screenType;
            m_BackgroundID = backgroundID;
            // hmiId comes after isDefaultProfile in the parameter list, but it is stored here in
            // field order.
            m_HmiID = hmiId;
            m_IsDefaultProfile = isDefaultProfile;
            m_ScreenSensibility = screenSensibility;
            m_FooterVisibility = footerVisibility;
            m_ItemSize = itemSize;
            // The three default-view fields are assigned in a different order than they are
            // declared; each is independent, so the order has no effect.
            m_DefaultCameraView = defaultCameraView;
            m_DefaultGroupView = defaultGroupView;
            m_DefaultSequenceView = defaultSequenceView;
            m_AllowSequenceEdition = allowSequenceEdition;
        }

        /// <summary>
        /// Copy constructor from another ProfileBO
        /// </summary>
        /// <param name="p"></param>
        public ProfileBO(ProfileBO p)
        {
            // No base constructor is named, so the base's parameterless constructor runs first,
            // and then the inherited m_ID and m_Name are written directly. A null p throws
            // NullReferenceException here. String fields end up sharing p's references, which
            // behaves like a copy because strings are immutable.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // The order mode is not taken from p. On the copy, OrderMode still reports the same
            // constant as on any instance.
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
            m_FullScreenMode = p.FullScreenMode;
            m_Language = p.Language;
            m_ScreenType = p.ScreenType;
            m_BackgroundID = p.BackgroundID;
            // HmiID is read from the source only in this overload; the ProfileBOV2 to ProfileBOV9
            // overloads have no such line.
            m_HmiID = p.HmiID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = p.ScreenSensibility;
            m_FooterVisibility = p.FooterVisibility;
            m_ItemSize = p.ItemSize;
            m_DefaultCameraView = p.DefaultCameraView;
            m_DefaultGroupView = p.DefaultGroupView;
            m_DefaultSequenceView = p.DefaultSequenceView;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Copy constructor from another ProfileBOV2
        /// </summary>
        /// <param name="p"></param>
        public ProfileBO(ProfileBOV2 p)
        {
            // Converts a ProfileBOV2 by reading the same properties as the ProfileBO copy, layout
            // settings included. A null p throws at this line.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = p.FullScreenMode;
            m_Language = p.Language;
            m_ScreenType = p.ScreenType;
            m_BackgroundID = p.BackgroundID;
            // No HmiID is read here, so the new profile keeps the default Guid value until
            // something sets HmiID.
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = p.ScreenSensibility;
            m_FooterVisibility = p.FooterVisibility;
            m_ItemSize = p.ItemSize;
            m_DefaultCameraView = p.DefaultCameraView;
            m_DefaultGroupView = p.DefaultGroupView;
            m_DefaultSequenceView = p.DefaultSequenceView;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Copy constructor from another ProfileBOV3
        /// </summary>
        /// <param name="p"></param>
        public ProfileBO(ProfileBOV3 p)
        {
            // Same mapping as the ProfileBOV2 overload: every layout setting is read from p, and
            // HmiID keeps its default.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = p.FullScreenMode;
            m_Language = p.Language;
            m_ScreenType = p.ScreenType;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = p.ScreenSensibility;
            m_FooterVisibility = p.FooterVisibility;
            m_ItemSize = p.ItemSize;
            m_DefaultCameraView = p.DefaultCameraView;
            m_DefaultGroupView = p.DefaultGroupView;
            m_DefaultSequenceView = p.DefaultSequenceView;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Copy constructor from another ProfileBOV4
        /// </summary>
        /// <param name="p"></param>
        public ProfileBO(ProfileBOV4 p)
        {
            // Converts a ProfileBOV4. The first seventeen settings, Language, BackgroundID,
            // IsDefaultProfile and AllowSequenceEdition are read from p. FullScreenMode,
            // ScreenType, ScreenSensibility, FooterVisibility, ItemSize and the three default
            // views get fixed values instead.
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            // Fixed, so a source whose FullScreenMode is true still produces false.
            m_FullScreenMode = false;
            m_Language = p.Language;
            // Fixed at ScreenTypes.Small whatever the source describes.
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            // Fixed at 13. For example, converting a ProfileBOV4 and then reading
            // ScreenSensibility yields 13.
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            // This overload is the only one that uses Snapshot. The same input shape given to the
            // ProfileBOV5 overload ends with DefaultCameraView equal to LiveView.
            m_DefaultCameraView = CameraView.Snapshot;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            // AllowSequenceEdition is the one layout-group setting that is still read from the
            // source.
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Converts a ProfileBOV5 with the same mapping as the ProfileBOV4 overload, except that
        /// the default camera view is LiveView. The ProfileBOV6 to ProfileBOV9 overloads repeat
        /// this body, so changing a fixed default means editing each overload separately.
        /// </summary>
        public ProfileBO(ProfileBOV5 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            // Same fixed 13 as in the ProfileBOV4 conversion.
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            // LiveView here and in the ProfileBOV6 to ProfileBOV9 overloads, Snapshot only for
            // ProfileBOV4.
            m_DefaultCameraView = CameraView.LiveView;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Converts a ProfileBOV6 with exactly the mapping and fixed values of the ProfileBOV5
        /// overload.
        /// </summary>
        public ProfileBO(ProfileBOV6 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            // Fixed layout values start here and match the ProfileBOV5 overload one for one.
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.LiveView;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Converts a ProfileBOV7 with exactly the mapping and fixed values of the ProfileBOV5
        /// overload.
        /// </summary>
        public ProfileBO(ProfileBOV7 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.LiveView;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Converts a ProfileBOV8 with exactly the mapping and fixed values of the ProfileBOV5
        /// overload.
        /// </summary>
        public ProfileBO(ProfileBOV8 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.LiveView;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Converts a ProfileBOV9 with exactly the mapping and fixed values of the ProfileBOV5
        /// overload. A null p throws at the first property read.
        /// </summary>
        public ProfileBO(ProfileBOV9 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Small;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = VisibilityEnum.AlwaysVisible;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.LiveView;
            m_DefaultGroupView = GroupView.Lines;
            m_DefaultSequenceView = SequenceView.Lines;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="ID">Profile identifier.</param>
        public ProfileBO(Int32 ID)
        {
            // Only the inherited identifier is set. Every field of this class keeps its type's
            // default: null strings, false flags, 0 for ints and enums, and the default Guid. The
            // base's parameterless constructor decides the name.
            m_ID = ID;
        }

        #endregion // Constructors

        #region Accessors

        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Returns exactly what was stored, so a null password stays null.
        /// </summary>
        public String Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public Boolean ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }

        public Boolean ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }

        public Boolean ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }

        /// <summary>
        /// Not backed by a field, unlike the other accessors.
        /// </summary>
        public OrderMode OrderMode
        {
            // Returns Households in every case; neither the orderMode constructor argument nor an
            // assignment changes it.
            get { return OrderMode.Households; }
            // Assignments are accepted and discarded, so setting a value and reading it back still
            // gives Households.
            set {  }
        }

        /// <summary>
        /// Reads as 0 on a profile made with the identifier-only constructor.
        /// </summary>
        public Int32 DefaultGroupID
        {
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }

        public Int32 FavoriteID
        {
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }

        /// <summary>
        /// Text rather than a number, so code that compares it with DefaultGroupID or FavoriteID
        /// must convert one side.
        /// </summary>
        public String TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }

        public Boolean Confirmations
        {
            get { return m_Confirmations; }
            set { m_Confirmations = value; }
        }

        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }

        public Boolean DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }

        public Boolean DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }

        public Boolean DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }

        public Boolean DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }

        public Boolean DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }

        /// <summary>
        /// Reads false after any conversion from ProfileBOV4 to ProfileBOV9, and true only when a
        /// caller or an earlier source set it.
        /// </summary>
        public Boolean FullScreenMode
        {
            get { return m_FullScreenMode; }
            set { m_FullScreenMode = value; }
        }

        public String Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        /// <summary>
        /// Reads ScreenTypes.Small after conversion from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        public ScreenTypes ScreenType
        {
            get { return m_ScreenType; }
            set { m_ScreenType = value; }
        }

        public String BackgroundID
        {
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }

        /// <summary>
        /// Filled only by the full constructor, the ProfileBO copy or this setter. Profiles
        /// converted from ProfileBOV2 to ProfileBOV9 start with the default Guid here.
        /// </summary>
        public Guid HmiID
        {
            get { return m_HmiID; }
            set { m_HmiID = value; }
        }

        public bool IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }

        /// <summary>
        /// The setter accepts any int with no range check. Profiles converted from ProfileBOV4 to
        /// ProfileBOV9 read 13 until it is changed.
        /// </summary>
        public int ScreenSensibility
        {
            get { return m_ScreenSensibility; }
            set { m_ScreenSensibility = value; }
        }

        /// <summary>
        /// Reads AlwaysVisible after conversion from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        public VisibilityEnum FooterVisibility
        {
            get { return m_FooterVisibility; }
            set { m_FooterVisibility = value; }
        }

        /// <summary>
        /// Reads Small after conversion from ProfileBOV4 to ProfileBOV9.
        /// </summary>
        public ItemSize ItemSize
        {
            get { return m_ItemSize; }
            set { m_ItemSize = value; }
        }

        /// <summary>
        /// Reads Lines after conversion from ProfileBOV4 to ProfileBOV9, as does
        /// DefaultSequenceView.
        /// </summary>
        public GroupView DefaultGroupView
        {
            get { return m_DefaultGroupView; }
            set { m_DefaultGroupView = value; }
        }

        public SequenceView DefaultSequenceView
        {
            get { return m_DefaultSequenceView; }
            set { m_DefaultSequenceView = value; }
        }

        /// <summary>
        /// Depends on the source version: Snapshot for ProfileBOV4, LiveView for ProfileBOV5 to
        /// ProfileBOV9, and copied for the other sources.
        /// </summary>
        public CameraView DefaultCameraView
        {
            get { return m_DefaultCameraView; }
            set { m_DefaultCameraView = value; }
        }

        /// <summary>
        /// Copied from the source in every copy constructor, so it survives conversion from any
        /// version, unlike the fixed layout settings.
        /// </summary>
        public Boolean AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }
        #endregion // Accessors
    }
}
#pragma warning restore 1591
