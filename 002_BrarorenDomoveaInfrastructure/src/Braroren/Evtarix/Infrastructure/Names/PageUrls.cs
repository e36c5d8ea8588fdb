/*
 * Holds navigation targets as a view name plus a query string, with composite format placeholders
 * to fill through string.Format. Each query key repeats a value from ParametersKeys, letter case
 * included, and views without parameters appear as bare names. The number of arguments passed must
 * exceed the highest placeholder index, or string.Format throws a FormatException.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    public static class PageUrls
    {
        /// <summary>
        /// string.Format(EquipmentDetailsView, "Default", 12, 3) gives
        /// EquipmentDetailsView?equipmentViewMode=Default&amp;equipmentId=12&amp;groupId=3.
        /// </summary>
        public const string EquipmentDetailsView = "EquipmentDetailsView?equipmentViewMode={0}&equipmentId={1}&groupId={2}";
        /// <summary>
        /// Takes six arguments: the first three as in EquipmentDetailsView, then a parameter key in
        /// {3} with its value in {4}, then the exclude flag in {5}. The key slot lets one template
        /// filter by Categories, DeviceTypes or any other ParametersKeys entry.
        /// </summary>
        public const string FilteredEquipmentDetailsView = "EquipmentDetailsView?equipmentViewMode={0}&equipmentId={1}&groupId={2}&{3}={4}&excludeGroupedCommandAggregatedDevices={5}";

        /// <summary>
        /// Followed by the pageIndex value
        /// Category isn't filtered
        /// </summary>
        public const string EquipmentRootListView = "EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}";
        /// <summary>
        /// Followed parameterKey / value
        /// Excludes the favorite EquipmentViewMode
        /// Followed by groupId and pageIndex
        /// </summary>        
        public const string FilteredEquipmentGroupView = "EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}";
        /// <summary>
        /// Equivalent of FilteredEquipmentGroupView but add some ExceptedDeviceType filters that can be comma separated for multiple filters
        /// </summary>  
        public const string FilteredEquipmentGroupViewExceptedDeviceTypes = "EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}&{6}={7}";

        /// <summary>
        /// Followed by the groupId and the pageIndex value
        /// </summary>
        public const string EquipmentGroupListView = "EquipmentsView?equipmentViewMode=Default&groupId={0}&pageIndex={1}";
        /// <summary>
        /// Context and breadcrumb views carry no parameters, so their URLs equal the PageNames
        /// strings.
        /// </summary>
        public const string GroupNavigationContextView = "GroupNavigationContextView";
        public const string GroupBreadcrumbNavigationView = "GroupBreadcrumbNavigationView";

        /// <summary>
        /// Takes one notificationFilterType value. The member for the context view below is named
        /// NotificationNavigationContextView, but its string is NotificationsNavigationContextView,
        /// the same as in PageNames.
        /// </summary>
        public const string NotificationsView = "NotificationsView?notificationFilterType={0}";
        public const string NotificationNavigationContextView = "NotificationsNavigationContextView";

        public const string MenuBarView = "MenuBarView";
        public const string EmptyView = "EmptyView";

        public const string DashboardView = "DashboardView";
        public const string DashboardNavigationContextView = "DashboardNavigationContextView";

        /// <summary>
        /// string.Format(DashboardEnergyView, "X") gives DashboardEnergyView?EnergyType=X.
        /// </summary>
        public const string DashboardEnergyView = "DashboardEnergyView?EnergyType={0}";
        public const string DashboardEnergyNavigationContextView = "DashboardEnergyNavigationContextView";

        /// <summary>
        /// The device energy URLs fix equipmentViewMode to Energy and put the category in {0}. The
        /// list then takes pageIndex in {1}, and the details view takes equipmentId in {1}.
        /// </summary>
        public const string DeviceEnergyListView = "EquipmentsView?equipmentViewMode=Energy&Categories={0}&pageIndex={1}";
        public const string DeviceEnergyDetailsView = "EquipmentDetailsView?equipmentViewMode=Energy&Categories={0}&equipmentId={1}";
        public const string DeviceEnergyNavigationContextView = "DeviceEnergyNavigationContextView";

        /// <summary>
        /// The sequence URLs fix the mode to Sequences. The period filter comes first, then
        /// pageIndex or equipmentId.
        /// </summary>
        public const string SequenceListView = "EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence&sequencePeriodFilterMode={0}&pageIndex={1}";
        public const string SequenceDetailsView = "EquipmentDetailsView?equipmentViewMode=Sequences&sequencePeriodFilterMode={0}&equipmentId={1}";
        public const string SequenceNavigationContextView = "SequenceNavigationContextView";

        /// <summary>
        /// Followed by the pageIndex value
        /// </summary>
        public const string SecurityDeviceListView = "EquipmentsView?equipmentViewMode=Security&Categories=Security&pageIndex={0}";
        /// <summary>
        /// Both the mode and the category are fixed to Security, so only the equipment id is
        /// supplied.
        /// </summary>
        public const string SecurityDeviceDetailsView = "EquipmentDetailsView?equipmentViewMode=Security&Categories=Security&equipmentId={0}";
        public const string SecurityNavigationContextView = "SecurityNavigationContextView";

        /// <summary>
        /// Followed by category and pageIndex.
        /// </summary>
        public const string FavoriteListView = "EquipmentsView?equipmentViewMode=Favorites&Categories={0}&pageIndex={1}";

        /// <summary>
        /// Followed by category  and equipmentId.
        /// </summary>
        public const string FavoriteDetailsView = "EquipmentDetailsView?equipmentViewMode=Favorites&Categories={0}&equipmentId={1}";
        public const string FavoriteNavigationContextView = "FavoriteNavigationContextView";

        public const string CameraListView = "CameraListView?equipmentViewMode=Cameras&Categories=Camera&pageIndex={0}";
        /// <summary>
        /// Takes groupId in {0} before equipmentId in {1}, the reverse of the order in
        /// EquipmentDetailsView above.
        /// </summary>
        public const string CameraDetailsView = "EquipmentDetailsView?equipmentViewMode=Cameras&Categories=Camera&groupId={0}&equipmentId={1}";
        /// <summary>
        /// The archive URLs take the camera URNs in {0}, a cameraPeriodFilterMode in {1}, and
        /// pageIndex or archiveId in {2}.
        /// </summary>
        public const string CameraArchiveListView = "CameraArchiveListView?cameraUrns={0}&cameraPeriodFilterMode={1}&pageIndex={2}";
        public const string CameraArchiveDetailsView = "CameraArchiveDetailsView?cameraUrns={0}&cameraPeriodFilterMode={1}&archiveId={2}";
        public const string CameraNavigationContextView = "CameraNavigationContextView";
        public const string CameraArchivesNavigationContextView = "CameraArchivesNavigationContextView";

        public const string GlobalVideoView = "GlobalVideoView";

        public const string SettingsPanelView = "SettingsPanelView";
        public const string AboutInformationView = "AboutInformationView";
        public const string AudioSettingsView = "AudioSettingsView";

        public const string EventsSettingsView = "EventsSettingsView";
        public const string NetworkSettingsView = "NetworkSettingsView";
        public const string ProfileSettingsView = "ProfileSettingsView";
        public const string ScreenSettingsView = "ScreenSettingsView";
        public const string ScreenConfigurationSettingsView = "ScreenConfigurationSettingsView";

        public const string LanguageListView = "LanguageListView";
        public const string SystemStateChooserView = "SystemStateChooserView";

        public const string SettingsNavigationContextView = "SettingsNavigationContextView";
        public const string SipSettingsView = "SipSettingsView";

        public const string ServerConnexionView = "ServerConnexionView?hostName={0}&connexionMode={1}";
        /// <summary>
        /// Takes autoconnectMode and needDelayedRetry. The two constants below fix both to False
        /// and add a connexionMode that this template cannot carry, so they need no formatting.
        /// </summary>
        public const string ServerSelectorView = "ServerSelectorView?autoconnectMode={0}&needDelayedRetry={1}";
        public const string WebConfiguratorServerSelectorView = "ServerSelectorView?autoconnectMode=False&needDelayedRetry=False&connexionMode=WebConfigurator";
        public const string EasyToolServerSelectorView = "ServerSelectorView?autoconnectMode=False&needDelayedRetry=False&connexionMode=EasyTool";

        /// <summary>
        /// Both the day timeline and the programs calendar take a single date value in {0}.
        /// </summary>
        public const string DayTimelineView = "DayTimelineView?date={0}";

        public const string ProgramsCalendarView = "ProgramsCalendarView?date={0}";
        public const string ProgramsCalendarNavigationContextView = "ProgramsCalendarNavigationContextView";
        public const string ProgramsDayTimelineNavigationContextView = "ProgramsDayTimelineNavigationContextView";
    }
}
