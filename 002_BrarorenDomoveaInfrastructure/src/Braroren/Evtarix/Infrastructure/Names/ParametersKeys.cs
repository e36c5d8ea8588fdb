/*
 * Holds the query parameter names used by the PageUrls templates. Categories, DeviceTypes,
 * EnergyType and ExceptedDeviceTypes start with a capital letter while the rest are camel case,
 * and each matches the PageUrls spelling exactly.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    public static class ParametersKeys
    {
        public const string GroupId = "groupId";
        public const string EquipmentViewMode = "equipmentViewMode";
        public const string EquipmentId = "equipmentId";
        public const string PageIndex = "pageIndex";
        public const string Categories = "Categories";
        public const string DeviceTypes = "DeviceTypes";
        public const string AutoConnectMode = "autoconnectMode";
        public const string ServerHostName = "hostName";
        public const string NeedDelayedRetry = "needDelayedRetry";
        public const string ConnexionMode = "connexionMode";
        public const string Date = "date";
        public const string ExcludeGroupedCommandAggregatedDevices = "excludeGroupedCommandAggregatedDevices";
        public const string SequencePeriodFilterMode = "sequencePeriodFilterMode";
        /// <summary>
        /// OnlyFavorites, DeviceTypes and ExceptedDeviceTypes appear as a literal in no PageUrls
        /// template. There, they can enter a URL only through a key placeholder such as {3} or {6}.
        /// </summary>
        public const string OnlyFavorites = "onlyFavorites";
        public const string CameraUrns = "cameraUrns";
        public const string CameraPeriodFilterMode = "cameraPeriodFilterMode";
        public const string NotificationFilterType = "notificationFilterType";
        public const string ArchiveId = "archiveId";
        public const string EnergyType = "EnergyType";
        public const string ExceptedDeviceTypes = "ExceptedDeviceTypes";
    }
}
