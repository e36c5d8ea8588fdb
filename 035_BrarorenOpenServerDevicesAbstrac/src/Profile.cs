/*
 * Several kinds of profile item share an int Id through the abstract ProfileItem base. Favorite
 * groups string keys by ObjectType, Profile holds the many per-profile settings, and
 * ProfileExtension attaches a versioned configuration string to a profile through ProfileId.
 * GetProfileItem describes a query for one item kind, filtered by Criterion entries, with a flag
 * for the custom sort. Profile can be built value by value or copied from a ProfileBOV9, and both
 * paths end in the same assignments.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetProfileItem
    {
        public List<Criterion> Criterias
        {
            get;set;
        }

        public bool IncludeCustomSort
        {
            get; set;
        }

        public ProfileItemType Type
        {
            get; set;
        }

        /// <summary>
        /// Starts with an empty criteria list, while the other constructor keeps the caller's list,
        /// possibly null.
        /// </summary>
        public GetProfileItem()
        {
            Criterias = new List<Criterion>();
        }

        public GetProfileItem(ProfileItemType type, bool includeCustomSort, List<Criterion> criterias)
        {
            Type = type;
            IncludeCustomSort = includeCustomSort;
            Criterias = criterias;
        }
    }

    /// <summary>
    /// Abstract, so every instance is of a subclass such as Favorite, Profile or ProfileExtension;
    /// this lets one list or field, as in GetProfileItemsResult and ProfileItemOperation, hold
    /// mixed kinds.
    /// </summary>
    public abstract class ProfileItem
    {
        public int Id
        {
            get; set;
        }

        public ProfileItem()
        {
        }

        /// <summary>
        /// Favorite and ProfileExtension reach this through base(id), while Profile sets Id itself
        /// with the same effect.
        /// </summary>
        public ProfileItem(int newId)
        {
            Id = newId;
        }
    }

    public class Favorite : ProfileItem
    {
        
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// Each ObjectType maps to a list of string keys. The parameterless constructor makes the
        /// dictionary empty, and the other constructor stores the given dictionary by reference.
        /// </summary>
        public Dictionary<ObjectType, List<string>> FavoriteItems
        {
            get; set;
        }

        public Favorite()
        {
            FavoriteItems = new Dictionary<ObjectType, List<string>>();
        }

        public Favorite(int id, string name, Dictionary<ObjectType, List<string>> favorites) : base(id)
        {
            Name = name;
            FavoriteItems = favorites;
        }
    }

    public class Profile : ProfileItem
    {

        public string Description
        { 
            get; set; 
        }
        public string Password
        { 
            get; set;
        }
        public Boolean ProtectClient
        {
            get; set; 
        } 
        public Boolean ProtectClientExit
        { 
            get; set;
        }
        public Boolean ProtectSettings
        {
            get; set;
        }
        public Boolean ProtectDefaultGroup
        { 
            get; set;
        }
        public OrderModeV2 OrderModeV2
        { 
            get; set; 
        }
        public int DefaultGroupID
        {
            get; set;
        }
        public int FavoriteID
        { 
            get; set;
        }
        public string TemperatureID
        { 
            get; set;
        } 
        public string WeatherStationID
        { 
            get; set;
        }
        public Boolean Confirmations
        {
            get; set;
        }
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        { 
            get; set; 
        }
        public Boolean DisplayOverviewMenuItem
        {
            get; set; 
        }
        public Boolean DisplayGroupsMenuItem
        { 
            get; set;
        }
        public Boolean DisplaySequencesMenuItem
        { 
            get;set; 
        } 
        public Boolean DisplayCamerasMenuItem
        {
            get; set; 
        }
        public Boolean DisplaySettingsMenuItem
        { 
            get; set;
        }
        public Boolean DisplaySecurityMenuItem
        {
            get; set;
        } 
        public Boolean DisplayEnergyMenuItem
        { 
            get; set;
        }
        public string Language
        { 
            get; set; 
        }
        public string BackgroundID
        {
            get; set;
        } 
        public Boolean IsDefaultProfile
        {
            get; set; 
        }
        public Boolean AllowSequenceEdition
        { 
            get; set;
        } 
        public GraphicalThemes Theme
        { 
            get; set;
        } 
        /// <summary>
        /// Stored as passed; no setter in this class changes it when other settings change.
        /// </summary>
        public long Version
        { 
            get; set; 
        } 
        public string Name
        {
            get; set; 
        }
        /// <summary>
        /// Both byte arrays are kept by reference: the constructors do not copy them, so changes to
        /// the source array show here.
        /// </summary>
        public byte[] CustomSort
        {
            get; set;
        }

        public byte[] CamerasDashboard
        {
            get; set;
        }

        public bool AmPmMode
        {
            get; set;
        }
        

        /// <summary>
        /// Leaves every setting at its default: Id 0, strings and arrays null, flags false and
        /// enums at zero.
        /// </summary>
        public Profile()
        {
        }

        /// <summary>
        /// Assigns each parameter to the property of the same meaning. orderMode goes to
        /// OrderModeV2 and favoritesButtonsMode to DisplayFavoritesButtonsMode, the two whose names
        /// differ. Id is set directly rather than through base(id), which gives the same value.
        /// </summary>
        public Profile(int id, 
						string name, 
						string description, 
						string password,
						Boolean protectClient, 
						Boolean protectClientExit,
						Boolean protectSettings,
						Boolean protectDefaultGroup,
						OrderModeV2 orderMode,
						int defaultGroupID,
						int favoriteID,
						string temperatureID,
						string weatherStationID,
						Boolean confirmations,
						DisplayFavoritesButtonsMode favoritesButtonsMode,
						Boolean displayOverviewMenuItem,
						Boolean displayGroupsMenuItem,
						Boolean displaySequencesMenuItem,
						Boolean displayCamerasMenuItem,
						Boolean displaySettingsMenuItem,
						Boolean displaySecurityMenuItem,
						Boolean displayEnergyMenuItem,
						string language,
						string backgroundID,
						Boolean isDefaultProfile,
						Boolean allowSequenceEdition,
						GraphicalThemes theme,
						long version,
						byte[] customSort,
						byte[] camerasDashboard,
						bool amPmMode)
	    {
            Id = id;
            Name = name;
            Description = description; 
            Password = password;
		    ProtectClient = protectClient; 
		    ProtectClientExit = protectClientExit; 
		    ProtectSettings = protectSettings;
            ProtectDefaultGroup = protectDefaultGroup;
		    OrderModeV2 = orderMode; 
		    DefaultGroupID = defaultGroupID;
		    FavoriteID = favoriteID; 
		    TemperatureID = temperatureID; 
		    WeatherStationID = weatherStationID; 
		    Confirmations = confirmations; 
		    DisplayFavoritesButtonsMode = favoritesButtonsMode;
		    DisplayOverviewMenuItem = displayOverviewMenuItem;
		    DisplayGroupsMenuItem = displayGroupsMenuItem;
		    DisplaySequencesMenuItem = displaySequencesMenuItem;
		    DisplayCamerasMenuItem = displayCamerasMenuItem; 
		    DisplaySettingsMenuItem = displaySettingsMenuItem;
		    DisplaySecurityMenuItem = displaySecurityMenuItem; 
		    DisplayEnergyMenuItem = displayEnergyMenuItem;
		    Language = language; 
		    BackgroundID = backgroundID;
		    IsDefaultProfile = isDefaultProfile; 
		    AllowSequenceEdition = allowSequenceEdition; 
		    Theme = theme; 
            Version = version;
            CustomSort = customSort;
            CamerasDashboard = camerasDashboard;
            AmPmMode = amPmMode;
        }

        /// <summary>
        /// Copies every setting from a ProfileBOV9 by chaining to the full constructor in the same
        /// parameter order, so adding a setting means extending both lists. A null profile throws
        /// NullReferenceException on its first member access.
        /// </summary>
        public Profile(Braroren.Open.Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
            : this(profile.ID,
                    profile.Name,
                    profile.Description,
                    profile.Password,
                    profile.ProtectClient,
                    profile.ProtectClientExit,
                    profile.ProtectSettings,
                    profile.ProtectDefaultGroup,
                    profile.OrderModeV2,
                    profile.DefaultGroupID,
                    profile.FavoriteID,
                    profile.TemperatureID,
                    profile.WeatherStationID,
                    profile.Confirmations,
                    profile.DisplayFavoritesButtonsMode,
                    profile.DisplayOverviewMenuItem,
                    profile.DisplayGroupsMenuItem,
                    profile.DisplaySequencesMenuItem,
                    profile.DisplayCamerasMenuItem,
                    profile.DisplaySettingsMenuItem,
                    profile.DisplaySecurityMenuItem,
                    profile.DisplayEnergyMenuItem,
                    profile.Language,
                    profile.BackgroundID,
                    profile.IsDefaultProfile,
                    profile.AllowSequenceEdition,
                    profile.Theme,
                    profile.Version,
                    profile.CustomSort,
                    profile.CamerasDashboard,
                    profile.AmPmMode)
        {
        }
    }

    /// <summary>
    /// Links to its owning profile through ProfileId, which is separate from its own Id from
    /// ProfileItem.
    /// </summary>
    public class ProfileExtension : ProfileItem
    {
        public int ProfileId
        {
            get; 
            set;
        }

        public string Configuration
        {
            get; 
            set;
        }

        /// <summary>
        /// Independent of Profile.Version; each extension carries its own.
        /// </summary>
        public long Version
        {
            get; 
            set;
        }

        public ProfileExtensionTypes Type
        {
            get; set;
        }

        public ProfileExtension()
        {
        }

        /// <summary>
        /// The id goes to the base ProfileItem, and the other four values are assigned as given,
        /// with Configuration kept as an unparsed string.
        /// </summary>
        public ProfileExtension(int id, int profileId, string configuration, long version, ProfileExtensionTypes types) : base(id)
        {
            ProfileId = profileId;
            Configuration = configuration;
            Version = version;
            Type = types;
        }
    }
}
