namespace Braroren.Domovea.Business.HouseConfig.Names
{
    /// <summary>
    /// A class to centralize the names of the common attributes used in the different configuration files.
    /// </summary>
    public static class HouseConfigurationAttributesNames
    {
        #region Common
        /// <summary>
        /// The version of the house configuration.
        /// </summary>
        public const string ConfigurationVersion = "ConfigurationVersion";

        /// <summary>
        /// The type of the element (previously called group type).
        /// </summary>
        public const string ElementType = "ElementType";

        /// <summary>
        /// The identifier of an element.
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// The name of an element.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// The cost / one kilowatt hour of a tariff.
        /// </summary>
        public const string Cost = "Cost";

        /// <summary>
        /// Does the profile is the default one.
        /// </summary>
        public const string IsDefaultProfile = "IsDefaultProfile";

        /// <summary>
        /// The description of an element or a configuration file.
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// The iconId of the element.
        /// </summary>
        public const string IconId = "IconId";

        /// <summary>
        /// The Icon (byte[]) of the element.
        /// </summary>
        public const string Icon = "Icon";

        /// <summary>
        /// The background colour of a customizable item
        /// </summary>
        public const string BackgroundId = "BackgroundId";

        /// <summary>
        /// The identifier of the parent group if any.
        /// </summary>
        public const string ParentId = "ParentId";

        /// <summary>
        /// The identifier of the device's type.
        /// </summary>
        public const string DeviceType = "BasicType";

        /// <summary>
        /// Is zoom enabled for the element.
        /// </summary>
        public const string IsZoomEnabled = "IsZoomEnabled";

        /// <summary>
        /// Is pan enabled for the element.
        /// </summary>
        public const string IsPanEnabled = "IsPanEnabled";

        /// <summary>
        /// Is tilt enabled for the element.
        /// </summary>
        public const string IsTiltEnabled = "IsTiltEnabled";

        /// <summary>
        /// Are presets enabled for the element.
        /// </summary>
        public const string IsPresetEnabled = "IsPresetEnabled";

        /// <summary>
        /// The identifier of the category of the device
        /// </summary>
        public const string CategoryId = "CategoryID";

        /// <summary>
        /// The URN of any element.
        /// Examples :
        /// urn:epm:device:1:12345678901234
        /// urn:epm:sequence:12345678901234
        /// urn:epm:camera:1:12345678901234
        /// urn:epm:camera:2:12345678901234
        /// </summary>
        public const string Urn = "Urn";

        #region metaDataProperty
        /// <summary>
        /// a metadata property
        /// </summary>
        public const string Metadata = "MetaDataProperty";
        #endregion

        #region kilowatt hours
        /// <summary>
        /// The currency symbol of a tariff.
        /// </summary>
        public const string CurrencySymbol = "CurrencySymbol";
        #endregion

        #region colors and colors tiles
        /// <summary>
        /// The identifier of the color of a tile
        /// </summary>
        public const string Color = "Color";
        #endregion

        #region Favorite
        /// <summary>
        /// Indicates if the state of the device into the group of aggregation equal or near to this state
        /// </summary>
        public const string IsDefault = "IsDefault";
        #endregion

        #region GroupAggregationExclusion

        /// <summary>
        /// A tag to disable if selected
        /// the ability to select in a group an aggregation 'mixed' or 'default'
        /// </summary>
        public const string GroupAggregationExclusion = "GroupAggregationExclusion";

        #endregion
        #endregion
    }

    /// <summary>
    /// A class to centralize the names of the common nodes used in the different configuration files.
    /// </summary>
    public static class HouseConfigurationNodeNames
    {
        /// <summary>
        /// The node containing the elements mapped to a given house status.
        /// </summary>
        public const string ContainedElements = "ContainedElements";

        /// <summary>
        /// Cameras node.
        /// </summary>
        public const string Cameras = "Cameras";

        /// <summary>
        /// A camera presets node.
        /// </summary>
        public const string CameraPresets = "CameraPresets";

        /// <summary>
        /// Represents a tuple of "camera urn" -> "marker index" in a camera item
        /// </summary>
        public const string CameraPreset = "CameraPreset";

        /// <summary>
        /// The camera URN.
        /// </summary>
        public const string CameraUrn = "CameraURN";

        /// <summary>
        /// A camera node.
        /// </summary>
        public const string Camera = "Camera";

        /// <summary>
        /// A category device
        /// </summary>
        public const string Category = "Category";

        /// <summary>
        /// A device node.
        /// </summary>
        public const string Device = "Device";

        /// <summary>
        /// A devices node.
        /// </summary>
        public const string Devices = "Devices";

        /// <summary>
        /// The device URN.
        /// </summary>
        public const string DeviceUrn = "DeviceURN";

        /// <summary>
        /// A groups node.
        /// </summary>
        public const string Groups = "Groups";

        /// <summary>
        /// A group node.
        /// </summary>
        public const string Group = "Group";

        /// <summary>
        /// The shortcuts of groups
        /// </summary>
        public const string GroupShortcuts = "GroupShortcuts";

        /// <summary>
        /// The identifier of the group of the shortcut
        /// </summary>
        public const string GroupShortcut = "GroupShortcutID";

        /// <summary>
        /// The main node of the configuration.
        /// </summary>
        public const string HouseConfiguration = "HouseConfiguration";

        /// <summary>
        /// A house statuses node.
        /// </summary>
        public const string HouseStatuses = "HouseStatuses";

        /// <summary>
        /// A house status node.
        /// </summary>
        public const string HouseStatus = "HouseStatus";

        #region MetaDataPropery
        /// <summary>
        /// The metadata properties
        /// </summary>
        public const string MetadataProperties = "MetadataProperties";

        /// <summary>
        /// A metadata property
        /// </summary>
        public const string MetadataProperty = "MetaDataProperty";
        #endregion

        #region Profiles
        /// <summary>
        /// The profiles node
        /// </summary>
        public const string Profiles = "Profiles";

        /// <summary>
        /// A profile node.
        /// </summary>
        public const string Profile = "Profile";
        #endregion

        #region server settings
        /// <summary>
        /// The server Settings
        /// </summary>
        public const string ServerSettings = "ServerSettings";
        #endregion

        #region sequences
        /// <summary>
        /// A sequences node
        /// </summary>
        public const string Sequences = "Sequences";

        /// <summary>
        /// A sequence identifier
        /// </summary>
        public const string SequenceId = "SequenceID";

        /// <summary>
        /// A sequence node.
        /// </summary>
        public const string Sequence = "Sequence";
        #endregion

        #region tariffs
        /// <summary>
        /// A tariffs node
        /// </summary>
        public const string Tariffs = "Tariffs";

        /// <summary>
        /// A tariff node.
        /// </summary>
        public const string Tariff = "Tariff";

        #endregion

        #region Versions

        /// <summary>
        /// Versions node
        /// </summary>
        public const string Versions = "Versions";

        /// <summary>
        /// Version node
        /// </summary>
        public const string Version = "Version";
        #endregion

        /// <summary>
        /// A program node.
        /// </summary>
        public const string Program = "Program";

        #region Week models
        /// <summary>
        /// A week model node.
        /// </summary>
        public const string WeekModel = "WeekModel";
        #endregion

        #region Programs
        /// <summary>
        /// The programs node
        /// </summary>
        public const string Programs = "Programs";

        /// <summary>
        /// The week models node
        /// </summary>
        public const string WeekModels = "WeekModels";

        /// <summary>
        /// The time programs node
        /// </summary>
        public const string TimePrograms = "TimePrograms";

        #endregion
    }

    /// <summary>
    /// A class to centralize the names of the common nodes used in the different sort files.
    /// </summary>
    public static class SortingNodeNames
    {
        /// <summary>
        /// Cameras node.
        /// </summary>
        public const string Cameras = "Cameras";

        /// <summary>
        /// A camera node.
        /// </summary>
        public const string Camera = "Camera";

        /// <summary>
        /// A devices node.
        /// </summary>
        public const string Devices = "Devices";

        /// <summary>
        /// A groups node.
        /// </summary>
        public const string Groups = "Groups";

        /// <summary>
        /// A group node.
        /// </summary>
        public const string Group = "Group";

        /// <summary>
        /// The shortcuts of groups
        /// </summary>
        public const string Shortcuts = "Shortcuts";

        /// <summary>
        /// A sequences node
        /// </summary>
        public const string Sequences = "Sequences";

        /// <summary>
        /// A sequence node.
        /// </summary>
        public const string Sequence = "Sequence";
    }
}
