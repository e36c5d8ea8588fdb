/*
 * Describes a profile as a serialized message: its password and protection flags, its default and
 * favorite groups, which menu entries show, its display choices and an error contract. There are
 * three ways to fill it. The parameterless constructor leaves every member at its default, the
 * positional constructor copies each argument into its field, and five constructors each take a
 * different profile business object. Those five copy twenty-three values from the object and set
 * the other eight display members to fixed values. No constructor assigns Error, so it stays null
 * until a caller sets it.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Libelle du profile
    /// </summary>
    [DataContract()]
    public class ProfileDataContractV3
    {
        /// <summary>
        /// Identifier of the profile; the business-object constructors read it from profile.ID, the
        /// positional one from its first argument.
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Le nom du profile
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// La description du profile
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Mot de passe du profile
        /// </summary>
        [DataMember]
        public string Password;

        /// <summary>
        /// Protection du client
        /// </summary>
        [DataMember]
        public bool ProtectClient;

        /// <summary>
        /// Protection du client à la fermeture
        /// </summary>
        [DataMember]
        public bool ProtectClientExit;

        /// <summary>
        /// Protection de l'entrée sur les paramètres
        /// </summary>
        [DataMember]
        public bool ProtectSettings;

        /// <summary>
        /// Protection du groupe par défaut
        /// </summary>
        [DataMember]
        public bool ProtectDefaultGroup;

        /// <summary>
        /// Mode d'ordonnancement
        /// </summary>
        [DataMember]
        public OrderModeV2 OrderMode;

        /// <summary>
        /// Le groupe utilisé comme groupe par défaut
        /// </summary>
        [DataMember]
        public int DefaultGroupID;

        /// <summary>
        /// Le groupe utilisé comme groupe des favoris
        /// </summary>
        [DataMember]
        public int FavoriteID;

        /// <summary>
        /// Définit le dispositif de température utilisé
        /// </summary>
        [DataMember]
        public string TemperatureID;

        /// <summary>
        /// Affiche des demandes de confirmations pour certaines actions
        /// </summary>
        [DataMember]
        public bool Confirmations;

        /// <summary>
        /// Configuration de l'affichage des favoris avec les boutons haut et bas
        /// </summary>
        [DataMember]
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode;

        /// <summary>
        /// Affichage du bouton 'vue d'ensemble' dans les menu
        /// </summary>
        [DataMember]
        public bool DisplayOverviewMenuItem;

        /// <summary>
        /// Affichage du bouton 'groupe' dans les menu
        /// </summary>
        [DataMember]
        public bool DisplayGroupsMenuItem;

        /// <summary>
        /// Affichage du bouton 'scénario' dans les menu
        /// </summary>
        [DataMember]
        public bool DisplaySequencesMenuItem;

        /// <summary>
        /// Affichage du bouton 'caméra' dans les menu
        /// </summary>
        [DataMember]
        public bool DisplayCamerasMenuItem;

        /// <summary>
        /// Affichage du bouton 'paramètre' dans les menu
        /// </summary>
        [DataMember]
        public bool DisplaySettingsMenuItem;

        /// <summary>
        /// Permet d'afficher en mode plein écran ou non
        /// </summary>
        [DataMember]
        public bool FullScreenMode;

        /// <summary>
        /// La langue associée au profil
        /// </summary>
        [DataMember]
        public string Language;

        /// <summary>
        /// Le type de page de démarrage
        /// </summary>
        [DataMember]
        public ScreenTypes ScreenType;

        /// <summary>
        /// L'identifiant de l'image d'arrière plan
        /// </summary>
        [DataMember]
        public string BackgroundID;

        /// <summary>
        /// Permet de définir si le profil est le profil par défaut ou non
        /// </summary>
        [DataMember]
        public bool IsDefaultProfile;

        /// <summary>
        /// Valeur comprise entre 0 et 100
        /// </summary>
        [DataMember]
        public int ScreenSensibility;

        /// <summary>
        /// Footer visibility; every business-object constructor sets it to visible, so another
        /// value can only come from the positional constructor or a later assignment.
        /// </summary>
        [DataMember]
        public VisibilityEnum FooterVisibility;

        /// <summary>
        /// Every business-object constructor sets this to medium; other sizes arrive only through
        /// the positional constructor or direct assignment.
        /// </summary>
        [DataMember]
        public ItemSize ItemSize;

        /// <summary>
        /// Default view for groups; the business-object constructors fix it at iconLabel.
        /// </summary>
        [DataMember]
        public GroupView DefaultGroupView;

        /// <summary>
        /// Default view for sequences, fixed at iconLabel by the business-object constructors, the
        /// same value they use for groups.
        /// </summary>
        [DataMember]
        public SequenceView DefaultSequenceView;

        /// <summary>
        /// Default view for cameras; the business-object constructors set picture here, not the
        /// iconLabel they use for groups and sequences.
        /// </summary>
        [DataMember]
        public CameraView DefaultCameraView;

        /// <summary>
        /// Of the members declared after IsDefaultProfile, only this one is copied from the
        /// business object in each constructor that takes one; ScreenSensibility and the display
        /// members before it are set to constants there.
        /// </summary>
        [DataMember]
        public bool AllowSequenceEdition;

        /// <summary>
        /// Donnes sur l'erreur
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Leaves every member at its default: null strings, a null Error, false flags, zero
        /// identifiers, zero for ScreenSensibility and each enum at its zero value.
        /// </summary>
        public ProfileDataContractV3()
        {
        }

        /// <summary>
        /// Takes every serialized member except Error, in the order they are declared; many
        /// neighbouring parameters are bools, so two swapped arguments still compile and each lands
        /// silently in the other's field.
        /// </summary>
        public ProfileDataContractV3(int id, string name, string description, string password, bool protectClient,
            bool protectClientExit, bool protectSettings, bool protectDefaultGroup,
            OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, 
            bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem,
            bool displaySettingsMenuItem, bool fullScreenMode, string language, ScreenTypes screenType,
            string backgroundID, bool isDefaultProfile, int screenSensibility, VisibilityEnum footerVisibility, ItemSize itemSize, GroupView defaultGroupView, SequenceView defaultSequenceView, CameraView defaultCameraView, bool allowSequenceEdition)
        {
            // Each argument goes straight into its field with no check, so null strings, negative
            // identifiers and any int passed for ScreenSensibility are stored unchanged.
            this.ID = id;
            this.Name = name;
            this.Description = description;
            this.Password = password;
            this.ProtectClient = protectClient;
            this.ProtectClientExit = protectClientExit;
            this.ProtectSettings = protectSettings;
            this.ProtectDefaultGroup = protectDefaultGroup;
            this.OrderMode = orderMode;
            this.DefaultGroupID = defaultGroupID;
            this.FavoriteID = favoriteID;
            this.TemperatureID = temperatureID;
            this.Confirmations = confirmations;
            // The parameter named favoritesButtonsMode feeds the field that shares its type's
            // name, DisplayFavoritesButtonsMode.
            this.DisplayFavoritesButtonsMode = favoritesButtonsMode;
            this.DisplayOverviewMenuItem = displayOverviewMenuItem;
            this.DisplayGroupsMenuItem = displayGroupsMenuItem;
            this.DisplaySequencesMenuItem = displaySequencesMenuItem;
            this.DisplayCamerasMenuItem = displayCamerasMenuItem;
            this.DisplaySettingsMenuItem = displaySettingsMenuItem;
            this.FullScreenMode = fullScreenMode;
            this.Language = language;
            this.ScreenType = screenType;
            this.BackgroundID = backgroundID;
            this.IsDefaultProfile = isDefaultProfile;
            // Stored as given: the 0 to 100 range written on the field is not compared here, so an
            // argument of 150 is stored as 150.
            this.ScreenSensibility = screenSensibility;
            this.FooterVisibility = footerVisibility;
            this.ItemSize = itemSize;
            this.DefaultGroupView = defaultGroupView;
            this.DefaultSequenceView = defaultSequenceView;
            this.DefaultCameraView = defaultCameraView;
            this.AllowSequenceEdition = allowSequenceEdition;
        }

        /// <summary>
        /// Initialisation de l'objet existant
        /// </summary>
        public ProfileDataContractV3(ProfileBOV5 profile)
        {
            // The first read of profile happens here, so a null profile throws
            // NullReferenceException before any field is set; the other four business-object
            // constructors behave the same way.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // The business object exposes its ordering mode as OrderModeV2, and that value goes
            // into the field named OrderMode.
            this.OrderMode = profile.OrderModeV2;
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
            // Full screen is not read from the profile; this constructor always sets it to true.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            // The start page type is fixed at ScreenTypes.default_ rather than read from the
            // business object.
            this.ScreenType = ScreenTypes.default_;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            // Every profile built from a business object gets 13, a value inside the 0 to 100
            // range written on the field.
            this.ScreenSensibility = 13;
            // From here to DefaultCameraView the values are constants, so every profile converted
            // by this constructor reports the same footer, item size and default views.
            this.FooterVisibility = Braroren.Open.Common.Enumerations.VisibilityEnum.visible;
            this.ItemSize = Braroren.Open.Common.Enumerations.ItemSize.medium;
            this.DefaultGroupView = Braroren.Open.Common.Enumerations.GroupView.iconLabel;
            this.DefaultSequenceView = Braroren.Open.Common.Enumerations.SequenceView.iconLabel;
            this.DefaultCameraView = Braroren.Open.Common.Enumerations.CameraView.picture;
            // This is the last value copied from the business object; a change to which members
            // are copied has to be repeated in all five business-object constructors to keep them
            // alike.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initialisation de l'objet existant
        /// </summary>
        public ProfileDataContractV3(ProfileBOV6 profile)
        {
            // Same mapping as the ProfileBOV5 constructor, field for field; it reads the same
            // member names from a ProfileBOV6, OrderModeV2 included.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = profile.OrderModeV2;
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
            // As in the ProfileBOV5 version, full screen, the start page, the sensibility of 13
            // and the display defaults are not read from ProfileBOV6.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.default_;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = Braroren.Open.Common.Enumerations.VisibilityEnum.visible;
            this.ItemSize = Braroren.Open.Common.Enumerations.ItemSize.medium;
            this.DefaultGroupView = Braroren.Open.Common.Enumerations.GroupView.iconLabel;
            this.DefaultSequenceView = Braroren.Open.Common.Enumerations.SequenceView.iconLabel;
            this.DefaultCameraView = Braroren.Open.Common.Enumerations.CameraView.picture;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initialisation de l'objet existant
        /// </summary>
        public ProfileDataContractV3(ProfileBOV7 profile)
        {
            // Same body as the V5 and V6 constructors, so a ProfileBOV7 and a ProfileBOV5 holding
            // equal copied values give equal contracts.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = profile.OrderModeV2;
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
            // Forced to true here as well; a ProfileBOV7 has no effect on this member.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.default_;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = Braroren.Open.Common.Enumerations.VisibilityEnum.visible;
            this.ItemSize = Braroren.Open.Common.Enumerations.ItemSize.medium;
            this.DefaultGroupView = Braroren.Open.Common.Enumerations.GroupView.iconLabel;
            this.DefaultSequenceView = Braroren.Open.Common.Enumerations.SequenceView.iconLabel;
            this.DefaultCameraView = Braroren.Open.Common.Enumerations.CameraView.picture;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Initialisation de l'objet existant
        /// </summary>
        public ProfileDataContractV3(ProfileBOV8 profile)
        {
            // Same copying as the other business-object constructors; only the twenty-three copied
            // values depend on the ProfileBOV8 instance.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = profile.OrderModeV2;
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
            // Full screen, start page and the later display members are constants again, matching
            // the V5 to V7 constructors.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.default_;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.ScreenSensibility = 13;
            this.FooterVisibility = Braroren.Open.Common.Enumerations.VisibilityEnum.visible;
            this.ItemSize = Braroren.Open.Common.Enumerations.ItemSize.medium;
            this.DefaultGroupView = Braroren.Open.Common.Enumerations.GroupView.iconLabel;
            this.DefaultSequenceView = Braroren.Open.Common.Enumerations.SequenceView.iconLabel;
            this.DefaultCameraView = Braroren.Open.Common.Enumerations.CameraView.picture;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }

        /// <summary>
        /// Builds the contract from a ProfileBOV9 with the same twenty-three copied values and
        /// eight fixed display values as the V5 to V8 constructors; a null profile throws on the
        /// first assignment.
        /// </summary>
        public ProfileDataContractV3(ProfileBOV9 profile)
        {
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            this.OrderMode = profile.OrderModeV2;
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
            // Not read from the ProfileBOV9; full screen is set to true here too.
            this.FullScreenMode = true;
            this.Language = profile.Language;
            this.ScreenType = ScreenTypes.default_;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            // The sensibility is set to 13 here as well, not read from the ProfileBOV9.
            this.ScreenSensibility = 13;
            this.FooterVisibility = Braroren.Open.Common.Enumerations.VisibilityEnum.visible;
            this.ItemSize = Braroren.Open.Common.Enumerations.ItemSize.medium;
            this.DefaultGroupView = Braroren.Open.Common.Enumerations.GroupView.iconLabel;
            this.DefaultSequenceView = Braroren.Open.Common.Enumerations.SequenceView.iconLabel;
            this.DefaultCameraView = Braroren.Open.Common.Enumerations.CameraView.picture;
            // Traced example: a ProfileBOV9 with AllowSequenceEdition true and Language "fr" gives
            // a contract with those two values, FullScreenMode true, ScreenSensibility 13,
            // ItemSize medium, CameraView picture and Error still null.
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
        }
    }
}
