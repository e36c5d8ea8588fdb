/*
 * Holds region names as string constants. General regions for header, main, footer, pop-up, menu
 * bar and keyboard come first, then regions named for settings tabs, dashboard parts, profile
 * sensors, backgrounds and SIP settings. Every value matches its member name except
 * SecurityAlertIndicatorRegion.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    public static class RegionNames
    {
        public const string HeaderRegion = "HeaderRegion";
        public const string MainRegion = "MainRegion";
        public const string FooterRegion = "FooterRegion";
        public const string PopupRegion = "PopupRegion";
        public const string MenuBarRegion = "MenuBarRegion";
        public const string KeyboardRegion = "KeyboardRegion";
        public const string ContextualNavigationRegion = "ContextualNavigationRegion";
        public const string BreadcrumbRegion = "BreadcrumbRegion";
        /// <summary>
        /// The value is SecurityAlertIndicator, without the Region suffix of the member name, so
        /// any match by string must use that value.
        /// </summary>
        public const string SecurityAlertIndicatorRegion = "SecurityAlertIndicator";
        public const string ScreenConfigurationSettingsTabRegion = "ScreenConfigurationSettingsTabRegion";
        public const string ScreenSettingsTabRegion = "ScreenSettingsTabRegion";
        public const string ProfileSettingsRegion = "ProfileSettingsRegion";
        public const string AudioConfigurationSettingsTabRegion = "AudioConfigurationSettingsTabRegion";
        public const string AboutSettingsTabRegion = "AboutSettingsTabRegion";
        public const string NetworkSettingsTabRegion = "NetworkSettingsTabRegion";
        /// <summary>
        /// Five dashboard regions, named for device commands, house status, video, weather station
        /// and notifications, are separate constants from DashboardBackgroundRegion further down.
        /// </summary>
        public const string DashboardDeviceCommandsRegion = "DashboardDeviceCommandsRegion";
        public const string DashboardHouseStatusRegion = "DashboardHouseStatusRegion";
        public const string DashboardVideoRegion = "DashboardVideoRegion";
        public const string DashboardWeatherStationRegion = "DashboardWeatherStationRegion";
        public const string DashboardNotificationsRegion = "DashboardNotificationsRegion";
        public const string SecurityStateIndicatorRegion = "SecurityStateIndicatorRegion";
        /// <summary>
        /// The temperature sensor region has a separate fullscreen constant with its own distinct
        /// string.
        /// </summary>
        public const string ProfileTemperatureSensorRegion = "ProfileTemperatureSensorRegion";
        public const string FullscreenProfileTemperatureSensorRegion = "FullscreenProfileTemperatureSensorRegion";
        public const string RefreshStateRegion = "RefreshStateRegion";
        public const string DashboardBackgroundRegion = "DashboardBackgroundRegion";
        public const string SettingsBackgroundRegion = "SettingsBackgroundRegion";
        public const string DashboardEnergyBackgroundRegion = "DashboardEnergyBackgroundRegion";
        public const string SettingsSipRegion = "SettingsSipRegion";
    }
}
