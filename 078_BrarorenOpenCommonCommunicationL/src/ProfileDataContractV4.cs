using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// La classe ProfileDataContractV4 est le contrat d'un profil.
    /// Modifications en version 2.9 :
    /// - Prise en compte des groupes par défaut et favoris.
    /// - Prise en compte du mode d'affichage des pages.
    /// - Prise en compte des nouvelles options du client contrôle d'accès.
    /// - Prise en compte de la config du client contrôle d'accès
    /// Modifications en version 2.10 :
    /// - Ajout du paramètre du temperatureID
    /// Modifications en version 2.15 :
    /// - Ajout des paramètres suivant :
    ///     - Confirmations
    ///     - DisplayOverviewMenuItem
    ///     - DisplayGroupsMenuItem
    ///     - DisplaySequencesMenuItem
    ///     - DisplayCamerasMenuItem
    ///     - DisplaySettingsMenuItem
    ///     - Language
    /// Modifications en version 3.3 :
    /// - Ajout de la prise en charge des extensions de profil graphique (BackgroundID, Theme).
    /// Modifications en version 3.4 :
    /// - Ajout de la prise en charge des éléments des profils comme les fonds d'écrans.
    /// </summary>
    [DataContract()]
    public class ProfileDataContractV4
    {
        /// <summary>
        /// Every member is serialized under its field name because no DataMember Name is given, so
        /// renaming a field changes the wire contract. With no Order set, the serializer writes the
        /// members alphabetically, so their order in this file does not matter.
        /// </summary>
        [DataMember()]
        public Int32 ID;
        [DataMember()]
        public String Name;
        [DataMember()]
        public String Description;
        /// <summary>
        /// Carried to the client together with the protection flags below.
        /// </summary>
        [DataMember()]
        public String Password;
        [DataMember()]
        public Boolean ProtectClient;
        [DataMember()]
        public Boolean ProtectClientExit;
        [DataMember()]
        public Boolean ProtectSettings;
        [DataMember()]
        public Boolean ProtectDefaultGroup;
        /// <summary>
        /// Filled from the business object's OrderModeV2 property, not from a property named
        /// OrderMode.
        /// </summary>
        [DataMember()]
        public OrderModeV2 OrderMode;
        [DataMember()]
        public Int32 DefaultGroupID;
        [DataMember()]
        public Int32 FavoriteID;
        [DataMember()]
        public String TemperatureID;
        [DataMember()]
        public Boolean Confirmations;
        [DataMember()]
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode;
        [DataMember()]
        public Boolean DisplayOverviewMenuItem;
        [DataMember()]
        public Boolean DisplayGroupsMenuItem;
        [DataMember()]
        public Boolean DisplaySequencesMenuItem;
        [DataMember()]
        public Boolean DisplayCamerasMenuItem;
        [DataMember()]
        public Boolean DisplaySettingsMenuItem;
        [DataMember()]
        public String Language;
        [DataMember()]
        public String BackgroundID;
        [DataMember()]
        public Boolean IsDefaultProfile;
        [DataMember()]
        public Boolean AllowSequenceEdition;
        [DataMember()]
        public GraphicalThemes Theme;
        /// <summary>
        /// Each conversion constructor below sets this to a non-null list, empty when the source
        /// has none. The parameterless and field-by-field constructors leave it null.
        /// </summary>
        [DataMember()]
        public List<ExtensionDataContract> Extensions;
        /// <summary>
        /// Copied unchanged from the source profile; this type never computes or checks it.
        /// </summary>
        [DataMember()]
        public Int64 Version;
        /// <summary>
        /// The conversion constructors set this to a new default ErrorDataContract, so a freshly
        /// converted profile always carries a non-null Error. The other two constructors leave it
        /// null.
        /// </summary>
        [DataMember()]
        public ErrorDataContract Error;

        #region constructors

        /// <summary>
        /// Needed for serialization. The data contract serializer does not run constructors when it
        /// reads, so a received instance holds only what the message contained. Extensions and
        /// Error stay null if absent.
        /// </summary>
        public ProfileDataContractV4()
        {
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="id">The id of the profile.</param>
        /// <param name="name">The name of the profile.</param>
        /// <param name="description">The description of the profile.</param>
        /// <param name="password">The password of the profile.</param>
        /// <param name="protectClient">Is the client using this profile protected?</param>
        /// <param name="protectClientExit">Is the exit button active when using this profile?</param>
        /// <param name="protectSettings">Are settings protected when using this profile?</param>
        /// <param name="protectDefaultGroup">Is the default group immutable when using this profile?</param>
        /// <param name="orderMode">The type of order sorting when using this profile.</param>
        /// <param name="defaultGroupID">The identifier of the default group of the profile for the client that uses it.</param>
        /// <param name="favoriteID">The identifier of the favorite group of the profile for the client that uses it.</param>
        /// <param name="temperatureID">The identifier of the temperatures system used for the client that uses it.</param>
        /// <param name="confirmations">Should the user be asked to confirm his commands when using this profile?</param>
        /// <param name="favoritesButtonsMode">The type of favorites buttons displayed for the client.</param>
        /// <param name="displayOverviewMenuItem">Should the overview page be displayed when using this profile?</param>
        /// <param name="displayGroupsMenuItem">Should the groups page be displayed when using this profile?</param>
        /// <param name="displaySequencesMenuItem">Should the sequences page be displayed when using this profile?</param>
        /// <param name="displayCamerasMenuItem">Should the cameras page be displayed when using this profile?</param>
        /// <param name="displaySettingsMenuItem">Should the settings page be displayed when using this profile?</param>
        /// <param name="language">The language used with client for which the profile is deployed.</param>
        /// <param name="backgroundID">The id of the background picture for the client that uses it.</param>
        /// <param name="isDefaultProfile">Is this profile intended to become the first profile of the database?</param>
        /// <param name="theme">The name of the graphics settings used when using this profile.</param>
        public ProfileDataContractV4(Int32 id,
                                     String name,
                                     String description,
                                     String password,
                                     Boolean protectClient,
                                     Boolean protectClientExit,
                                     Boolean protectSettings,
                                     Boolean protectDefaultGroup,
                                     OrderModeV2 orderMode,
                                     Int32 defaultGroupID,
                                     Int32 favoriteID,
                                     String temperatureID,
                                     Boolean confirmations,
                                     DisplayFavoritesButtonsMode favoritesButtonsMode,
                                     Boolean displayOverviewMenuItem,
                                     Boolean displayGroupsMenuItem,
                                     Boolean displaySequencesMenuItem,
                                     Boolean displayCamerasMenuItem,
                                     Boolean displaySettingsMenuItem,
                                     String language,
                                     String backgroundID,
                                     Boolean isDefaultProfile,
                                     Boolean allowSequenceEdition,
                                     GraphicalThemes theme,
                                     Int64 version)
        {
            // Only scalar members are assigned here. Extensions and Error are never set by this
            // constructor and stay null, unlike in the conversion constructors.
            ID = id;
            Name = name;
            Description = description;
            Password = password;
            ProtectClient = protectClient;
            ProtectClientExit = protectClientExit;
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
            Language = language;
            BackgroundID = backgroundID;
            IsDefaultProfile = isDefaultProfile;
            // Assigned here although the parameter list above does not document it.
            AllowSequenceEdition = allowSequenceEdition;
            Theme = theme;
            Version = version;
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="profile">The profile to be converted.</param>
        public ProfileDataContractV4(ProfileBOV5 profile)
        {
            // The profile must not be null: the first member access throws NullReferenceException
            // and nothing is assigned. The five conversion constructors copy the same members in
            // the same way, so a member added to the contract must be copied in each of them.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // The contract keeps the V2 ordering enumeration.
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
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;
            // ConvertAll builds a new list with one new ExtensionDataContract per source
            // extension, keeping count and order. For example, three extensions give three
            // contracts in the same sequence. A null source list becomes an empty list, so clients
            // can iterate Extensions without a null check.
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll<ExtensionDataContract>(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();
            // A default error object is attached so the Error member is never null on a converted
            // profile.
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="profile">The profile to be converted.</param>
        public ProfileDataContractV4(ProfileBOV6 profile)
        {
            // Same mapping as the ProfileBOV5 constructor. A null profile throws on this first
            // access.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // Read from OrderModeV2, as for the other business object versions.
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
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;
            // A null Extensions list on the source becomes an empty list here; otherwise each
            // extension is copied field by field into a new contract.
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll<ExtensionDataContract>(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();
            // Always a new default error object.
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="profile">The profile to be converted.</param>
        public ProfileDataContractV4(ProfileBOV7 profile)
        {
            // Same mapping as the ProfileBOV5 constructor. A null profile throws here before any
            // member is set.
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
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;
            // Empty list rather than null when the source has no extension list.
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll<ExtensionDataContract>(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();
            // Always a new default error object.
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="profile">The profile to be converted.</param>
        public ProfileDataContractV4(ProfileBOV8 profile)
        {
            // Same mapping as the ProfileBOV5 constructor. A null profile throws here before any
            // member is set.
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
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;
            // Empty list rather than null when the source has no extension list. The extension ID,
            // ProfileId, ExtensionType, Configuration and Version are passed in that order.
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll<ExtensionDataContract>(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();
            // Always a new default error object.
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// This constructor is used by the server to create its datacontract version of the profile.
        /// </summary>
        /// <param name="profile">The profile to be converted.</param>
        public ProfileDataContractV4(ProfileBOV9 profile)
        {
            // Same mapping as the ProfileBOV5 constructor. A null profile throws here before any
            // member is set.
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
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;
            // Empty list rather than null when the source has no extension list.
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll<ExtensionDataContract>(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();
            // Always a new default error object.
            this.Error = new ErrorDataContract();
        }
        #endregion
    }
}
