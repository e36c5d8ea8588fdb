/*
 * Lists view names as string constants, with no query string attached. PageUrls repeats many of
 * these strings as the part before its question mark.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    /// <summary>
    /// PageUrls repeats these strings instead of referencing the constants, so changing a value
    /// here leaves the matching PageUrls literal unchanged; both must be edited together.
    /// </summary>
    public static class PageNames
    {
        /// <summary>
        /// In PageUrls the equipment list is reached with equipmentViewMode, groupId, category and
        /// pageIndex parameters, while the context and breadcrumb views take none.
        /// </summary>
        public const string EquipmentsView = "EquipmentsView";
        public const string GroupNavigationContextView = "GroupNavigationContextView";
        public const string GroupBreadcrumbNavigationView = "GroupBreadcrumbNavigationView";

        /// <summary>
        /// The energy, sequence, security, favorite and camera detail URLs in PageUrls also target
        /// this view, and they select the mode through equipmentViewMode rather than through a
        /// separate view name.
        /// </summary>
        public const string EquipmentDetailsView = "EquipmentDetailsView";

        public const string FavoriteNavigationContextView = "FavoriteNavigationContextView";

        public const string DashboardView = "DashboardView";
        public const string DashboardNavigationContextView = "DashboardNavigationContextView";

        /// <summary>
        /// PageUrls passes an EnergyType parameter to this view. The device energy context view
        /// pairs with EquipmentsView and EquipmentDetailsView in Energy mode.
        /// </summary>
        public const string DashboardEnergyView = "DashboardEnergyView";
        public const string DashboardEnergyNavigationContextView = "DashboardEnergyNavigationContextView";
        public const string DeviceEnergyNavigationContextView = "DeviceEnergyNavigationContextView";

        public const string MenuBarView = "MenuBarView";

        public const string EmptyView = "EmptyView";

        public const string NotificationsView = "NotificationsView";
        public const string NotificationsNavigationContextView = "NotificationsNavigationContextView";

        public const string SettingsNavigationContextView = "SettingsNavigationContextView";

        public const string SettingsPanelView = "SettingsPanelView";

        /// <summary>
        /// EnumView has no PageUrls counterpart, and neither do TimeSetterView and several other
        /// settings views below.
        /// </summary>
        public const string EnumView = "EnumView";

        public const string AboutInformationView = "AboutInformationView";
        public const string EventsSettingsView = "EventsSettingsView";
        public const string NetworkSettingsView = "NetworkSettingsView";
        public const string LanguageListView = "LanguageListView";
        /// <summary>
        /// SystemStateChooserView and TimeSetterView hold the same strings as the PopUpKeys members
        /// of those names.
        /// </summary>
        public const string TimeSetterView = "TimeSetterView";
        public const string SystemStateChooserView = "SystemStateChooserView";
        public const string SipSettingsView = "SipSettingsView";
        public const string ProfileSettingsView = "ProfileSettingsView";
        public const string GeneralDisplaySettingsView = "GeneralDisplaySettingsView";
        public const string MainSettingsView = "MainSettingsView";
        public const string MenuDisplaySettingsView = "MenuDisplaySettingsView";
        public const string ProtectionSettingsView = "ProtectionSettingsView";
        public const string ProfileSelectorView = "ProfileSelectorView";
        public const string ScreenSettingsView = "ScreenSettingsView";
        public const string ScreenBrigthnessView = "ScreenBrigthnessView";
        public const string ScreenLightIndicatorView = "ScreenLightIndicatorView";
        public const string ScreenCalibrationView = "ScreenCalibrationView";
        public const string ScreenConfigurationSettingsView = "ScreenConfigurationSettingsView";
        public const string ScreenDetectionView = "ScreenDetectionView";
        public const string ScreenEnergySupplyView = "ScreenEnergySupplyView";
        public const string ScreenWakeUpView = "ScreenWakeUpView";
        public const string AudioSettingsView = "AudioSettingsView";
        public const string LineAudioSettingsView = "LineAudioSettingsView";
        public const string MicroAndSpeakerSettingsView = "MicroAndSpeakerSettingsView";
        public const string AboutClientInformationsView = "AboutClientInformationsView";
        public const string AboutServerInformationsView = "AboutServerInformationsView";
        /// <summary>
        /// The member names use Dns and Ip, but the strings are DNSSettingsView and IPSettingsView;
        /// any comparison of view names sees only the strings.
        /// </summary>
        public const string DnsSettingsView = "DNSSettingsView";
        public const string IpSettingsView = "IPSettingsView";

        /// <summary>
        /// The camera list has its own view name, but a single camera opens through
        /// EquipmentDetailsView in PageUrls. The archive list and archive details take cameraUrns
        /// and a period filter there.
        /// </summary>
        public const string CameraListView = "CameraListView";
        public const string CameraArchiveListView = "CameraArchiveListView";
        public const string CameraArchiveDetailsView = "CameraArchiveDetailsView";
        public const string CameraNavigationContextView = "CameraNavigationContextView";
        public const string CameraArchivesNavigationContextView = "CameraArchivesNavigationContextView";

        public const string GlobalVideoView = "GlobalVideoView";

        public const string SequenceNavigationContextView = "SequenceNavigationContextView";

        public const string SecurityNavigationContextView = "SecurityNavigationContextView";
        public const string SecurityAlertIndicatorView = "SecurityAlertIndicatorView";

        /// <summary>
        /// The server selector and connexion views take connection parameters in PageUrls.
        /// </summary>
        public const string ServerSelectorView = "ServerSelectorView";
        public const string ServerConnexionView = "ServerConnexionView";

        /// <summary>
        /// PageUrls reaches both DayTimelineView and ProgramsCalendarView with a date parameter.
        /// </summary>
        public const string DayTimelineView = "DayTimelineView";

        public const string ProgramsCalendarView = "ProgramsCalendarView";
        public const string ProgramsCalendarNavigationContextView = "ProgramsCalendarNavigationContextView";
        public const string ProgramsDayTimelineNavigationContextView = "ProgramsDayTimelineNavigationContextView";
    }
}
