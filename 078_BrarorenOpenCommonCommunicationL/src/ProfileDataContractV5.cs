namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;
    using System.Linq;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the Profile between client and server.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV5
    {
        /// <summary>
        /// Profile Unique ID
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Profile Name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Profile Description
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Profile Password
        /// </summary>
        [DataMember]
        public string Password;

        /// <summary>
        /// Protect Client
        /// </summary>
        [DataMember]
        public bool ProtectClient;

        /// <summary>
        /// Protect Exit
        /// </summary>
        [DataMember]
        public bool ProtectClientExit;

        /// <summary>
        /// Protect Settings
        /// </summary>
        [DataMember]
        public bool ProtectSettings;

        /// <summary>
        /// Profile default group protection
        /// </summary>
        [DataMember]
        public bool ProtectDefaultGroup;

        /// <summary>
        /// Order objects decor by
        /// </summary>
        [DataMember]
        public OrderModeV2 OrderMode;

        /// <summary>
        /// Default profile's group
        /// </summary>
        [DataMember]
        public int DefaultGroupID;

        /// <summary>
        /// Default profile's favorite
        /// </summary>
        [DataMember]
        public int FavoriteID;

        /// <summary>
        /// Default profile's temperature
        /// </summary>
        [DataMember]
        public string TemperatureID;

        /// <summary>
        /// Request for confirmations
        /// </summary>
        [DataMember]
        public bool Confirmations;

        /// <summary>
        /// Display mode of the favorites buttons
        /// </summary>
        [DataMember]
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode;

        /// <summary>
        /// DisplayOverviewMenuItem
        /// </summary>
        [DataMember]
        public bool DisplayOverviewMenuItem;

        /// <summary>
        /// DisplayGroupsMenuItem
        /// </summary>
        [DataMember]
        public bool DisplayGroupsMenuItem;

        /// <summary>
        /// DisplaySequencesMenuItem
        /// </summary>
        [DataMember]
        public bool DisplaySequencesMenuItem;

        /// <summary>
        /// DisplayCamerasMenuItem
        /// </summary>
        [DataMember]
        public bool DisplayCamerasMenuItem;

        /// <summary>
        /// DisplaySettingsMenuItem
        /// </summary>
        [DataMember]
        public bool DisplaySettingsMenuItem;

        /// <summary>
        /// DisplaySecurityMenuItem
        /// </summary>
        [DataMember]
        public bool DisplaySecurityMenuItem;

        /// <summary>
        /// Language
        /// </summary>
        [DataMember]
        public string Language;

        /// <summary>
        /// Background image
        /// </summary>
        [DataMember]
        public string BackgroundID;

        /// <summary>
        /// Is the default profile
        /// </summary>
        [DataMember]
        public bool IsDefaultProfile;

        /// <summary>
        ///  Allow the edition of sequence
        /// </summary>
        [DataMember]
        public bool AllowSequenceEdition;

        /// <summary>
        ///  Graphical themes of the client
        /// </summary>
        [DataMember]
        public GraphicalThemes Theme;

        /// <summary>
        /// List of extensions
        /// </summary>
        [DataMember]
        public List<ExtensionDataContract> Extensions;

        /// <summary>
        /// Version
        /// </summary>
        [DataMember]
        public long Version;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV5"/> class.
        /// Default (empty) Constructor
        /// </summary>
        public ProfileDataContractV5()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileDataContractV5"/> class.
        /// Copy Constructor
        /// </summary>
        /// <param name="id">Profile Unique ID</param>
        /// <param name="name">Profile Name</param>
        /// <param name="description">Profile Description</param>
        /// <param name="password">Profile Password</param>
        /// <param name="protectClient">Protect Client</param>
        /// <param name="protectClientExit">Protect Exit</param>
        /// <param name="protectSettings">Protect Settings</param>
        /// <param name="protectDefaultGroup">Protect default group</param>
        /// <param name="orderMode">Ording Mode</param>
        /// <param name="defaultGroupID">Default Profile Group</param>
        /// <param name="favoriteID">Default Profile Favorite</param>
        /// <param name="temperatureID">Default Profile Temperature</param>
        /// <param name="confirmations">Confirmations for actions</param>
        /// <param name="favoritesButtonsMode">DisplayFavoritesButtonsMode mode</param>
        /// <param name="displayOverviewMenuItem">Display overview menu item</param>
        /// <param name="displayGroupsMenuItem">Display groups menu item</param>
        /// <param name="displaySequencesMenuItem">Display sequence menu item</param>
        /// <param name="displayCamerasMenuItem">Display cameras menu item</param>
        /// <param name="displaySettingsMenuItem">Display settings menu item</param>
        /// <param name="displaySecurityMenuItem">Display security menu item</param>
        /// <param name="language">Language</param>
        /// <param name="backgroundID">Markup background</param>
        /// <param name="isDefaultProfile">IsDefaultProfile</param>
        /// <param name="allowSequenceEdition">AllowSequenceEdition</param>
        /// <param name="theme">Theme</param>
        /// <param name="version">Version</param>
        public ProfileDataContractV5(int id, string name, string description, string password, bool protectClient, bool protectClientExit,
            bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, bool confirmations,
            DisplayFavoritesButtonsMode favoritesButtonsMode,
            bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem,
            string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, 
            GraphicalThemes theme, long version)
        {
            // The field-by-field constructor leaves Extensions and Error null, unlike the
            // business-object constructors, which always set both. A caller sending this instance
            // as a reply must assign Error itself, and any reader of Extensions must allow for
            // null.
            this.ID = id;
            this.Name = name;
            this.Description = description;
            // The password is copied as given into a serialized member, so it travels in every
            // message built from this contract.
            this.Password = password;
            this.ProtectClient = protectClient;
            this.ProtectClientExit = protectClientExit;
            this.ProtectSettings = protectSettings;
            this.ProtectDefaultGroup = protectDefaultGroup;
            // OrderMode is typed OrderModeV2. Each business-object constructor reads OrderModeV2
            // from the profile, not any other order property it may have.
            this.OrderMode = orderMode;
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
            this.DisplaySecurityMenuItem = displaySecurityMenuItem;
            this.Language = language;
            this.BackgroundID = backgroundID;
            this.IsDefaultProfile = isDefaultProfile;
            this.AllowSequenceEdition = allowSequenceEdition;
            this.Theme = theme;
            // Version is only copied here, never compared or incremented in this class. Whatever
            // meaning it carries is decided by the code that builds or consumes the contract.
            this.Version = version;
        }

        /// <summary>
        /// Copy Constructor from a Business Object <see cref="ProfileBOV5"/>
        /// </summary>
        /// <param name="profile">Profile Business Object as model for the new Structure</param>
        public ProfileDataContractV5(ProfileBOV5 profile)
        {
            // The five business-object constructors for V5 to V9 copy the same field list in the
            // same order. A member added to this contract must be added to all five and to the
            // field-by-field constructor. Otherwise one conversion path sends a default value
            // while the others send the real one.
            this.ID = profile.ID;
            this.Name = profile.Name;
            this.Description = profile.Description;
            this.Password = profile.Password;
            this.ProtectClient = profile.ProtectClient;
            this.ProtectClientExit = profile.ProtectClientExit;
            this.ProtectSettings = profile.ProtectSettings;
            this.ProtectDefaultGroup = profile.ProtectDefaultGroup;
            // Only members shared by every profile version are copied. Anything a newer business
            // object adds beyond these fields is dropped when it is sent through this V5 contract.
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
            this.DisplaySecurityMenuItem = profile.DisplaySecurityMenuItem;
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            // Extensions is never left null. A null source list becomes an empty list, so
            // receivers can enumerate it without a null check. Each extension is rebuilt from ID,
            // ProfileId, ExtensionType, Configuration and Version, so later changes to the
            // business object's list do not show through this one.
            this.Version = profile.Version;

            // extensions
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();

            // error
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// Copy Constructor from a Business Object <see cref="ProfileBOV6"/>
        /// </summary>
        /// <param name="profile">Profile Business Object as model for the new Structure</param>
        public ProfileDataContractV5(ProfileBOV6 profile)
        {
            // Same mapping as the ProfileBOV5 constructor, including the empty-list fallback for a
            // null Extensions and a fresh Error. Keep the two in step.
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
            this.DisplaySecurityMenuItem = profile.DisplaySecurityMenuItem;
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;

            // extensions
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();

            // error
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// Copy Constructor from a Business Object <see cref="ProfileBOV7"/>
        /// </summary>
        /// <param name="profile">Profile Business Object as model for the new Structure</param>
        public ProfileDataContractV5(ProfileBOV7 profile)
        {
            // Same mapping as the ProfileBOV5 constructor, including the empty-list fallback for a
            // null Extensions and a fresh Error. Keep the two in step.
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
            this.DisplaySecurityMenuItem = profile.DisplaySecurityMenuItem;
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;

            // extensions
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();

            // error
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        /// Copy Constructor from a Business Object <see cref="ProfileBOV8"/>
        /// </summary>
        /// <param name="profile">Profile Business Object as model for the new Structure</param>
        public ProfileDataContractV5(ProfileBOV8 profile)
        {
            // Same mapping as the ProfileBOV5 constructor, including the empty-list fallback for a
            // null Extensions and a fresh Error. Keep the two in step.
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
            this.DisplaySecurityMenuItem = profile.DisplaySecurityMenuItem;
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;

            // extensions
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();

            // error
            this.Error = new ErrorDataContract();
        }

        /// <summary>
        ///  Copy Constructor from a Business Object <see cref="ProfileBOV9"/>
        /// </summary>
        /// <param name="profile">Profile Business Object as model for the new Structure</param>
        public ProfileDataContractV5(ProfileBOV9 profile)
        {
            // Same mapping as the ProfileBOV5 constructor, including the empty-list fallback for a
            // null Extensions and a fresh Error. Keep the two in step.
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
            this.DisplaySecurityMenuItem = profile.DisplaySecurityMenuItem;
            this.Language = profile.Language;
            this.BackgroundID = profile.BackgroundID;
            this.IsDefaultProfile = profile.IsDefaultProfile;
            this.AllowSequenceEdition = profile.AllowSequenceEdition;
            this.Theme = profile.Theme;
            this.Version = profile.Version;

            // extensions
            this.Extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ExtensionDataContract(e.ID, e.ProfileId, e.ExtensionType, e.Configuration, e.Version)) : new List<ExtensionDataContract>();

            // error
            this.Error = new ErrorDataContract();
        }
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange a list of Profiles between client and server.
    /// </summary>
    [DataContract]
    public class ProfileListDataContractV5
    {
        /// <summary>
        /// List of Profiles as items of the list
        /// </summary>
        [DataMember]
        public List<ProfileDataContractV5> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
