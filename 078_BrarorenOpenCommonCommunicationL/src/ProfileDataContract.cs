/*
 * Carries a client profile's settings across the service boundary: identity, password, protection
 * flags, menu visibility, display defaults and an error record, all as DataContract members. An
 * instance can be filled three ways: by the parameterless constructor for the serializer, by a
 * positional constructor that takes nearly every setting from the caller, or from a ProfileBOV5,
 * ProfileBOV6, ProfileBOV7, ProfileBOV8 or ProfileBOV9 object. The business-object constructors
 * copy identity, protection, menu and language fields but write fixed values for order mode, full
 * screen, screen type, sensibility, footer, item size and the three default views. Only the
 * ProfileBOV7, ProfileBOV8 and ProfileBOV9 constructors copy AmPmMode.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ProfileDataContract
    /// </summary>
    [DataContract]
    public class ProfileDataContract
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Description
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Password
        /// </summary>
        [DataMember]
        public string Password;

        /// <summary>
        /// Protect client
        /// </summary>
        [DataMember]
        public bool ProtectClient;

        /// <summary>
        /// Protect settings
        /// </summary>
        [DataMember]
        public bool ProtectSettings;

        /// <summary>
        /// Protect Default group
        /// </summary>
        [DataMember]
        public bool ProtectDefaultGroup;

        /// <summary>
        /// Order mode
        /// </summary>
        [DataMember]
        public OrderMode OrderMode;

        /// <summary>
        /// Default group
        /// </summary>
        [DataMember]
        public int DefaultGroupID;

        /// <summary>
        /// Favorite ID
        /// </summary>
        [DataMember]
        public int FavoriteID;

        /// <summary>
        /// TemperatureID ID
        /// </summary>
        [DataMember]
        public string TemperatureID;

        /// <summary>
        /// Confirmations
        /// </summary>
        [DataMember]
        public bool Confirmations;

        /// <summary>
        /// Display Favorites buttons mode
        /// </summary>
        [DataMember]
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode;

        /// <summary>
        /// Display overview menu item
        /// </summary>
        [DataMember]
        public bool DisplayOverviewMenuItem;

        /// <summary>
        /// Display Groups menu item
        /// </summary>
        [DataMember]
        public bool DisplayGroupsMenuItem;

        /// <summary>
        /// Display sequences menu item
        /// </summary>
        [DataMember]
        public bool DisplaySequencesMenuItem;

        /// <summary>
        /// Display cameras menu item
        /// </summary>
        [DataMember]
        public bool DisplayCamerasMenuItem;

        /// <summary>
        /// Display settings menu item
        /// </summary>
        [DataMember]
        public bool DisplaySettingsMenuItem;

        /// <summary>
        /// Full screen mode
        /// </summary>
        [DataMember]
        public bool FullScreenMode;

        /// <summary>
        /// Language
        /// </summary>
        [DataMember]
        public string Language;

        /// <summary>
        /// Screen type
        /// </summary>
        [DataMember]
        public ScreenTypes ScreenType;

        /// <summary>
        /// Background images
        /// </summary>
        [DataMember]
        public string BackgroundID;

        /// <summary>
        /// Permet de savoir si le profil est le profil par défaut.
        /// l'information n'est pas en base de donnée
        /// </summary>
        [DataMember]
        public bool IsDefaultProfile;

        /// <summary>
        /// Permet de gérer la sensibilité de l'écran.
        /// </summary>
        [DataMember]
        public int ScreenSensibility;

        /// <summary>
        /// Gestion de la visibilité du footer
        /// </summary>
        [DataMember]
        public VisibilityEnum FooterVisibility;

        /// <summary>
        /// Taille des éléments d'affichage des clients
        /// </summary>
        [DataMember]
        public ItemSize ItemSize;

        /// <summary>
        /// Default group view
        /// </summary>
        [DataMember]
        public GroupView DefaultGroupView;

        /// <summary>
        /// Default sequence view
        /// </summary>
        [DataMember]
        public SequenceView DefaultSequenceView;

        /// <summary>
        /// Default camera view
        /// </summary>
        [DataMember]
        public CameraView DefaultCameraView;

        /// <summary>
        /// Allow sequence edition
        /// </summary>
        [DataMember]
        public bool AllowSequenceEdition;
        
        /// <summary>
        /// Display format
        /// </summary>
        [DataMember]
        public bool AmPmMode;
        
        /// <summary>
        /// Error communication
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProfileDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(int id, string name, string description, string password, bool protectClient, bool protectSettings, bool protectDefaultGroup, OrderMode orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool fullScreenMode, string language, ScreenTypes screenType, string backgroundID, bool isDefaultProfile, int screenSensibility, VisibilityEnum footerVisibility, ItemSize itemSize, Braroren.Open.Common.Enumerations.GroupView defaultGroupView, Braroren.Open.Common.Enumerations.SequenceView defaultSequenceView, CameraView defaultCameraView, bool allowSequenceEdition)
        {
            // Each parameter lands in the field of matching name. Several neighbouring parameters
            // share a type, such as the five menu bools and the three protection bools, so
            // arguments passed in swapped positions compile silently. AmPmMode has no parameter
            // and stays false, and Error stays null.
            this.ID = id;
            this.Name = name;
            this.Description = description;
            this.Password = password;
            this.ProtectClient = protectClient;
            this.ProtectSettings = protectSettings;
            this.ProtectDefaultGroup = protectDefaultGroup;
            // Here the order mode comes from the caller, whereas the business-object constructors
            // below ignore any source and always write OrderMode.Name.
            this.OrderMode = orderMode;
            // DefaultGroupID and FavoriteID are plain ints stored as given; nothing here checks
            // that they name an existing group or favorite.
            this.DefaultGroupID = defaultGroupID;
            this.FavoriteID = favoriteID;
            this.TemperatureID = temperatureID;
            this.Confirmations = confirmations;
            this.DisplayFavoritesButtonsMode = favoritesButtonsMode;
            this.DisplayOverviewMenuItem = displayOverviewMenuItem;
            this.DisplayGroupsMenuItem = displayGroupsMenuItem;
            this.DisplaySequencesMenuItem = displaySequencesMenuItem;
            this.DisplayCamerasMenuItem = displayCamerasMenuItem;
            this.DisplaySettingsMenuItem = displaySettingsMenuItem;
            // FullScreenMode, ScreenType, ScreenSensibility, footer, item size and the view
            // settings are taken from the arguments here, while the other constructors fix them to
            // constants.
            this.FullScreenMode = fullScreenMode;
            this.Language = language;
            this.ScreenType = screenType;
            this.BackgroundID = backgroundID;
            // IsDefaultProfile is whatever the caller passes; this class does not work it out.
            this.IsDefaultProfile = isDefaultProfile;
            // ScreenSensibility is stored unchecked, so any int, including zero or a negative
            // value, passes through.
            this.ScreenSensibility = screenSensibility;
            this.FooterVisibility = footerVisibility;
            this.ItemSize = itemSize;
            // Without the this. prefix these still write the fields, because the parameters differ
            // in case and do not shadow them.
            DefaultGroupView = defaultGroupView;
            DefaultSequenceView = defaultSequenceView;
            DefaultCameraView = defaultCameraView;
            // Last assignment on this path: nothing sets AmPmMode or Error.
            this.AllowSequenceEdition = allowSequenceEdition;
        }
        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(ProfileBOV5 profile)
        {
            // Reads every copied value straight from profile; a null argument throws
            // NullReferenceException on this first access, before any field is set.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // OrderMode.Name names the enum member, since the field shares its type's name; no
            // order mode is read from profile.
            this.OrderMode = OrderMode.Name;
            // Group and favorite IDs pass through unchanged from profile.
            this.DefaultGroupID = profile.DefaultGroupID;
            this.FavoriteID = profile.FavoriteID;
            this.TemperatureID = profile.TemperatureID;
            this.Confirmations = profile.Confirmations;
            this.DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            this.DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            this.DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            this.DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            this.DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            this.DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // From here on several settings are constants rather than profile values: full screen
            // on, Size_1600x1200 screen type, sensibility 13, footer Open, medium items, icon
            // group and sequence views and full-screen camera view.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.Size_1600x1200;
            this.BackgroundID = profile.BackgroundID;
            // IsDefaultProfile is copied from profile, so the source object decides it.
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = VisibilityEnum.Open;
            this.ItemSize = ItemSize.Medium;
            // Views are icons for groups and sequences and full screen for cameras, whatever
            // profile holds.
            DefaultGroupView = GroupView.Icons;
            DefaultSequenceView = SequenceView.Icons;
            DefaultCameraView = CameraView.FullScreen;
            // AmPmMode is not assigned, so every ProfileBOV5 input yields false, while a
            // ProfileBOV7 input with AmPmMode true yields true.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }
        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(ProfileBOV6 profile)
        {
            // Same mapping and fixed values as the ProfileBOV5 constructor; a null profile throws
            // on this line.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // Order mode is again fixed to OrderMode.Name rather than read from profile.
            this.OrderMode = OrderMode.Name;
            this.DefaultGroupID = profile.DefaultGroupID;
            this.FavoriteID = profile.FavoriteID;
            this.TemperatureID = profile.TemperatureID;
            this.Confirmations = profile.Confirmations;
            this.DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            this.DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            this.DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            this.DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            this.DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            this.DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Full screen, screen type, sensibility, footer, item size and the three views are
            // forced to the same constants as for ProfileBOV5.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.Size_1600x1200;
            this.BackgroundID = profile.BackgroundID;
            // IsDefaultProfile and BackgroundID come from profile, as in the ProfileBOV5 case.
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = VisibilityEnum.Open;
            this.ItemSize = ItemSize.Medium;
            DefaultGroupView = GroupView.Icons;
            DefaultSequenceView = SequenceView.Icons;
            DefaultCameraView = CameraView.FullScreen;
            // AmPmMode is left false for ProfileBOV6 input as well.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(ProfileBOV7 profile)
        {
            // Same mapping as the ProfileBOV6 constructor, plus AmPmMode copied at the end; the
            // fixed values are unchanged.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = OrderMode.Name;
            this.DefaultGroupID = profile.DefaultGroupID;
            this.FavoriteID = profile.FavoriteID;
            this.TemperatureID = profile.TemperatureID;
            this.Confirmations = profile.Confirmations;
            this.DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            this.DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            this.DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            this.DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            this.DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            this.DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Constants again, not read from profile.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.Size_1600x1200;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = VisibilityEnum.Open;
            this.ItemSize = ItemSize.Medium;
            DefaultGroupView = GroupView.Icons;
            DefaultSequenceView = SequenceView.Icons;
            DefaultCameraView = CameraView.FullScreen;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            // This is the one field the ProfileBOV5 and ProfileBOV6 constructors leave out.
            this.AmPmMode = profile.AmPmMode;
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(ProfileBOV8 profile)
        {
            // Body matches the ProfileBOV7 constructor assignment for assignment, AmPmMode
            // included, so a change to the shared mapping must be repeated in each of these
            // constructors to keep their results consistent.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = OrderMode.Name;
            this.DefaultGroupID = profile.DefaultGroupID;
            // IDs, temperature ID, confirmations and menu flags are copied as they are.
            this.FavoriteID = profile.FavoriteID;
            this.TemperatureID = profile.TemperatureID;
            this.Confirmations = profile.Confirmations;
            this.DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            this.DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            this.DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            this.DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            this.DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            this.DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            this.FullScreenMode = true;
            this.Language = profile.Language;
            // Screen type, sensibility 13 and footer Open are constants here too.
            this.ScreenType = ScreenTypes.Size_1600x1200;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = VisibilityEnum.Open;
            this.ItemSize = ItemSize.Medium;
            DefaultGroupView = GroupView.Icons;
            DefaultSequenceView = SequenceView.Icons;
            DefaultCameraView = CameraView.FullScreen;
            // Sequence edition permission comes from profile in all five business-object
            // constructors.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.AmPmMode = profile.AmPmMode;
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfileDataContract(ProfileBOV9 profile)
        {
            // Also identical to the ProfileBOV7 mapping, so ProfileBOV9 input ends with the same
            // constants for order mode and display settings.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectSettings = profile.ProtectSettings;
            // OrderMode.Name again, regardless of profile.
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = OrderMode.Name;
            this.DefaultGroupID = profile.DefaultGroupID;
            this.FavoriteID = profile.FavoriteID;
            this.TemperatureID = profile.TemperatureID;
            this.Confirmations = profile.Confirmations;
            this.DisplayFavoritesButtonsMode = profile.DisplayFavoritesButtonsMode;
            this.DisplayOverviewMenuItem = profile.DisplayOverviewMenuItem;
            this.DisplayGroupsMenuItem = profile.DisplayGroupsMenuItem;
            this.DisplaySequencesMenuItem = profile.DisplaySequencesMenuItem;
            this.DisplayCamerasMenuItem = profile.DisplayCamerasMenuItem;
            this.DisplaySettingsMenuItem = profile.DisplaySettingsMenuItem;
            // Full screen is forced on.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.Size_1600x1200;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            // Sensibility is fixed at 13, not read from profile.
            this.ScreenSensibility = 13;
            this.FooterVisibility = VisibilityEnum.Open;
            this.ItemSize = ItemSize.Medium;
            DefaultGroupView = GroupView.Icons;
            DefaultSequenceView = SequenceView.Icons;
            DefaultCameraView = CameraView.FullScreen;
            // AllowSequenceEdition and AmPmMode are the last values taken from profile.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            // No constructor sets Error; it stays null unless assigned after construction.
            this.AmPmMode = profile.AmPmMode;
        }
    }
}
