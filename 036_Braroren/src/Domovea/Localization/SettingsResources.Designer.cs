namespace Braroren.Domovea.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SettingsResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public SettingsResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Domovea.Localization.SettingsResources", typeof(SettingsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AboutBoxClientVersion {
            get {
                return ResourceManager.GetString("AboutBoxClientVersion", resourceCulture);
            }
        }
        
        public static string AboutBoxLastStartDate {
            get {
                return ResourceManager.GetString("AboutBoxLastStartDate", resourceCulture);
            }
        }
        
        public static string AboutBoxNoUpdate {
            get {
                return ResourceManager.GetString("AboutBoxNoUpdate", resourceCulture);
            }
        }
        
        public static string AboutBoxOperationalStatus {
            get {
                return ResourceManager.GetString("AboutBoxOperationalStatus", resourceCulture);
            }
        }
        
        public static string AboutBoxOSVersion {
            get {
                return ResourceManager.GetString("AboutBoxOSVersion", resourceCulture);
            }
        }
        
        public static string AboutBoxServerVersion {
            get {
                return ResourceManager.GetString("AboutBoxServerVersion", resourceCulture);
            }
        }
        
        public static string AboutBoxUpdateAvailable {
            get {
                return ResourceManager.GetString("AboutBoxUpdateAvailable", resourceCulture);
            }
        }
        
        public static string AboutExpander {
            get {
                return ResourceManager.GetString("AboutExpander", resourceCulture);
            }
        }
        
        public static string AboutSettingsClientLabel {
            get {
                return ResourceManager.GetString("AboutSettingsClientLabel", resourceCulture);
            }
        }
        
        public static string AboutSettingsLabel {
            get {
                return ResourceManager.GetString("AboutSettingsLabel", resourceCulture);
            }
        }
        
        public static string AboutSettingsServerLabel {
            get {
                return ResourceManager.GetString("AboutSettingsServerLabel", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageChangeSuccess {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageChangeSuccess", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageCodeEditNew {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageCodeEditNew", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageCodeEditNewConfirmed {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageCodeEditNewConfirmed", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageCodeEditOld {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageCodeEditOld", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageCodeInput {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageCodeInput", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageError {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageError", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageErrorConfirm {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageErrorConfirm", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageGlobalChangeSuccess {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageGlobalChangeSuccess", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageRemainingAttempts {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageRemainingAttempts", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadMessageRemainingSingleAttempt {
            get {
                return ResourceManager.GetString("AlarmKeyPadMessageRemainingSingleAttempt", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadTitleEditDeviceCode {
            get {
                return ResourceManager.GetString("AlarmKeyPadTitleEditDeviceCode", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadTitleEditGlobalCode {
            get {
                return ResourceManager.GetString("AlarmKeyPadTitleEditGlobalCode", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadTitleStateOff {
            get {
                return ResourceManager.GetString("AlarmKeyPadTitleStateOff", resourceCulture);
            }
        }
        
        public static string AlarmKeyPadTitleStateOn {
            get {
                return ResourceManager.GetString("AlarmKeyPadTitleStateOn", resourceCulture);
            }
        }
        
        public static string AlarmSensorStateFalseEnd {
            get {
                return ResourceManager.GetString("AlarmSensorStateFalseEnd", resourceCulture);
            }
        }
        
        public static string AlarmSensorStateTrueEnd {
            get {
                return ResourceManager.GetString("AlarmSensorStateTrueEnd", resourceCulture);
            }
        }
        
        public static string AlarmStateChanged {
            get {
                return ResourceManager.GetString("AlarmStateChanged", resourceCulture);
            }
        }
        
        public static string AlarmZoneStateChanged {
            get {
                return ResourceManager.GetString("AlarmZoneStateChanged", resourceCulture);
            }
        }
        
        public static string Allow {
            get {
                return ResourceManager.GetString("Allow", resourceCulture);
            }
        }
        
        public static string AllowDevicesSequenceEditionLabel {
            get {
                return ResourceManager.GetString("AllowDevicesSequenceEditionLabel", resourceCulture);
            }
        }
        
        public static string AtLeastOneMenuItem {
            get {
                return ResourceManager.GetString("AtLeastOneMenuItem", resourceCulture);
            }
        }
        
        public static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        public static string AutomaticWakeUpSettings {
            get {
                return ResourceManager.GetString("AutomaticWakeUpSettings", resourceCulture);
            }
        }
        
        public static string Before {
            get {
                return ResourceManager.GetString("Before", resourceCulture);
            }
        }
        
        public static string BinarySensorStateChanged {
            get {
                return ResourceManager.GetString("BinarySensorStateChanged", resourceCulture);
            }
        }
        
        public static string BinarySensorStateFalseEnd {
            get {
                return ResourceManager.GetString("BinarySensorStateFalseEnd", resourceCulture);
            }
        }
        
        public static string BinarySensorStateTrueEnd {
            get {
                return ResourceManager.GetString("BinarySensorStateTrueEnd", resourceCulture);
            }
        }
        
        public static string Black {
            get {
                return ResourceManager.GetString("Black", resourceCulture);
            }
        }
        
        public static string BrightnessAndLedSettings {
            get {
                return ResourceManager.GetString("BrightnessAndLedSettings", resourceCulture);
            }
        }
        
        public static string BrightnessAutoAdjust {
            get {
                return ResourceManager.GetString("BrightnessAutoAdjust", resourceCulture);
            }
        }
        
        public static string BrightnessPercent {
            get {
                return ResourceManager.GetString("BrightnessPercent", resourceCulture);
            }
        }
        
        public static string BrightnessSettings {
            get {
                return ResourceManager.GetString("BrightnessSettings", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        public static string ChooseLanguage {
            get {
                return ResourceManager.GetString("ChooseLanguage", resourceCulture);
            }
        }
        
        public static string Clean {
            get {
                return ResourceManager.GetString("Clean", resourceCulture);
            }
        }
        
        public static string CleanCache {
            get {
                return ResourceManager.GetString("CleanCache", resourceCulture);
            }
        }
        
        public static string CleanScreen {
            get {
                return ResourceManager.GetString("CleanScreen", resourceCulture);
            }
        }
        
        public static string ClearCameraArchive {
            get {
                return ResourceManager.GetString("ClearCameraArchive", resourceCulture);
            }
        }
        
        public static string ClientMaxConnectionReached {
            get {
                return ResourceManager.GetString("ClientMaxConnectionReached", resourceCulture);
            }
        }
        
        public static string ClientNewConnection {
            get {
                return ResourceManager.GetString("ClientNewConnection", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string CO2SensorAlarmValueReached {
            get {
                return ResourceManager.GetString("CO2SensorAlarmValueReached", resourceCulture);
            }
        }
        
        public static string CO2SensorNormalValueReached {
            get {
                return ResourceManager.GetString("CO2SensorNormalValueReached", resourceCulture);
            }
        }
        
        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        public static string ControlAlarmStateFalseEnd {
            get {
                return ResourceManager.GetString("ControlAlarmStateFalseEnd", resourceCulture);
            }
        }
        
        public static string ControlAlarmStateTrueEnd {
            get {
                return ResourceManager.GetString("ControlAlarmStateTrueEnd", resourceCulture);
            }
        }
        
        public static string CopyLogFiles {
            get {
                return ResourceManager.GetString("CopyLogFiles", resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string DataBaseBackupFailed {
            get {
                return ResourceManager.GetString("DataBaseBackupFailed", resourceCulture);
            }
        }
        
        public static string DataBaseDeleteArchiveFailed {
            get {
                return ResourceManager.GetString("DataBaseDeleteArchiveFailed", resourceCulture);
            }
        }
        
        public static string DataBaseExportFailed {
            get {
                return ResourceManager.GetString("DataBaseExportFailed", resourceCulture);
            }
        }
        
        public static string DataBaseImportFailed {
            get {
                return ResourceManager.GetString("DataBaseImportFailed", resourceCulture);
            }
        }
        
        public static string DataBaseRestoreFailed {
            get {
                return ResourceManager.GetString("DataBaseRestoreFailed", resourceCulture);
            }
        }
        
        public static string DefaultProfileName {
            get {
                return ResourceManager.GetString("DefaultProfileName", resourceCulture);
            }
        }
        
        public static string DetectionThreshold_Level100Cm {
            get {
                return ResourceManager.GetString("DetectionThreshold_Level100Cm", resourceCulture);
            }
        }
        
        public static string DetectionThreshold_Level150Cm {
            get {
                return ResourceManager.GetString("DetectionThreshold_Level150Cm", resourceCulture);
            }
        }
        
        public static string DetectionThreshold_Level200Cm {
            get {
                return ResourceManager.GetString("DetectionThreshold_Level200Cm", resourceCulture);
            }
        }
        
        public static string DetectionThreshold_Level50Cm {
            get {
                return ResourceManager.GetString("DetectionThreshold_Level50Cm", resourceCulture);
            }
        }
        
        public static string DeviceSettingsDetectionLabel {
            get {
                return ResourceManager.GetString("DeviceSettingsDetectionLabel", resourceCulture);
            }
        }
        
        public static string DeviceSettingsLabel {
            get {
                return ResourceManager.GetString("DeviceSettingsLabel", resourceCulture);
            }
        }
        
        public static string DeviceSettingsPowerLabel {
            get {
                return ResourceManager.GetString("DeviceSettingsPowerLabel", resourceCulture);
            }
        }
        
        public static string DeviceSettingsWakeUpLabel {
            get {
                return ResourceManager.GetString("DeviceSettingsWakeUpLabel", resourceCulture);
            }
        }
        
        public static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        public static string DnsAddress {
            get {
                return ResourceManager.GetString("DnsAddress", resourceCulture);
            }
        }
        
        public static string DomotouchHardVersion {
            get {
                return ResourceManager.GetString("DomotouchHardVersion", resourceCulture);
            }
        }
        
        public static string Doorphone {
            get {
                return ResourceManager.GetString("Doorphone", resourceCulture);
            }
        }
        
        public static string EditSettings {
            get {
                return ResourceManager.GetString("EditSettings", resourceCulture);
            }
        }
        
        public static string ElectricalTariffChanged {
            get {
                return ResourceManager.GetString("ElectricalTariffChanged", resourceCulture);
            }
        }
        
        public static string EmptyJournal {
            get {
                return ResourceManager.GetString("EmptyJournal", resourceCulture);
            }
        }
        
        public static string EnergyDisplayActionDisplayOff {
            get {
                return ResourceManager.GetString("EnergyDisplayActionDisplayOff", resourceCulture);
            }
        }
        
        public static string EnergySystemAction {
            get {
                return ResourceManager.GetString("EnergySystemAction", resourceCulture);
            }
        }
        
        public static string EnergySystemActionHibernate {
            get {
                return ResourceManager.GetString("EnergySystemActionHibernate", resourceCulture);
            }
        }
        
        public static string EnergySystemActionNone {
            get {
                return ResourceManager.GetString("EnergySystemActionNone", resourceCulture);
            }
        }
        
        public static string EnergySystemActionReboot {
            get {
                return ResourceManager.GetString("EnergySystemActionReboot", resourceCulture);
            }
        }
        
        public static string EnergySystemActionShutdown {
            get {
                return ResourceManager.GetString("EnergySystemActionShutdown", resourceCulture);
            }
        }
        
        public static string EnergySystemActionStandBy {
            get {
                return ResourceManager.GetString("EnergySystemActionStandBy", resourceCulture);
            }
        }
        
        public static string ExitApplication {
            get {
                return ResourceManager.GetString("ExitApplication", resourceCulture);
            }
        }
        
        public static string FavoriteModeAll {
            get {
                return ResourceManager.GetString("FavoriteModeAll", resourceCulture);
            }
        }
        
        public static string FavoriteModeMenu {
            get {
                return ResourceManager.GetString("FavoriteModeMenu", resourceCulture);
            }
        }
        
        public static string Forbid {
            get {
                return ResourceManager.GetString("Forbid", resourceCulture);
            }
        }
        
        public static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        public static string GetLastJournalItems {
            get {
                return ResourceManager.GetString("GetLastJournalItems", resourceCulture);
            }
        }
        
        public static string GlobalAlarmControlStateChanged {
            get {
                return ResourceManager.GetString("GlobalAlarmControlStateChanged", resourceCulture);
            }
        }
        
        public static string GraphicalTheme_Black {
            get {
                return ResourceManager.GetString("GraphicalTheme_Black", resourceCulture);
            }
        }
        
        public static string GraphicalTheme_White {
            get {
                return ResourceManager.GetString("GraphicalTheme_White", resourceCulture);
            }
        }
        
        public static string Hidden {
            get {
                return ResourceManager.GetString("Hidden", resourceCulture);
            }
        }
        
        public static string HouseStatusChanged {
            get {
                return ResourceManager.GetString("HouseStatusChanged", resourceCulture);
            }
        }
        
        public static string Invisible {
            get {
                return ResourceManager.GetString("Invisible", resourceCulture);
            }
        }
        
        public static string JournalCameraArchive {
            get {
                return ResourceManager.GetString("JournalCameraArchive", resourceCulture);
            }
        }
        
        public static string JournalPopupTitle {
            get {
                return ResourceManager.GetString("JournalPopupTitle", resourceCulture);
            }
        }
        
        public static string JournalSettingsLabel {
            get {
                return ResourceManager.GetString("JournalSettingsLabel", resourceCulture);
            }
        }
        
        public static string JournalTitle {
            get {
                return ResourceManager.GetString("JournalTitle", resourceCulture);
            }
        }
        
        public static string JournalType {
            get {
                return ResourceManager.GetString("JournalType", resourceCulture);
            }
        }
        
        public static string JournalTypeStatus {
            get {
                return ResourceManager.GetString("JournalTypeStatus", resourceCulture);
            }
        }
        
        public static string JournalTypeSystem {
            get {
                return ResourceManager.GetString("JournalTypeSystem", resourceCulture);
            }
        }
        
        public static string JournalTypeUpdate {
            get {
                return ResourceManager.GetString("JournalTypeUpdate", resourceCulture);
            }
        }
        
        public static string LanguageSettingsLanguage {
            get {
                return ResourceManager.GetString("LanguageSettingsLanguage", resourceCulture);
            }
        }
        
        public static string Large {
            get {
                return ResourceManager.GetString("Large", resourceCulture);
            }
        }
        
        public static string LedBehaviour {
            get {
                return ResourceManager.GetString("LedBehaviour", resourceCulture);
            }
        }
        
        public static string LedBehaviourDisabled {
            get {
                return ResourceManager.GetString("LedBehaviourDisabled", resourceCulture);
            }
        }
        
        public static string LedBehaviourEnabled {
            get {
                return ResourceManager.GetString("LedBehaviourEnabled", resourceCulture);
            }
        }
        
        public static string LedBrightness {
            get {
                return ResourceManager.GetString("LedBrightness", resourceCulture);
            }
        }
        
        public static string LedSettings {
            get {
                return ResourceManager.GetString("LedSettings", resourceCulture);
            }
        }
        
        public static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        public static string LoadingInProgress {
            get {
                return ResourceManager.GetString("LoadingInProgress", resourceCulture);
            }
        }
        
        public static string LogFilesCopiedError {
            get {
                return ResourceManager.GetString("LogFilesCopiedError", resourceCulture);
            }
        }
        
        public static string LogFilesCopiedSuccess {
            get {
                return ResourceManager.GetString("LogFilesCopiedSuccess", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string MediaCouplerConnected {
            get {
                return ResourceManager.GetString("MediaCouplerConnected", resourceCulture);
            }
        }
        
        public static string MediaCouplerConnectingMessageError {
            get {
                return ResourceManager.GetString("MediaCouplerConnectingMessageError", resourceCulture);
            }
        }
        
        public static string MediaCouplerConnectingMessageOk {
            get {
                return ResourceManager.GetString("MediaCouplerConnectingMessageOk", resourceCulture);
            }
        }
        
        public static string MediaCouplerConnectingTitle {
            get {
                return ResourceManager.GetString("MediaCouplerConnectingTitle", resourceCulture);
            }
        }
        
        public static string MediaCouplerDisconnected {
            get {
                return ResourceManager.GetString("MediaCouplerDisconnected", resourceCulture);
            }
        }
        
        public static string MediaCouplerDisConnectingMessageError {
            get {
                return ResourceManager.GetString("MediaCouplerDisConnectingMessageError", resourceCulture);
            }
        }
        
        public static string MediaCouplerDisConnectingMessageOk {
            get {
                return ResourceManager.GetString("MediaCouplerDisConnectingMessageOk", resourceCulture);
            }
        }
        
        public static string MediaCouplerDisConnectingTitle {
            get {
                return ResourceManager.GetString("MediaCouplerDisConnectingTitle", resourceCulture);
            }
        }
        
        public static string MediaCouplerLabel {
            get {
                return ResourceManager.GetString("MediaCouplerLabel", resourceCulture);
            }
        }
        
        public static string MediaCouplerPhysicalAddressChanged {
            get {
                return ResourceManager.GetString("MediaCouplerPhysicalAddressChanged", resourceCulture);
            }
        }
        
        public static string NetworkChangedNotificationMessage {
            get {
                return ResourceManager.GetString("NetworkChangedNotificationMessage", resourceCulture);
            }
        }
        
        public static string NetworkChangedNotificationTitle {
            get {
                return ResourceManager.GetString("NetworkChangedNotificationTitle", resourceCulture);
            }
        }
        
        public static string NetworkDnsDynamic {
            get {
                return ResourceManager.GetString("NetworkDnsDynamic", resourceCulture);
            }
        }
        
        public static string NetworkDnsPrimaryServer {
            get {
                return ResourceManager.GetString("NetworkDnsPrimaryServer", resourceCulture);
            }
        }
        
        public static string NetworkDnsSecondaryServer {
            get {
                return ResourceManager.GetString("NetworkDnsSecondaryServer", resourceCulture);
            }
        }
        
        public static string NetworkHostname {
            get {
                return ResourceManager.GetString("NetworkHostname", resourceCulture);
            }
        }
        
        public static string NetworkIpAddress {
            get {
                return ResourceManager.GetString("NetworkIpAddress", resourceCulture);
            }
        }
        
        public static string NetworkIpDefaultGateway {
            get {
                return ResourceManager.GetString("NetworkIpDefaultGateway", resourceCulture);
            }
        }
        
        public static string NetworkIpDynamicDhcp {
            get {
                return ResourceManager.GetString("NetworkIpDynamicDhcp", resourceCulture);
            }
        }
        
        public static string NetworkIpSubnetMask {
            get {
                return ResourceManager.GetString("NetworkIpSubnetMask", resourceCulture);
            }
        }
        
        public static string NetworkMacAdress {
            get {
                return ResourceManager.GetString("NetworkMacAdress", resourceCulture);
            }
        }
        
        public static string NetworkSettings {
            get {
                return ResourceManager.GetString("NetworkSettings", resourceCulture);
            }
        }
        
        public static string NetworkSettingsDnsLabel {
            get {
                return ResourceManager.GetString("NetworkSettingsDnsLabel", resourceCulture);
            }
        }
        
        public static string NetworkSettingsIpLabel {
            get {
                return ResourceManager.GetString("NetworkSettingsIpLabel", resourceCulture);
            }
        }

        public static string NetworkSettingsLabel {
            get {
                return ResourceManager.GetString("NetworkSettingsLabel", resourceCulture);
            }
        }

        public static string NewProfileSelectedBegin {
            get {
                return ResourceManager.GetString("NewProfileSelectedBegin", resourceCulture);
            }
        }
        
        public static string NewProfileSelectedEnd {
            get {
                return ResourceManager.GetString("NewProfileSelectedEnd", resourceCulture);
            }
        }
        
        public static string NewProfileSelectedTitle {
            get {
                return ResourceManager.GetString("NewProfileSelectedTitle", resourceCulture);
            }
        }
        
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        public static string NumberOfConnection {
            get {
                return ResourceManager.GetString("NumberOfConnection", resourceCulture);
            }
        }
        
        public static string OrderMode_Alpha {
            get {
                return ResourceManager.GetString("OrderMode_Alpha", resourceCulture);
            }
        }
        
        public static string OrderMode_Category {
            get {
                return ResourceManager.GetString("OrderMode_Category", resourceCulture);
            }
        }
        
        public static string OrderMode_Custom {
            get {
                return ResourceManager.GetString("OrderMode_Custom", resourceCulture);
            }
        }
        
        public static string OrderMode_None {
            get {
                return ResourceManager.GetString("OrderMode_None", resourceCulture);
            }
        }
        
        public static string OrderModeAlpha {
            get {
                return ResourceManager.GetString("OrderModeAlpha", resourceCulture);
            }
        }
        
        public static string OrderModeCategoryAlpha {
            get {
                return ResourceManager.GetString("OrderModeCategoryAlpha", resourceCulture);
            }
        }
        
        public static string OrderModePriority {
            get {
                return ResourceManager.GetString("OrderModePriority", resourceCulture);
            }
        }
        
        public static string Parameter {
            get {
                return ResourceManager.GetString("Parameter", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PowerManagementSettings {
            get {
                return ResourceManager.GetString("PowerManagementSettings", resourceCulture);
            }
        }
        
        public static string PowerTimeOutDisplayOff {
            get {
                return ResourceManager.GetString("PowerTimeOutDisplayOff", resourceCulture);
            }
        }
        
        public static string PowerTimeOutStandBy {
            get {
                return ResourceManager.GetString("PowerTimeOutStandBy", resourceCulture);
            }
        }

        public static string PowerWakeUpEnabled {
            get {
                return ResourceManager.GetString("PowerWakeUpEnabled", resourceCulture);
            }
        }
        
        public static string PowerWakeUpValue {
            get {
                return ResourceManager.GetString("PowerWakeUpValue", resourceCulture);
            }
        }
        
        public static string ProfileHideFavoritesButtonDeviceView {
            get {
                return ResourceManager.GetString("ProfileHideFavoritesButtonDeviceView", resourceCulture);
            }
        }
        
        public static string ProfileName {
            get {
                return ResourceManager.GetString("ProfileName", resourceCulture);
            }
        }
        
        public static string ProfileRemoved {
            get {
                return ResourceManager.GetString("ProfileRemoved", resourceCulture);
            }
        }
        
        public static string ProfileSettginsConfirmations {
            get {
                return ResourceManager.GetString("ProfileSettginsConfirmations", resourceCulture);
            }
        }
        
        public static string ProfileSettingsCameras {
            get {
                return ResourceManager.GetString("ProfileSettingsCameras", resourceCulture);
            }
        }
        
        public static string ProfileSettingsCameraView {
            get {
                return ResourceManager.GetString("ProfileSettingsCameraView", resourceCulture);
            }
        }
        
        public static string ProfileSettingsDashboard {
            get {
                return ResourceManager.GetString("ProfileSettingsDashboard", resourceCulture);
            }
        }
        
        public static string ProfileSettingsDefaultGroup {
            get {
                return ResourceManager.GetString("ProfileSettingsDefaultGroup", resourceCulture);
            }
        }
        
        public static string ProfileSettingsDisplayFavoritesMode {
            get {
                return ResourceManager.GetString("ProfileSettingsDisplayFavoritesMode", resourceCulture);
            }
        }
        
        public static string ProfileSettingsDisplayMenuOptions {
            get {
                return ResourceManager.GetString("ProfileSettingsDisplayMenuOptions", resourceCulture);
            }
        }
        
        public static string ProfileSettingsDisplayOptions {
            get {
                return ResourceManager.GetString("ProfileSettingsDisplayOptions", resourceCulture);
            }
        }
        
        public static string ProfileSettingsExitClient {
            get {
                return ResourceManager.GetString("ProfileSettingsExitClient", resourceCulture);
            }
        }
        
        public static string ProfileSettingsFavorites {
            get {
                return ResourceManager.GetString("ProfileSettingsFavorites", resourceCulture);
            }
        }
        
        public static string ProfileSettingsFooterVisibility {
            get {
                return ResourceManager.GetString("ProfileSettingsFooterVisibility", resourceCulture);
            }
        }
        
        public static string ProfileSettingsGeneralParameters {
            get {
                return ResourceManager.GetString("ProfileSettingsGeneralParameters", resourceCulture);
            }
        }
        
        public static string ProfileSettingsGroups {
            get {
                return ResourceManager.GetString("ProfileSettingsGroups", resourceCulture);
            }
        }
        
        public static string ProfileSettingsGroupView {
            get {
                return ResourceManager.GetString("ProfileSettingsGroupView", resourceCulture);
            }
        }
        
        public static string ProfileSettingsItemSize {
            get {
                return ResourceManager.GetString("ProfileSettingsItemSize", resourceCulture);
            }
        }
        
        public static string ProfileSettingsLabel {
            get {
                return ResourceManager.GetString("ProfileSettingsLabel", resourceCulture);
            }
        }
        
        public static string ProfileSettingsLanguage {
            get {
                return ResourceManager.GetString("ProfileSettingsLanguage", resourceCulture);
            }
        }
        
        public static string ProfileSettingsMenuSelectItemMessage {
            get {
                return ResourceManager.GetString("ProfileSettingsMenuSelectItemMessage", resourceCulture);
            }
        }
        
        public static string ProfileSettingsProtectionOptions {
            get {
                return ResourceManager.GetString("ProfileSettingsProtectionOptions", resourceCulture);
            }
        }
        
        public static string ProfileSettingsRestrictNavigation {
            get {
                return ResourceManager.GetString("ProfileSettingsRestrictNavigation", resourceCulture);
            }
        }
        
        public static string ProfileSettingsScreenType {
            get {
                return ResourceManager.GetString("ProfileSettingsScreenType", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSecurity {
            get {
                return ResourceManager.GetString("ProfileSettingsSecurity", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSensibility {
            get {
                return ResourceManager.GetString("ProfileSettingsSensibility", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSequences {
            get {
                return ResourceManager.GetString("ProfileSettingsSequences", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSequenceView {
            get {
                return ResourceManager.GetString("ProfileSettingsSequenceView", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSettings {
            get {
                return ResourceManager.GetString("ProfileSettingsSettings", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSettingsAccess {
            get {
                return ResourceManager.GetString("ProfileSettingsSettingsAccess", resourceCulture);
            }
        }
        
        public static string ProfileSettingsSort {
            get {
                return ResourceManager.GetString("ProfileSettingsSort", resourceCulture);
            }
        }
        
        public static string ProfileSettingsStartClient {
            get {
                return ResourceManager.GetString("ProfileSettingsStartClient", resourceCulture);
            }
        }
        
        public static string ProfileSettingsStartFullScreen {
            get {
                return ResourceManager.GetString("ProfileSettingsStartFullScreen", resourceCulture);
            }
        }
        
        public static string ProfileSettingsTemperatureSensor {
            get {
                return ResourceManager.GetString("ProfileSettingsTemperatureSensor", resourceCulture);
            }
        }
        
        public static string ProfileSettingsTheme {
            get {
                return ResourceManager.GetString("ProfileSettingsTheme", resourceCulture);
            }
        }
        
        public static string ProfileSettingsWeatherStationSensor {
            get {
                return ResourceManager.GetString("ProfileSettingsWeatherStationSensor", resourceCulture);
            }
        }
        
        public static string ProximitySensorEnabled {
            get {
                return ResourceManager.GetString("ProximitySensorEnabled", resourceCulture);
            }
        }
        
        public static string ProximitySensorSettings {
            get {
                return ResourceManager.GetString("ProximitySensorSettings", resourceCulture);
            }
        }
        
        public static string ProximityThresholdDisplay {
            get {
                return ResourceManager.GetString("ProximityThresholdDisplay", resourceCulture);
            }
        }
        
        public static string ProximityThresholdSystem {
            get {
                return ResourceManager.GetString("ProximityThresholdSystem", resourceCulture);
            }
        }
        
        public static string ProximityZoneA {
            get {
                return ResourceManager.GetString("ProximityZoneA", resourceCulture);
            }
        }
        
        public static string ProximityZoneB {
            get {
                return ResourceManager.GetString("ProximityZoneB", resourceCulture);
            }
        }
        
        public static string ProximityZoneC {
            get {
                return ResourceManager.GetString("ProximityZoneC", resourceCulture);
            }
        }
        
        public static string ProximityZoneUnknown {
            get {
                return ResourceManager.GetString("ProximityZoneUnknown", resourceCulture);
            }
        }
        
        public static string Publication {
            get {
                return ResourceManager.GetString("Publication", resourceCulture);
            }
        }
        
        public static string PublicationAlreadyDone {
            get {
                return ResourceManager.GetString("PublicationAlreadyDone", resourceCulture);
            }
        }
        
        public static string PublicationFailed {
            get {
                return ResourceManager.GetString("PublicationFailed", resourceCulture);
            }
        }
        
        public static string PublicationPending {
            get {
                return ResourceManager.GetString("PublicationPending", resourceCulture);
            }
        }
        
        public static string PublicationSucceeded {
            get {
                return ResourceManager.GetString("PublicationSucceeded", resourceCulture);
            }
        }
        
        public static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }
        
        public static string RefreshJournal {
            get {
                return ResourceManager.GetString("RefreshJournal", resourceCulture);
            }
        }
        
        public static string SaveProfileInProgress {
            get {
                return ResourceManager.GetString("SaveProfileInProgress", resourceCulture);
            }
        }
        
        public static string SceneLaunched {
            get {
                return ResourceManager.GetString("SceneLaunched", resourceCulture);
            }
        }
        
        public static string ScreenSaver {
            get {
                return ResourceManager.GetString("ScreenSaver", resourceCulture);
            }
        }
        
        public static string ScreenSensibilityLabel {
            get {
                return ResourceManager.GetString("ScreenSensibilityLabel", resourceCulture);
            }
        }
        
        public static string ScreenSettingsLabel {
            get {
                return ResourceManager.GetString("ScreenSettingsLabel", resourceCulture);
            }
        }
        
        public static string ScreenTypes_Simple {
            get {
                return ResourceManager.GetString("ScreenTypes_Simple", resourceCulture);
            }
        }
        
        public static string ScreenTypes_TouchScreen {
            get {
                return ResourceManager.GetString("ScreenTypes_TouchScreen", resourceCulture);
            }
        }
        
        public static string SelectedRingTone {
            get {
                return ResourceManager.GetString("SelectedRingTone", resourceCulture);
            }
        }
        
        public static string SensorStatusOff {
            get {
                return ResourceManager.GetString("SensorStatusOff", resourceCulture);
            }
        }
        
        public static string SensorStatusOn {
            get {
                return ResourceManager.GetString("SensorStatusOn", resourceCulture);
            }
        }
        
        public static string ServerJournalCleaningConfirmationMessage {
            get {
                return ResourceManager.GetString("ServerJournalCleaningConfirmationMessage", resourceCulture);
            }
        }
        
        public static string ServerJournalCleaningConfirmationTitle {
            get {
                return ResourceManager.GetString("ServerJournalCleaningConfirmationTitle", resourceCulture);
            }
        }
        
        public static string ServerJournalCleaningMessageError {
            get {
                return ResourceManager.GetString("ServerJournalCleaningMessageError", resourceCulture);
            }
        }
        
        public static string ServerJournalCleaningMessageOk {
            get {
                return ResourceManager.GetString("ServerJournalCleaningMessageOk", resourceCulture);
            }
        }
        
        public static string ServerJournalCleaningTitle {
            get {
                return ResourceManager.GetString("ServerJournalCleaningTitle", resourceCulture);
            }
        }
        
        public static string ServerSettings {
            get {
                return ResourceManager.GetString("ServerSettings", resourceCulture);
            }
        }
        
        public static string ServerSettingsChangeServer {
            get {
                return ResourceManager.GetString("ServerSettingsChangeServer", resourceCulture);
            }
        }
        
        public static string ServerSettingsLabel {
            get {
                return ResourceManager.GetString("ServerSettingsLabel", resourceCulture);
            }
        }
        
        public static string ServerSettingsProfileName {
            get {
                return ResourceManager.GetString("ServerSettingsProfileName", resourceCulture);
            }
        }
        
        public static string ServerSettingsServerName {
            get {
                return ResourceManager.GetString("ServerSettingsServerName", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string SimpleScreen {
            get {
                return ResourceManager.GetString("SimpleScreen", resourceCulture);
            }
        }

        public static string SIPAccountOfClient {
            get {
                return ResourceManager.GetString("SIPAccountOfClient", resourceCulture);
            }
        }
        
        public static string SoundManagementSettings {
            get {
                return ResourceManager.GetString("SoundManagementSettings", resourceCulture);
            }
        }
        
        public static string SoundSettingsLabel {
            get {
                return ResourceManager.GetString("SoundSettingsLabel", resourceCulture);
            }
        }
        
        public static string SoundSettingsLineoutLabel {
            get {
                return ResourceManager.GetString("SoundSettingsLineoutLabel", resourceCulture);
            }
        }
        
        public static string SoundSettingsLoudspeakersLabel {
            get {
                return ResourceManager.GetString("SoundSettingsLoudspeakersLabel", resourceCulture);
            }
        }
        
        public static string SoundSettingsMute {
            get {
                return ResourceManager.GetString("SoundSettingsMute", resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string StartConfUF {
            get {
                return ResourceManager.GetString("StartConfUF", resourceCulture);
            }
        }
        
        public static string SwitchingOff {
            get {
                return ResourceManager.GetString("SwitchingOff", resourceCulture);
            }
        }

        public static string SystemDateChanged {
            get {
                return ResourceManager.GetString("SystemDateChanged", resourceCulture);
            }
        }
        
        public static string SystemElectricityBreakdown {
            get {
                return ResourceManager.GetString("SystemElectricityBreakdown", resourceCulture);
            }
        }
        
        public static string SystemElectricityRecovery {
            get {
                return ResourceManager.GetString("SystemElectricityRecovery", resourceCulture);
            }
        }
        
        public static string SystemIPChanged {
            get {
                return ResourceManager.GetString("SystemIPChanged", resourceCulture);
            }
        }
        
        public static string SystemIPFailed {
            get {
                return ResourceManager.GetString("SystemIPFailed", resourceCulture);
            }
        }
        
        public static string SystemSettings {
            get {
                return ResourceManager.GetString("SystemSettings", resourceCulture);
            }
        }
        
        public static string SystemStarted {
            get {
                return ResourceManager.GetString("SystemStarted", resourceCulture);
            }
        }
        
        public static string SystemStopped {
            get {
                return ResourceManager.GetString("SystemStopped", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string Theme {
            get {
                return ResourceManager.GetString("Theme", resourceCulture);
            }
        }
        
        public static string ThermostatHVACModeChanged {
            get {
                return ResourceManager.GetString("ThermostatHVACModeChanged", resourceCulture);
            }
        }
        
        public static string ThermostatModeChanged {
            get {
                return ResourceManager.GetString("ThermostatModeChanged", resourceCulture);
            }
        }
        
        public static string TimeDisplayForWidgetItem {
            get {
                return ResourceManager.GetString("TimeDisplayForWidgetItem", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay10Hours {
            get {
                return ResourceManager.GetString("TimerDelay_Delay10Hours", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay10Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay10Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay15Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay15Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay1Hour {
            get {
                return ResourceManager.GetString("TimerDelay_Delay1Hour", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay1Minute {
            get {
                return ResourceManager.GetString("TimerDelay_Delay1Minute", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay20Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay20Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay25Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay25Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay2Hours {
            get {
                return ResourceManager.GetString("TimerDelay_Delay2Hours", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay2Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay2Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay30Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay30Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay3Hours {
            get {
                return ResourceManager.GetString("TimerDelay_Delay3Hours", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay3Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay3Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay45Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay45Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay4Hours {
            get {
                return ResourceManager.GetString("TimerDelay_Delay4Hours", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay5Hours {
            get {
                return ResourceManager.GetString("TimerDelay_Delay5Hours", resourceCulture);
            }
        }
        
        public static string TimerDelay_Delay5Minutes {
            get {
                return ResourceManager.GetString("TimerDelay_Delay5Minutes", resourceCulture);
            }
        }
        
        public static string TimerDelay_DelayNever {
            get {
                return ResourceManager.GetString("TimerDelay_DelayNever", resourceCulture);
            }
        }
        
        public static string TimerDelayValueNever {
            get {
                return ResourceManager.GetString("TimerDelayValueNever", resourceCulture);
            }
        }
        
        public static string TouchScreen {
            get {
                return ResourceManager.GetString("TouchScreen", resourceCulture);
            }
        }
        
        public static string TouchscreenCalibration {
            get {
                return ResourceManager.GetString("TouchscreenCalibration", resourceCulture);
            }
        }
        
        public static string TouchscreenSettings {
            get {
                return ResourceManager.GetString("TouchscreenSettings", resourceCulture);
            }
        }
        
        public static string TypeOfSIPClient {
            get {
                return ResourceManager.GetString("TypeOfSIPClient", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string UpdateCheckMessage {
            get {
                return ResourceManager.GetString("UpdateCheckMessage", resourceCulture);
            }
        }
        
        public static string UpdateFromUsbMessage {
            get {
                return ResourceManager.GetString("UpdateFromUsbMessage", resourceCulture);
            }
        }
        
        public static string ViewCalendar {
            get {
                return ResourceManager.GetString("ViewCalendar", resourceCulture);
            }
        }
        
        public static string ViewList {
            get {
                return ResourceManager.GetString("ViewList", resourceCulture);
            }
        }
        
        public static string ViewMosaic {
            get {
                return ResourceManager.GetString("ViewMosaic", resourceCulture);
            }
        }
        
        public static string ViewRibbon {
            get {
                return ResourceManager.GetString("ViewRibbon", resourceCulture);
            }
        }
        
        public static string Visible {
            get {
                return ResourceManager.GetString("Visible", resourceCulture);
            }
        }
        
        public static string White {
            get {
                return ResourceManager.GetString("White", resourceCulture);
            }
        }
    }
}
