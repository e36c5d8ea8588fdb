/*
 * Holds one profile's settings as a data-contract business object. These cover text fields,
 * protection flags, menu visibility flags, display choices and identifiers, each exposed through a
 * get/set property with no checks. Besides a full-argument constructor and an ID-only one, it has
 * converting constructors that take ProfileBOV2, ProfileBO and ProfileBOV3 through ProfileBOV9 and
 * copy their values field by field. ProfileBOV2 and ProfileBOV3 sources are copied in full, a
 * ProfileBO source gets a fixed order mode, and ProfileBOV4 to ProfileBOV9 sources keep their
 * common settings but receive fixed display values instead of their own. No member depends on
 * another, so properties may be set in any order.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Derives from AObjectBO, whose m_ID and m_Name fields the converting constructors assign
    /// directly instead of passing them to the base constructor.
    /// </summary>
    [DataContract]
    public class ProfileBOV2 : AObjectBO
    {
        #region Private fields

        private string m_Description;
        /// <summary>
        /// Stored and copied as a plain string like the other text fields; nothing in this class
        /// transforms it.
        /// </summary>
        private string m_Password;
        private bool m_ProtectClient;
        private bool m_ProtectSettings;
        private bool m_ProtectDefaultGroup;
        /// <summary>
        /// Taken from the orderMode argument or the source's OrderModeV2, except when converting
        /// from ProfileBO, which yields FavoriteGroup.
        /// </summary>
        private OrderModeV2 m_OrderModeV2;
        /// <summary>
        /// Plain int with no range check; it stays 0 after the ID-only constructor, as does
        /// m_FavoriteID below.
        /// </summary>
        private int m_DefaultGroupID;
        private int m_FavoriteID;
        /// <summary>
        /// Unlike the two int identifiers above, this one is a string, so it is null after the
        /// ID-only or parameterless constructor; m_BackgroundID behaves the same way.
        /// </summary>
        private string m_TemperatureID;
        private bool m_Confirmations;
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        private bool m_DisplayOverviewMenuItem;
        private bool m_DisplayGroupsMenuItem;
        private bool m_DisplaySequencesMenuItem;
        private bool m_DisplayCamerasMenuItem;
        private bool m_DisplaySettingsMenuItem;
        /// <summary>
        /// Forced to false by the ProfileBOV4 to ProfileBOV9 conversions; only the full
        /// constructor, the ProfileBOV2, ProfileBO and ProfileBOV3 sources, or the setter can make
        /// it true.
        /// </summary>
        private bool m_FullScreenMode;
        private string m_Language;
        private ScreenTypes m_ScreenType;
        private string m_BackgroundID;
        private bool m_IsDefaultProfile;
        /// <summary>
        /// Unbounded int; the ProfileBOV4 to ProfileBOV9 conversions set it to 13 instead of
        /// reading the source.
        /// </summary>
        private int m_ScreenSensibility;
        /// <summary>
        /// This field and the four below receive fixed values in the ProfileBOV4 to ProfileBOV9
        /// conversions: Hide, Small, BigButtons, BigButtons and Thumbnails, in field order.
        /// </summary>
        private VisibilityEnum m_FooterVisibility;
        private ItemSize m_ItemSize;
        private GroupView m_DefaultGroupView;
        private SequenceView m_DefaultSequenceView;
        private CameraView m_DefaultCameraView;
        /// <summary>
        /// Copied from the source by every converting constructor, unlike the display fields above.
        /// </summary>
        private bool m_AllowSequenceEdition;

        #endregion

        #region constructors

        /// <summary>
        /// Leaves every field at its type default: null for strings, false for bools, 0 for ints
        /// and the zero value for enums.
        /// </summary>
        public ProfileBOV2() { }

        /// <summary>
        /// The only constructor that hands id and name to the base constructor. Every other
        /// argument is stored unchanged with no validation, so null strings and any
        /// screenSensibility value, negative ones included, are kept as given.
        /// </summary>
        public ProfileBOV2(int id, string name, string description, string password, bool protectClient, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool fullScreenMode, string language, ScreenTypes screenType, string backgroundID, bool isDefaultProfile, int screenSensibility, VisibilityEnum footerVisibility, ItemSize itemSize, GroupView defaultGroupView, SequenceView defaultSequenceView, CameraView defaultCameraView, bool allowSequenceEdition)
            : base(id, name)
        {
            m_Description = description;
            m_Password = password;
            m_ProtectClient = protectClient;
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
            m_FullScreenMode = fullScreenMode;
            m_Language = language;
            m_ScreenType = screenType;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_ScreenSensibility = screenSensibility;
            m_FooterVisibility = footerVisibility;
            m_ItemSize = itemSize;
            // The three view fields are assigned in a different order from their parameters; each
            // assignment is independent, so the order has no effect, but a new parameter must be
            // matched to its field by name, not position.
            m_DefaultCameraView = defaultCameraView;
            m_DefaultGroupView = defaultGroupView;
            m_DefaultSequenceView = defaultSequenceView;
            m_AllowSequenceEdition = allowSequenceEdition;
        }

        /// <summary>
        /// Copies another ProfileBOV2 through its properties after the parameterless AObjectBO
        /// constructor has run, then overwrites m_ID and m_Name. The fields of this class are
        /// bools, ints, enums or strings, and .NET strings are immutable, so later changes to
        /// either object do not show in the other. A null p throws NullReferenceException at the
        /// first read.
        /// </summary>
        public ProfileBOV2(ProfileBOV2 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
        /// Converts from ProfileBO by reading same-named properties for every field except the
        /// order mode, which p is never asked for.
        /// </summary>
        public ProfileBOV2(ProfileBO p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // Changing this constant alters the order mode of every profile converted from
            // ProfileBO, since no source value is consulted.
            m_OrderModeV2 = OrderModeV2.FavoriteGroup; 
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
        /// Same full copy as the ProfileBOV2 constructor: every field, display settings included,
        /// comes from the source's properties.
        /// </summary>
        public ProfileBOV2(ProfileBOV3 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
        /// Copies identity, protection, menu, language, background, confirmation and
        /// sequence-edition settings from the source, but gives the full-screen, screen-type,
        /// sensitivity, footer, item-size and default-view fields fixed values instead of reading
        /// them. Example: a ProfileBOV4 with any screen settings becomes a ProfileBOV2 with
        /// FullScreenMode false, ScreenType Normal, ScreenSensibility 13, footer hidden, Small
        /// items, Thumbnails camera view and BigButtons group and sequence views.
        /// </summary>
        public ProfileBOV2(ProfileBOV4 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            // Fixed value, not read from p; the same holds for the screen type, sensitivity,
            // footer, item size and the three view fields below.
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = Enumerations.ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Same mapping as the ProfileBOV4 constructor, field for field, including the fixed
        /// display values.
        /// </summary>
        public ProfileBOV2(ProfileBOV5 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = Enumerations.ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Same mapping as the ProfileBOV4 and ProfileBOV5 constructors; only the copied fields
        /// depend on the source.
        /// </summary>
        public ProfileBOV2(ProfileBOV6 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Same mapping again: source values for the shared settings, fixed values for the display
        /// fields.
        /// </summary>
        public ProfileBOV2(ProfileBOV7 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Same mapping as the ProfileBOV4 to ProfileBOV7 constructors; a null p throws at the
        /// first property read, as in every converting constructor.
        /// </summary>
        public ProfileBOV2(ProfileBOV8 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Last of the converting constructors. Each of the ProfileBOV4 to ProfileBOV9 constructors
        /// writes its own copy of the fixed display values, so a change to those defaults must be
        /// repeated in all six to keep the conversions consistent.
        /// </summary>
        public ProfileBOV2(ProfileBOV9 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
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
            m_FullScreenMode = false;
            m_Language = p.Language;
            m_ScreenType = ScreenTypes.Normal;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_ScreenSensibility = 13;
            m_FooterVisibility = Enumerations.VisibilityEnum.Hide;
            m_ItemSize = ItemSize.Small;
            m_DefaultCameraView = CameraView.Thumbnails;
            m_DefaultGroupView = GroupView.BigButtons;
            m_DefaultSequenceView = SequenceView.BigButtons;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
        }

        /// <summary>
        /// Sets only the identifier; m_Name is left as the parameterless base constructor leaves
        /// it, and every field here keeps its default, so any other setting must be given through
        /// the properties afterwards.
        /// </summary>
        public ProfileBOV2(int ID)
        {
            m_ID = ID;
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Like every property below, a plain pass-through to its field, with no validation,
        /// conversion or change notification.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public bool ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }

        public bool ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }

        public bool ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }

        /// <summary>
        /// The property shares its name with its enum type; C# still resolves
        /// OrderModeV2.FavoriteGroup in this class to the enum member, so the converting
        /// constructors compile.
        /// </summary>
        public OrderModeV2 OrderModeV2
        {
            get { return m_OrderModeV2; }
            set { m_OrderModeV2 = value; }
        }

        public int DefaultGroupID
        {
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }

        public int FavoriteID
        {
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }

        public string TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }

        /// <summary>
        /// The setter has a block body but does the same plain assignment as the other setters.
        /// </summary>
        public bool Confirmations
        {
            get { return m_Confirmations; }
            set
            {
                m_Confirmations = value;
            }
        }

        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }

        public bool DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }

        public bool DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }

        public bool DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }

        public bool DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }
        
        public bool DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }

        /// <summary>
        /// Setting this to true survives only until the object is rebuilt from a ProfileBOV4 to
        /// ProfileBOV9 source, which resets it to false.
        /// </summary>
        public bool FullScreenMode
        {
            get { return m_FullScreenMode; }
            set { m_FullScreenMode = value; }
        }

        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        public ScreenTypes ScreenType
        {
            get { return m_ScreenType; }
            set { m_ScreenType = value; }
        }

        public string BackgroundID
        {
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }

        public bool IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }

        /// <summary>
        /// Accepts any int, including 0 and negatives; the ProfileBOV4 to ProfileBOV9 conversions
        /// store 13 here.
        /// </summary>
        public int ScreenSensibility
        {
            get { return m_ScreenSensibility; }
            set { m_ScreenSensibility = value; }
        }

        public VisibilityEnum FooterVisibility
        {
            get { return m_FooterVisibility; }
            set { m_FooterVisibility = value; }
        }

        public ItemSize ItemSize
        {
            get { return m_ItemSize; }
            set { m_ItemSize = value; }
        }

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

        public CameraView DefaultCameraView
        {
            get { return m_DefaultCameraView; }
            set { m_DefaultCameraView = value; }
        }

        /// <summary>
        /// Carried over by every converting constructor, unlike the display fields that the
        /// ProfileBOV4 to ProfileBOV9 conversions reset.
        /// </summary>
        public bool AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }

        #endregion
    }
}
