using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Data contact to manage a profile.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV2
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2" /> class.
        /// </summary>
        public ProfileDataContractV2()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2" /> class.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <param name="Name">The name.</param>
        /// <param name="Description">The description.</param>
        /// <param name="Password">The password.</param>
        /// <param name="ProtectClient">if set to <c>true</c>, client is protected.</param>
        /// <param name="ProtectSettings">if set to <c>true</c>, settings are protected.</param>
        /// <param name="ProtectDefaultGroup">if set to <c>true</c>, default group is protected.</param>
        /// <param name="OrderMode">The order mode.</param>
        /// <param name="DefaultGroupID">ID of the default group.</param>
        /// <param name="FavoriteID">ID of the favorite.</param>
        /// <param name="RoomTemperatureID">ID of the room temperature.</param>
        /// <param name="Confirmations">if set to <c>true</c>, confirmations for actions are displayed.</param>
        /// <param name="favoritesButtonsMode">The display favorites buttons mode.</param>
        /// <param name="DisplayOverviewMenuItem">if set to <c>true</c> overview menu item will be displayed.</param>
        /// <param name="DisplayGroupsMenuItem">if set to <c>true</c> groups menu item will be displayed.</param>
        /// <param name="DisplaySequencesMenuItem">if set to <c>true</c> sequences menu item will be displayed.</param>
        /// <param name="DisplayCamerasMenuItem">if set to <c>true</c> cameras menu item will be displayed.</param>
        /// <param name="DisplaySettingsMenuItem">if set to <c>true</c> settings menu item will be displayed.</param>
        /// <param name="FullScreenMode">if set to <c>true</c> te application starts in full screen mode</param>
        /// <param name="Language">The language for application labels.</param>
        /// <param name="screenType">Type of the screen.</param>
        /// <param name="BackgroundID">ID of background</param>
        /// <param name="IsDefaultProfile">if set to <c>true</c> profile is the default one</param>
        /// <param name="ScreenSensibility">The user screen sensibility value</param>
        /// <param name="FooterVisibility">The behavior of footer menus (autohide or not)</param>
        /// <param name="ItemSize">The size of the favorite buttons, groups, sequences and cameras</param>
        /// <param name="DefaultGroupView">The view mode for groups</param>
        /// <param name="DefaultSequenceView">The view mode for sequences</param>
        /// <param name="DefaultCameraView">The view mode for cameras</param>
        /// <param name="AllowSequenceEdition">Is the profile allow sequence edition (or just choosing)</param>
        public ProfileDataContractV2(int id, string name, string description, string password, bool protectClient, bool protectSettings, bool protectDefaultGroup,
            OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool fullScreenMode, string language, 
            ScreenTypes screenType, string backgroundID, bool isDefaultProfile, int screenSensibility, VisibilityEnum footerVisibility, ItemSize itemSize, GroupView defaultGroupView, SequenceView defaultSequenceView, CameraView defaultCameraView, bool allowSequenceEdition)
        {
            // Every member except Error is copied verbatim from the arguments, so this is the only
            // constructor that carries the caller's FullScreenMode, ScreenType, ScreenSensibility
            // and view settings.
            ID = id;
            Name = name;
            Description = description;
            Password = password;
            ProtectClient = protectClient;
            ProtectSettings = protectSettings;
            ProtectDefaultGroup = protectDefaultGroup;
            OrderMode = orderMode;
            DefaultGroupID = defaultGroupID;
            FavoriteID = favoriteID;
            TemperatureID = temperatureID;
            Confirmations = confirmations;
            DisplayFavoritesButtonsMode = favoritesButtonsMode;
            DisplayOverviewMenuItem = displayOverviewMenuItem;
            DisplayGroupsMenuItem = displayGroupsMenuItem;
            DisplaySequencesMenuItem = displaySequencesMenuItem;
            DisplayCamerasMenuItem = displayCamerasMenuItem;
            DisplaySettingsMenuItem = displaySettingsMenuItem;
            FullScreenMode = fullScreenMode;
            Language = language;
            ScreenType = screenType;
            BackgroundID = backgroundID;
            IsDefaultProfile = isDefaultProfile;
            ScreenSensibility = screenSensibility;
            FooterVisibility = footerVisibility;
            ItemSize = itemSize;
            DefaultGroupView = defaultGroupView;
            DefaultSequenceView = defaultSequenceView;
            DefaultCameraView = defaultCameraView;
            AllowSequenceEdition = allowSequenceEdition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2"/> class.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public ProfileDataContractV2(ProfileBOV5 profile)
        {
            // The constructors taking ProfileBOV5 through ProfileBOV9 set the same fields in the
            // same way; a change to one must be repeated in all five or the mapping will depend on
            // the business object's type.
            ID = profile.ID;
            Name = profile.Name;
            Description = profile.Description;
            Password = profile.Password;
            ProtectClient = profile.ProtectClient;
            ProtectSettings = profile.ProtectSettings;
            ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // The business object exposes the order mode as OrderModeV2, which maps to the
            // OrderMode member here.
            OrderMode = profile.OrderModeV2;
            DefaultGroupID = profile.DefaultGroupID;
            FavoriteID = profile.FavoriteID;
            TemperatureID = profile.TemperatureID;
            Confirmations = profile.Confirmations;
            DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // The profile's own value is ignored; every profile built from a business object
            // reports full screen mode as true.
            FullScreenMode = true;
            Language = profile.Language;
            // Screen type is always Desktop here, whatever the source profile holds.
            ScreenType = ScreenTypes.Desktop;
            BackgroundID = profile.BackgroundID;
            IsDefaultProfile = profile.IsDefaultProfile;
            // Screen sensibility is always 13 here rather than a value from the profile.
            ScreenSensibility = 13;
            // Footer visibility, item size and the three default views come from
            // DefaultDataProvider, not from the profile, so per-profile values for these are not
            // carried by this constructor.
            FooterVisibility = DefaultDataProvider.DefaultScreenFooterVisibility;
            ItemSize = DefaultDataProvider.DefaultDisplayItemsSize;
            DefaultGroupView = DefaultDataProvider.DefaultGroupView;
            DefaultSequenceView = DefaultDataProvider.DefaultSequenceView;
            DefaultCameraView = DefaultDataProvider.DefaultCameraView;
            AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2"/> class.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public ProfileDataContractV2(ProfileBOV6 profile)
        {
            // Same mapping as the ProfileBOV5 constructor: FullScreenMode true, ScreenType
            // Desktop, ScreenSensibility 13, display settings from DefaultDataProvider.
            ID = profile.ID;
            Name = profile.Name;
            Description = profile.Description;
            Password = profile.Password;
            ProtectClient = profile.ProtectClient;
            ProtectSettings = profile.ProtectSettings;
            ProtectDefaultGroup = profile.ProtectDefaultGroup;
            OrderMode = profile.OrderModeV2;
            DefaultGroupID = profile.DefaultGroupID;
            FavoriteID = profile.FavoriteID;
            TemperatureID = profile.TemperatureID;
            Confirmations = profile.Confirmations;
            DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Forced value, independent of the profile.
            FullScreenMode = true;
            Language = profile.Language;
            ScreenType = ScreenTypes.Desktop;
            BackgroundID = profile.BackgroundID;
            IsDefaultProfile = profile.IsDefaultProfile;
            // Fixed sensibility of 13, as in the other business-object constructors.
            ScreenSensibility = 13;
            FooterVisibility = DefaultDataProvider.DefaultScreenFooterVisibility;
            ItemSize = DefaultDataProvider.DefaultDisplayItemsSize;
            DefaultGroupView = DefaultDataProvider.DefaultGroupView;
            DefaultSequenceView = DefaultDataProvider.DefaultSequenceView;
            DefaultCameraView = DefaultDataProvider.DefaultCameraView;
            AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2"/> class.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public ProfileDataContractV2(ProfileBOV7 profile)
        {
            // Same mapping as the ProfileBOV5 constructor: FullScreenMode true, ScreenType
            // Desktop, ScreenSensibility 13, display settings from DefaultDataProvider.
            ID = profile.ID;
            Name = profile.Name;
            Description = profile.Description;
            Password = profile.Password;
            ProtectClient = profile.ProtectClient;
            ProtectSettings = profile.ProtectSettings;
            ProtectDefaultGroup = profile.ProtectDefaultGroup;
            OrderMode = profile.OrderModeV2;
            DefaultGroupID = profile.DefaultGroupID;
            FavoriteID = profile.FavoriteID;
            TemperatureID = profile.TemperatureID;
            Confirmations = profile.Confirmations;
            DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Forced value, independent of the profile.
            FullScreenMode = true;
            Language = profile.Language;
            ScreenType = ScreenTypes.Desktop;
            BackgroundID = profile.BackgroundID;
            IsDefaultProfile = profile.IsDefaultProfile;
            // Fixed sensibility of 13, as in the other business-object constructors.
            ScreenSensibility = 13;
            FooterVisibility = DefaultDataProvider.DefaultScreenFooterVisibility;
            ItemSize = DefaultDataProvider.DefaultDisplayItemsSize;
            DefaultGroupView = DefaultDataProvider.DefaultGroupView;
            DefaultSequenceView = DefaultDataProvider.DefaultSequenceView;
            DefaultCameraView = DefaultDataProvider.DefaultCameraView;
            AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2"/> class.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public ProfileDataContractV2(ProfileBOV8 profile)
        {
            // Same mapping as the ProfileBOV5 constructor: FullScreenMode true, ScreenType
            // Desktop, ScreenSensibility 13, display settings from DefaultDataProvider.
            ID = profile.ID;
            Name = profile.Name;
            Description = profile.Description;
            Password = profile.Password;
            ProtectClient = profile.ProtectClient;
            ProtectSettings = profile.ProtectSettings;
            ProtectDefaultGroup = profile.ProtectDefaultGroup;
            OrderMode = profile.OrderModeV2;
            DefaultGroupID = profile.DefaultGroupID;
            FavoriteID = profile.FavoriteID;
            TemperatureID = profile.TemperatureID;
            Confirmations = profile.Confirmations;
            DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Forced value, independent of the profile.
            FullScreenMode = true;
            Language = profile.Language;
            ScreenType = ScreenTypes.Desktop;
            BackgroundID = profile.BackgroundID;
            IsDefaultProfile = profile.IsDefaultProfile;
            // Fixed sensibility of 13, as in the other business-object constructors.
            ScreenSensibility = 13;
            FooterVisibility = DefaultDataProvider.DefaultScreenFooterVisibility;
            ItemSize = DefaultDataProvider.DefaultDisplayItemsSize;
            DefaultGroupView = DefaultDataProvider.DefaultGroupView;
            DefaultSequenceView = DefaultDataProvider.DefaultSequenceView;
            DefaultCameraView = DefaultDataProvider.DefaultCameraView;
            AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV2"/> class.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public ProfileDataContractV2(ProfileBOV9 profile)
        {
            // Same mapping as the ProfileBOV5 constructor: FullScreenMode true, ScreenType
            // Desktop, ScreenSensibility 13, display settings from DefaultDataProvider.
            ID = profile.ID;
            Name = profile.Name;
            Description = profile.Description;
            Password = profile.Password;
            ProtectClient = profile.ProtectClient;
            ProtectSettings = profile.ProtectSettings;
            ProtectDefaultGroup = profile.ProtectDefaultGroup;
            OrderMode = profile.OrderModeV2;
            DefaultGroupID = profile.DefaultGroupID;
            FavoriteID = profile.FavoriteID;
            TemperatureID = profile.TemperatureID;
            Confirmations = profile.Confirmations;
            DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Forced value, independent of the profile.
            FullScreenMode = true;
            Language = profile.Language;
            ScreenType = ScreenTypes.Desktop;
            BackgroundID = profile.BackgroundID;
            IsDefaultProfile = profile.IsDefaultProfile;
            // Fixed sensibility of 13, as in the other business-object constructors.
            ScreenSensibility = 13;
            FooterVisibility = DefaultDataProvider.DefaultScreenFooterVisibility;
            ItemSize = DefaultDataProvider.DefaultDisplayItemsSize;
            DefaultGroupView = DefaultDataProvider.DefaultGroupView;
            DefaultSequenceView = DefaultDataProvider.DefaultSequenceView;
            DefaultCameraView = DefaultDataProvider.DefaultCameraView;
            // Error is not set by any constructor and stays null unless assigned afterwards.
            AllowSequenceEdition = profile.AllowSequenceEdition;
        }


        #endregion

        #region Public Members
        /// <summary>
        /// Gets or sets ID of the profile.
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataMember]
        public string Password;

        /// <summary>
        /// Gets or sets a value indicating whether client is protected.
        /// </summary>
        [DataMember]
        public bool ProtectClient;

        /// <summary>
        /// Gets or sets a value indicating whether settings are protected.
        /// </summary>
        [DataMember]
        public bool ProtectSettings;

        /// <summary>
        /// Gets or sets a value indicating whether default group is protected.
        /// </summary>
        [DataMember]
        public bool ProtectDefaultGroup;

        /// <summary>
        /// Gets or sets the order mode.
        /// </summary>
        [DataMember]
        public OrderModeV2 OrderMode;

        /// <summary>
        /// Gets or sets ID of the default group.
        /// </summary>
        [DataMember]
        public int DefaultGroupID;

        /// <summary>
        /// Gets or sets the ID of the favorite.
        /// </summary>
        [DataMember]
        public int FavoriteID;

        /// <summary>
        /// Gets or sets the ID of the room temperature.
        /// </summary>
        [DataMember]
        public string TemperatureID;

        /// <summary>
        /// Gets or sets a value indicating whether confirmations for actions are displayed.
        /// </summary>
        [DataMember]
        public bool Confirmations;

        /// <summary>
        /// Gets or sets the display favorites buttons mode.
        /// </summary>
        [DataMember]
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode;

        /// <summary>
        /// dette value set if overview menu item will be displayed
        /// </summary>
        [DataMember]
        public bool DisplayOverviewMenuItem;

        /// <summary>
        /// dette value set if groups menu item will be displayed
        /// </summary>
        [DataMember]
        public bool DisplayGroupsMenuItem;

        /// <summary>
        /// dette value set if sequences menu item will be displayed
        /// </summary>
        [DataMember]
        public bool DisplaySequencesMenuItem;

        /// <summary>
        /// dette value set if cameras menu item will be displayed
        /// </summary>
        [DataMember]
        public bool DisplayCamerasMenuItem;

        /// <summary>
        /// dette value set if settings menu item will be displayed
        /// </summary>
        [DataMember]
        public bool DisplaySettingsMenuItem;

        /// <summary>
        /// Gets or sets a value indicating whether [full screen mode].
        /// </summary>
        /// <value><c>true</c> if [full screen mode]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool FullScreenMode;

        /// <summary>
        /// Gets or sets the language for application labels.
        /// </summary>
        [DataMember]
        public string Language;

        /// <summary>
        /// Gets or sets the type of the screen.
        /// </summary>
        [DataMember]
        public ScreenTypes ScreenType;

        /// <summary>
        /// Gets or sets the id of the background
        /// </summary>
        [DataMember]
        public string BackgroundID;

        /// <summary>
        /// Gets or sets a value indicating whether this value set if the profile is the default one
        /// </summary>
        [DataMember]
        public bool IsDefaultProfile;

        /// <summary>
        /// Gets or sets the screen sensibility of a user profile
        /// </summary>
        [DataMember]
        public int ScreenSensibility;

        /// <summary>
        /// Gets or sets the type of the behavior of menus (autohide or not)
        /// </summary>
        [DataMember]
        public VisibilityEnum FooterVisibility;

        /// <summary>
        /// Gets or sets the size of the favorite buttons, groups, sequences and cameras
        /// </summary>
        [DataMember]
        public ItemSize ItemSize;

        /// <summary>
        /// Gets or sets the view mode for groups
        /// </summary>
        [DataMember]
        public GroupView DefaultGroupView;

        /// <summary>
        /// Gets or sets the view mode for sequences
        /// </summary>
        [DataMember]
        public SequenceView DefaultSequenceView;

        /// <summary>
        /// Gets or sets the view mode for cameras
        /// </summary>
        [DataMember]
        public CameraView DefaultCameraView;


        /// <summary>
        /// Gets or sets a value indicating whether this instance allow sequence edition
        /// </summary>
        [DataMember]
        public bool AllowSequenceEdition;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
