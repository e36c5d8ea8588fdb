namespace Braroren.Evtarix.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DevicesResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public DevicesResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager dans le cache, utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Evtarix.Localization.DevicesResources", typeof(DevicesResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Absent {
            get {
                return ResourceManager.GetString("Absent", resourceCulture);
            }
        }
        
        public static string ActionAcceptComingCall {
            get {
                return ResourceManager.GetString("ActionAcceptComingCall", resourceCulture);
            }
        }
        
        public static string ActionAlarmLabelOff {
            get {
                return ResourceManager.GetString("ActionAlarmLabelOff", resourceCulture);
            }
        }
        
        public static string ActionAlarmLabelOn {
            get {
                return ResourceManager.GetString("ActionAlarmLabelOn", resourceCulture);
            }
        }
        
        public static string ActionAlarmOn {
            get {
                return ResourceManager.GetString("ActionAlarmOn", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneMuted {
            get {
                return ResourceManager.GetString("ActionAudioZoneMuted", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneOff {
            get {
                return ResourceManager.GetString("ActionAudioZoneOff", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneOn {
            get {
                return ResourceManager.GetString("ActionAudioZoneOn", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneSource {
            get {
                return ResourceManager.GetString("ActionAudioZoneSource", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneSourceDown {
            get {
                return ResourceManager.GetString("ActionAudioZoneSourceDown", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneSourceUp {
            get {
                return ResourceManager.GetString("ActionAudioZoneSourceUp", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneUnMute {
            get {
                return ResourceManager.GetString("ActionAudioZoneUnMute", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneUnmuted {
            get {
                return ResourceManager.GetString("ActionAudioZoneUnmuted", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneVolumeDown {
            get {
                return ResourceManager.GetString("ActionAudioZoneVolumeDown", resourceCulture);
            }
        }
        
        public static string ActionAudioZoneVolumeUp {
            get {
                return ResourceManager.GetString("ActionAudioZoneVolumeUp", resourceCulture);
            }
        }
        
        public static string ActionCoolingModeLabel {
            get {
                return ResourceManager.GetString("ActionCoolingModeLabel", resourceCulture);
            }
        }
        
        public static string ActionECSOn {
            get {
                return ResourceManager.GetString("ActionECSOn", resourceCulture);
            }
        }
        
        public static string ActionHandOffCurrentCall {
            get {
                return ResourceManager.GetString("ActionHandOffCurrentCall", resourceCulture);
            }
        }
        
        public static string ActionHeatingModeLabel {
            get {
                return ResourceManager.GetString("ActionHeatingModeLabel", resourceCulture);
            }
        }
        
        public static string ActionHvacSetPointValue {
            get {
                return ResourceManager.GetString("ActionHvacSetPointValue", resourceCulture);
            }
        }
        
        public static string ActionLightDecreaseBrightness {
            get {
                return ResourceManager.GetString("ActionLightDecreaseBrightness", resourceCulture);
            }
        }
        
        public static string ActionLightIncreaseBrightness {
            get {
                return ResourceManager.GetString("ActionLightIncreaseBrightness", resourceCulture);
            }
        }
        
        public static string ActionLightOff {
            get {
                return ResourceManager.GetString("ActionLightOff", resourceCulture);
            }
        }
        
        public static string ActionLightOffAll {
            get {
                return ResourceManager.GetString("ActionLightOffAll", resourceCulture);
            }
        }
        
        public static string ActionLightOn {
            get {
                return ResourceManager.GetString("ActionLightOn", resourceCulture);
            }
        }
        
        public static string ActionLightOnAll {
            get {
                return ResourceManager.GetString("ActionLightOnAll", resourceCulture);
            }
        }
        
        public static string ActionLightStopBrightness {
            get {
                return ResourceManager.GetString("ActionLightStopBrightness", resourceCulture);
            }
        }
        
        public static string ActionOpen {
            get {
                return ResourceManager.GetString("ActionOpen", resourceCulture);
            }
        }
        
        public static string ActionOutputOff {
            get {
                return ResourceManager.GetString("ActionOutputOff", resourceCulture);
            }
        }
        
        public static string ActionOutputOn {
            get {
                return ResourceManager.GetString("ActionOutputOn", resourceCulture);
            }
        }
        
        public static string ActionPowerOnLights {
            get {
                return ResourceManager.GetString("ActionPowerOnLights", resourceCulture);
            }
        }
        
        public static string ActionProgramsActivateDay {
            get {
                return ResourceManager.GetString("ActionProgramsActivateDay", resourceCulture);
            }
        }
        
        public static string ActionProgramsActivateStep {
            get {
                return ResourceManager.GetString("ActionProgramsActivateStep", resourceCulture);
            }
        }
        
        public static string ActionProgramsDerogateDay {
            get {
                return ResourceManager.GetString("ActionProgramsDerogateDay", resourceCulture);
            }
        }
        
        public static string ActionProgramsDerogateStep {
            get {
                return ResourceManager.GetString("ActionProgramsDerogateStep", resourceCulture);
            }
        }
        
        public static string ActionProgramsEdit {
            get {
                return ResourceManager.GetString("ActionProgramsEdit", resourceCulture);
            }
        }
        
        public static string ActionProgramsValidate {
            get {
                return ResourceManager.GetString("ActionProgramsValidate", resourceCulture);
            }
        }
        
        public static string ActionRejectComingCall {
            get {
                return ResourceManager.GetString("ActionRejectComingCall", resourceCulture);
            }
        }
        
        public static string ActionSceneLaunch {
            get {
                return ResourceManager.GetString("ActionSceneLaunch", resourceCulture);
            }
        }
        
        public static string ActionSceneLearn {
            get {
                return ResourceManager.GetString("ActionSceneLearn", resourceCulture);
            }
        }
        
        public static string ActionSendGenericValue {
            get {
                return ResourceManager.GetString("ActionSendGenericValue", resourceCulture);
            }
        }
        
        public static string ActionSendValue {
            get {
                return ResourceManager.GetString("ActionSendValue", resourceCulture);
            }
        }
        
        public static string ActionSetBuildingProtectionMode {
            get {
                return ResourceManager.GetString("ActionSetBuildingProtectionMode", resourceCulture);
            }
        }
        
        public static string ActionSetComfortMode {
            get {
                return ResourceManager.GetString("ActionSetComfortMode", resourceCulture);
            }
        }
        
        public static string ActionSetEconomyMode {
            get {
                return ResourceManager.GetString("ActionSetEconomyMode", resourceCulture);
            }
        }
        
        public static string ActionSetReducedMode {
            get {
                return ResourceManager.GetString("ActionSetReducedMode", resourceCulture);
            }
        }
        
        public static string ActionSetVolume {
            get {
                return ResourceManager.GetString("ActionSetVolume", resourceCulture);
            }
        }
        
        public static string ActionShutterClose {
            get {
                return ResourceManager.GetString("ActionShutterClose", resourceCulture);
            }
        }
        
        public static string ActionShutterCloseAll {
            get {
                return ResourceManager.GetString("ActionShutterCloseAll", resourceCulture);
            }
        }
        
        public static string ActionShutterDecreaseInclination {
            get {
                return ResourceManager.GetString("ActionShutterDecreaseInclination", resourceCulture);
            }
        }
        
        public static string ActionShutterIncreaseInclination {
            get {
                return ResourceManager.GetString("ActionShutterIncreaseInclination", resourceCulture);
            }
        }
        
        public static string ActionShutterOpen {
            get {
                return ResourceManager.GetString("ActionShutterOpen", resourceCulture);
            }
        }
        
        public static string ActionShutterOpenAll {
            get {
                return ResourceManager.GetString("ActionShutterOpenAll", resourceCulture);
            }
        }
        
        public static string ActionShutterStop {
            get {
                return ResourceManager.GetString("ActionShutterStop", resourceCulture);
            }
        }
        
        public static string ActionShutterStopAll {
            get {
                return ResourceManager.GetString("ActionShutterStopAll", resourceCulture);
            }
        }
        
        public static string ActionStartAlarmZone {
            get {
                return ResourceManager.GetString("ActionStartAlarmZone", resourceCulture);
            }
        }
        
        public static string ActionStopAlarmZone {
            get {
                return ResourceManager.GetString("ActionStopAlarmZone", resourceCulture);
            }
        }
        
        public static string ActionThermostatCoolingModeBuildingProtection {
            get {
                return ResourceManager.GetString("ActionThermostatCoolingModeBuildingProtection", resourceCulture);
            }
        }
        
        public static string ActionThermostatCoolingModeBuildingProtectionRuban {
            get {
                return ResourceManager.GetString("ActionThermostatCoolingModeBuildingProtectionRuban", resourceCulture);
            }
        }
        
        public static string ActionThermostatHeatingModeBuildingProtection {
            get {
                return ResourceManager.GetString("ActionThermostatHeatingModeBuildingProtection", resourceCulture);
            }
        }
        
        public static string ActionThermostatHeatingModeBuildingProtectionRuban {
            get {
                return ResourceManager.GetString("ActionThermostatHeatingModeBuildingProtectionRuban", resourceCulture);
            }
        }
        
        public static string ActionThermostatHeatingModeComfort {
            get {
                return ResourceManager.GetString("ActionThermostatHeatingModeComfort", resourceCulture);
            }
        }
        
        public static string ActionThermostatHeatingModeEco {
            get {
                return ResourceManager.GetString("ActionThermostatHeatingModeEco", resourceCulture);
            }
        }
        
        public static string ActionThermostatHeatingModeStandby {
            get {
                return ResourceManager.GetString("ActionThermostatHeatingModeStandby", resourceCulture);
            }
        }
        
        public static string ActionVentilationSetSpeed {
            get {
                return ResourceManager.GetString("ActionVentilationSetSpeed", resourceCulture);
            }
        }
        
        public static string AlarmControlDefaultCause {
            get {
                return ResourceManager.GetString("AlarmControlDefaultCause", resourceCulture);
            }
        }
        
        public static string AlarmDefaultCause {
            get {
                return ResourceManager.GetString("AlarmDefaultCause", resourceCulture);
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
        
        public static string ArchiveFilterAction {
            get {
                return ResourceManager.GetString("ArchiveFilterAction", resourceCulture);
            }
        }
        
        public static string ArchiveRemoveAction {
            get {
                return ResourceManager.GetString("ArchiveRemoveAction", resourceCulture);
            }
        }
        
        public static string ArchiveRemoveAllAction {
            get {
                return ResourceManager.GetString("ArchiveRemoveAllAction", resourceCulture);
            }
        }
        
        public static string ArchiveRemoveSelectAction {
            get {
                return ResourceManager.GetString("ArchiveRemoveSelectAction", resourceCulture);
            }
        }
        
        public static string AutoMode {
            get {
                return ResourceManager.GetString("AutoMode", resourceCulture);
            }
        }
        
        public static string BatteryDisconected {
            get {
                return ResourceManager.GetString("BatteryDisconected", resourceCulture);
            }
        }
        
        public static string BatteryDriving {
            get {
                return ResourceManager.GetString("BatteryDriving", resourceCulture);
            }
        }
        
        public static string BatteryLoaded {
            get {
                return ResourceManager.GetString("BatteryLoaded", resourceCulture);
            }
        }
        
        public static string BatteryLoading {
            get {
                return ResourceManager.GetString("BatteryLoading", resourceCulture);
            }
        }
        
        public static string CameraActionFullscreen {
            get {
                return ResourceManager.GetString("CameraActionFullscreen", resourceCulture);
            }
        }
        
        public static string CameraActionGotoArchives {
            get {
                return ResourceManager.GetString("CameraActionGotoArchives", resourceCulture);
            }
        }
        
        public static string CameraActionSnapshot {
            get {
                return ResourceManager.GetString("CameraActionSnapshot", resourceCulture);
            }
        }
        
        public static string CameraArchiveNotRemoved {
            get {
                return ResourceManager.GetString("CameraArchiveNotRemoved", resourceCulture);
            }
        }
        
        public static string CameraArchiveRemoveConfirmation {
            get {
                return ResourceManager.GetString("CameraArchiveRemoveConfirmation", resourceCulture);
            }
        }
        
        public static string CameraArchiveRemoveConfirmationTitle {
            get {
                return ResourceManager.GetString("CameraArchiveRemoveConfirmationTitle", resourceCulture);
            }
        }
        
        public static string CameraArchiveRemoved {
            get {
                return ResourceManager.GetString("CameraArchiveRemoved", resourceCulture);
            }
        }
        
        public static string CameraArchives {
            get {
                return ResourceManager.GetString("CameraArchives", resourceCulture);
            }
        }
        
        public static string CameraArchivesRemoveConfirmation {
            get {
                return ResourceManager.GetString("CameraArchivesRemoveConfirmation", resourceCulture);
            }
        }
        
        public static string CameraFilterAll {
            get {
                return ResourceManager.GetString("CameraFilterAll", resourceCulture);
            }
        }
        
        public static string CameraFilterLastDay {
            get {
                return ResourceManager.GetString("CameraFilterLastDay", resourceCulture);
            }
        }
        
        public static string CameraFilterLastMonth {
            get {
                return ResourceManager.GetString("CameraFilterLastMonth", resourceCulture);
            }
        }
        
        public static string CameraFilterLastTenDays {
            get {
                return ResourceManager.GetString("CameraFilterLastTenDays", resourceCulture);
            }
        }
        
        public static string Cameras {
            get {
                return ResourceManager.GetString("Cameras", resourceCulture);
            }
        }
        
        public static string CameraSnapshotNotTaken {
            get {
                return ResourceManager.GetString("CameraSnapshotNotTaken", resourceCulture);
            }
        }
        
        public static string CameraSnapshotTaken {
            get {
                return ResourceManager.GetString("CameraSnapshotTaken", resourceCulture);
            }
        }
        
        public static string CategoryGroupAutomation {
            get {
                return ResourceManager.GetString("CategoryGroupAutomation", resourceCulture);
            }
        }
        
        public static string CategoryGroupCamera {
            get {
                return ResourceManager.GetString("CategoryGroupCamera", resourceCulture);
            }
        }
        
        public static string CategoryGroupCommand {
            get {
                return ResourceManager.GetString("CategoryGroupCommand", resourceCulture);
            }
        }
        
        public static string CategoryGroupEnergyManagement {
            get {
                return ResourceManager.GetString("CategoryGroupEnergyManagement", resourceCulture);
            }
        }
        
        public static string CategoryGroupHVAC {
            get {
                return ResourceManager.GetString("CategoryGroupHVAC", resourceCulture);
            }
        }
        
        public static string CategoryGroupLight {
            get {
                return ResourceManager.GetString("CategoryGroupLight", resourceCulture);
            }
        }
        
        public static string CategoryGroupOther {
            get {
                return ResourceManager.GetString("CategoryGroupOther", resourceCulture);
            }
        }
        
        public static string CategoryGroupOutput {
            get {
                return ResourceManager.GetString("CategoryGroupOutput", resourceCulture);
            }
        }
        
        public static string CategoryGroupScene {
            get {
                return ResourceManager.GetString("CategoryGroupScene", resourceCulture);
            }
        }
        
        public static string CategoryGroupSecurity {
            get {
                return ResourceManager.GetString("CategoryGroupSecurity", resourceCulture);
            }
        }
        
        public static string CategoryGroupSensor {
            get {
                return ResourceManager.GetString("CategoryGroupSensor", resourceCulture);
            }
        }
        
        public static string CategoryGroupSequence {
            get {
                return ResourceManager.GetString("CategoryGroupSequence", resourceCulture);
            }
        }
        
        public static string CategoryGroupShutter {
            get {
                return ResourceManager.GetString("CategoryGroupShutter", resourceCulture);
            }
        }
        
        public static string ChoosePeriodViewMode {
            get {
                return ResourceManager.GetString("ChoosePeriodViewMode", resourceCulture);
            }
        }
        
        public static string CLBoostTimerLabelStart {
            get {
                return ResourceManager.GetString("CLBoostTimerLabelStart", resourceCulture);
            }
        }
        
        public static string CLFrontName1 {
            get {
                return ResourceManager.GetString("CLFrontName1", resourceCulture);
            }
        }
        
        public static string CLFrontName2 {
            get {
                return ResourceManager.GetString("CLFrontName2", resourceCulture);
            }
        }
        
        public static string CLFrontName3 {
            get {
                return ResourceManager.GetString("CLFrontName3", resourceCulture);
            }
        }
        
        public static string CLFrontName4 {
            get {
                return ResourceManager.GetString("CLFrontName4", resourceCulture);
            }
        }
        
        public static string Co2Unit {
            get {
                return ResourceManager.GetString("Co2Unit", resourceCulture);
            }
        }
        
        public static string DefaultCost {
            get {
                return ResourceManager.GetString("DefaultCost", resourceCulture);
            }
        }
        
        public static string DefaultFrontName1 {
            get {
                return ResourceManager.GetString("DefaultFrontName1", resourceCulture);
            }
        }
        
        public static string DefaultFrontName2 {
            get {
                return ResourceManager.GetString("DefaultFrontName2", resourceCulture);
            }
        }
        
        public static string DefaultFrontName3 {
            get {
                return ResourceManager.GetString("DefaultFrontName3", resourceCulture);
            }
        }
        
        public static string DefaultFrontName4 {
            get {
                return ResourceManager.GetString("DefaultFrontName4", resourceCulture);
            }
        }
        
        public static string DefaultGenericValue {
            get {
                return ResourceManager.GetString("DefaultGenericValue", resourceCulture);
            }
        }
        
        public static string DefaultHumidity {
            get {
                return ResourceManager.GetString("DefaultHumidity", resourceCulture);
            }
        }
        
        public static string DefaultLuxValue {
            get {
                return ResourceManager.GetString("DefaultLuxValue", resourceCulture);
            }
        }
        
        public static string DefaultPpm {
            get {
                return ResourceManager.GetString("DefaultPpm", resourceCulture);
            }
        }
        
        public static string DefaultSetpoints {
            get {
                return ResourceManager.GetString("DefaultSetpoints", resourceCulture);
            }
        }
        
        public static string DefaultShutterPositionValue {
            get {
                return ResourceManager.GetString("DefaultShutterPositionValue", resourceCulture);
            }
        }
        
        public static string DefaultSpeed {
            get {
                return ResourceManager.GetString("DefaultSpeed", resourceCulture);
            }
        }
        
        public static string DefaultTemperature {
            get {
                return ResourceManager.GetString("DefaultTemperature", resourceCulture);
            }
        }
        
        public static string DefaultValue {
            get {
                return ResourceManager.GetString("DefaultValue", resourceCulture);
            }
        }
        
        public static string DetailConsumption {
            get {
                return ResourceManager.GetString("DetailConsumption", resourceCulture);
            }
        }
        
        public static string DetailProduction {
            get {
                return ResourceManager.GetString("DetailProduction", resourceCulture);
            }
        }
        
        public static string DeviceCategoryFilterTitle {
            get {
                return ResourceManager.GetString("DeviceCategoryFilterTitle", resourceCulture);
            }
        }
        
        public static string Display {
            get {
                return ResourceManager.GetString("Display", resourceCulture);
            }
        }
        
        public static string DisplayCameraOnDashboard {
            get {
                return ResourceManager.GetString("DisplayCameraOnDashboard", resourceCulture);
            }
        }
        
        public static string DisplayEnergySynthesisDashboard {
            get {
                return ResourceManager.GetString("DisplayEnergySynthesisDashboard", resourceCulture);
            }
        }
        
        public static string DisplayMode {
            get {
                return ResourceManager.GetString("DisplayMode", resourceCulture);
            }
        }
        
        public static string DoorPhoneAlert {
            get {
                return ResourceManager.GetString("DoorPhoneAlert", resourceCulture);
            }
        }
        
        public static string DoorphoneFilter {
            get {
                return ResourceManager.GetString("DoorphoneFilter", resourceCulture);
            }
        }
        
        public static string DoorPhoneTitleNotification {
            get {
                return ResourceManager.GetString("DoorPhoneTitleNotification", resourceCulture);
            }
        }
        
        public static string EmptyArchives {
            get {
                return ResourceManager.GetString("EmptyArchives", resourceCulture);
            }
        }
        
        public static string EmptyCameras {
            get {
                return ResourceManager.GetString("EmptyCameras", resourceCulture);
            }
        }
        
        public static string EmptyEnergy {
            get {
                return ResourceManager.GetString("EmptyEnergy", resourceCulture);
            }
        }
        
        public static string EmptyFavorites {
            get {
                return ResourceManager.GetString("EmptyFavorites", resourceCulture);
            }
        }
        
        public static string EmptyGroup {
            get {
                return ResourceManager.GetString("EmptyGroup", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string GlobalAlarmControlDoorOpenIssueMessage {
            get {
                return ResourceManager.GetString("GlobalAlarmControlDoorOpenIssueMessage", resourceCulture);
            }
        }
        
        public static string GlobalAlarmControlDoorOpenIssueTitle {
            get {
                return ResourceManager.GetString("GlobalAlarmControlDoorOpenIssueTitle", resourceCulture);
            }
        }
        
        public static string GlobalCommandLightsOff {
            get {
                return ResourceManager.GetString("GlobalCommandLightsOff", resourceCulture);
            }
        }
        
        public static string GlobalCommandLightsOn {
            get {
                return ResourceManager.GetString("GlobalCommandLightsOn", resourceCulture);
            }
        }
        
        public static string GlobalCommandSecurityAlarmOff {
            get {
                return ResourceManager.GetString("GlobalCommandSecurityAlarmOff", resourceCulture);
            }
        }
        
        public static string GlobalCommandSecurityAlarmOn {
            get {
                return ResourceManager.GetString("GlobalCommandSecurityAlarmOn", resourceCulture);
            }
        }
        
        public static string GlobalCommandShuttersDown {
            get {
                return ResourceManager.GetString("GlobalCommandShuttersDown", resourceCulture);
            }
        }
        
        public static string GlobalCommandShuttersUp {
            get {
                return ResourceManager.GetString("GlobalCommandShuttersUp", resourceCulture);
            }
        }
        
        public static string GotoModeArchives {
            get {
                return ResourceManager.GetString("GotoModeArchives", resourceCulture);
            }
        }
        
        public static string GotoModeLive {
            get {
                return ResourceManager.GetString("GotoModeLive", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string LineSeries {
            get {
                return ResourceManager.GetString("LineSeries", resourceCulture);
            }
        }
        
        public static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        public static string Lux {
            get {
                return ResourceManager.GetString("Lux", resourceCulture);
            }
        }
        
        public static string Mosaic {
            get {
                return ResourceManager.GetString("Mosaic", resourceCulture);
            }
        }
        
        public static string NAMEG1 {
            get {
                return ResourceManager.GetString("NAMEG1", resourceCulture);
            }
        }
        
        public static string NAMEG2 {
            get {
                return ResourceManager.GetString("NAMEG2", resourceCulture);
            }
        }
        
        public static string NAMEG3 {
            get {
                return ResourceManager.GetString("NAMEG3", resourceCulture);
            }
        }
        
        public static string NAMEG4 {
            get {
                return ResourceManager.GetString("NAMEG4", resourceCulture);
            }
        }
        
        public static string NAMEZ1 {
            get {
                return ResourceManager.GetString("NAMEZ1", resourceCulture);
            }
        }
        
        public static string NAMEZ2 {
            get {
                return ResourceManager.GetString("NAMEZ2", resourceCulture);
            }
        }
        
        public static string NAMEZ3 {
            get {
                return ResourceManager.GetString("NAMEZ3", resourceCulture);
            }
        }
        
        public static string NAMEZ4 {
            get {
                return ResourceManager.GetString("NAMEZ4", resourceCulture);
            }
        }
        
        public static string NAMEZ5 {
            get {
                return ResourceManager.GetString("NAMEZ5", resourceCulture);
            }
        }
        
        public static string NAMEZ6 {
            get {
                return ResourceManager.GetString("NAMEZ6", resourceCulture);
            }
        }
        
        public static string NAMEZ7 {
            get {
                return ResourceManager.GetString("NAMEZ7", resourceCulture);
            }
        }
        
        public static string NAMEZ8 {
            get {
                return ResourceManager.GetString("NAMEZ8", resourceCulture);
            }
        }
        
        public static string NAMEZ9 {
            get {
                return ResourceManager.GetString("NAMEZ9", resourceCulture);
            }
        }
        
        public static string NavigateInGroups {
            get {
                return ResourceManager.GetString("NavigateInGroups", resourceCulture);
            }
        }
        
        public static string NoItemsToDisplay {
            get {
                return ResourceManager.GetString("NoItemsToDisplay", resourceCulture);
            }
        }
        
        public static string NoTariffAvailable {
            get {
                return ResourceManager.GetString("NoTariffAvailable", resourceCulture);
            }
        }
        
        public static string OhterCosumption {
            get {
                return ResourceManager.GetString("OhterCosumption", resourceCulture);
            }
        }
        
        public static string OldAlarmActionOff {
            get {
                return ResourceManager.GetString("OldAlarmActionOff", resourceCulture);
            }
        }
        
        public static string OldAlarmActionOn {
            get {
                return ResourceManager.GetString("OldAlarmActionOn", resourceCulture);
            }
        }
        
        public static string Partial {
            get {
                return ResourceManager.GetString("Partial", resourceCulture);
            }
        }
        
        public static string PBCustomButtonLabelOFF {
            get {
                return ResourceManager.GetString("PBCustomButtonLabelOFF", resourceCulture);
            }
        }
        
        public static string PBCustomButtonLabelON {
            get {
                return ResourceManager.GetString("PBCustomButtonLabelON", resourceCulture);
            }
        }
        
        public static string Present {
            get {
                return ResourceManager.GetString("Present", resourceCulture);
            }
        }
        
        public static string Production {
            get {
                return ResourceManager.GetString("Production", resourceCulture);
            }
        }
        
        public static string PuBCustomButtonLabelON {
            get {
                return ResourceManager.GetString("PuBCustomButtonLabelON", resourceCulture);
            }
        }
        
        public static string RangeBarSeries {
            get {
                return ResourceManager.GetString("RangeBarSeries", resourceCulture);
            }
        }
        
        public static string RDCustomLabelStart {
            get {
                return ResourceManager.GetString("RDCustomLabelStart", resourceCulture);
            }
        }
        
        public static string ReferencePeriod {
            get {
                return ResourceManager.GetString("ReferencePeriod", resourceCulture);
            }
        }
        
        public static string RemoveFavorite {
            get {
                return ResourceManager.GetString("RemoveFavorite", resourceCulture);
            }
        }
        
        public static string RethrowMode {
            get {
                return ResourceManager.GetString("RethrowMode", resourceCulture);
            }
        }
        
        public static string RgbPlayPreset {
            get {
                return ResourceManager.GetString("RgbPlayPreset", resourceCulture);
            }
        }
        
        public static string RgbSetBlueColor {
            get {
                return ResourceManager.GetString("RgbSetBlueColor", resourceCulture);
            }
        }
        
        public static string RgbSetGreenColor {
            get {
                return ResourceManager.GetString("RgbSetGreenColor", resourceCulture);
            }
        }
        
        public static string RgbSetRedColor {
            get {
                return ResourceManager.GetString("RgbSetRedColor", resourceCulture);
            }
        }
        
        public static string Ribbon {
            get {
                return ResourceManager.GetString("Ribbon", resourceCulture);
            }
        }
        
        public static string SceneLearnConfirmation {
            get {
                return ResourceManager.GetString("SceneLearnConfirmation", resourceCulture);
            }
        }
        
        public static string SceneLearnConfirmationTitle {
            get {
                return ResourceManager.GetString("SceneLearnConfirmationTitle", resourceCulture);
            }
        }
        
        public static string SecurityAlert {
            get {
                return ResourceManager.GetString("SecurityAlert", resourceCulture);
            }
        }
        
        public static string SecurityAnomaly {
            get {
                return ResourceManager.GetString("SecurityAnomaly", resourceCulture);
            }
        }
        
        public static string SecurityDevicesLocked {
            get {
                return ResourceManager.GetString("SecurityDevicesLocked", resourceCulture);
            }
        }
        
        public static string SecurityDiscretePreAlarm {
            get {
                return ResourceManager.GetString("SecurityDiscretePreAlarm", resourceCulture);
            }
        }
        
        public static string SecurityDoorOpened {
            get {
                return ResourceManager.GetString("SecurityDoorOpened", resourceCulture);
            }
        }
        
        public static string SecurityFireAlarm {
            get {
                return ResourceManager.GetString("SecurityFireAlarm", resourceCulture);
            }
        }
        
        public static string SecurityFrostAlarm {
            get {
                return ResourceManager.GetString("SecurityFrostAlarm", resourceCulture);
            }
        }
        
        public static string SecurityFullPreAlarm {
            get {
                return ResourceManager.GetString("SecurityFullPreAlarm", resourceCulture);
            }
        }
        
        public static string SecurityIntrusion {
            get {
                return ResourceManager.GetString("SecurityIntrusion", resourceCulture);
            }
        }
        
        public static string SecurityIntrusionConfirmed {
            get {
                return ResourceManager.GetString("SecurityIntrusionConfirmed", resourceCulture);
            }
        }
        
        public static string SecuritySilentAlert {
            get {
                return ResourceManager.GetString("SecuritySilentAlert", resourceCulture);
            }
        }
        
        public static string SecurityTechnicalAlarm {
            get {
                return ResourceManager.GetString("SecurityTechnicalAlarm", resourceCulture);
            }
        }
        
        public static string SecurityWindAlarm {
            get {
                return ResourceManager.GetString("SecurityWindAlarm", resourceCulture);
            }
        }
        
        public static string SeeAllZones {
            get {
                return ResourceManager.GetString("SeeAllZones", resourceCulture);
            }
        }
        
        public static string ServerArchivesCleaningConfirmationMessage {
            get {
                return ResourceManager.GetString("ServerArchivesCleaningConfirmationMessage", resourceCulture);
            }
        }
        
        public static string ServerArchivesCleaningConfirmationTitle {
            get {
                return ResourceManager.GetString("ServerArchivesCleaningConfirmationTitle", resourceCulture);
            }
        }
        
        public static string ServerArchivesCleaningMessageError {
            get {
                return ResourceManager.GetString("ServerArchivesCleaningMessageError", resourceCulture);
            }
        }
        
        public static string ServerArchivesCleaningMessageOk {
            get {
                return ResourceManager.GetString("ServerArchivesCleaningMessageOk", resourceCulture);
            }
        }
        
        public static string ServerArchivesCleaningTitle {
            get {
                return ResourceManager.GetString("ServerArchivesCleaningTitle", resourceCulture);
            }
        }
        
        public static string SetAbsence {
            get {
                return ResourceManager.GetString("SetAbsence", resourceCulture);
            }
        }
        
        public static string SetLightDimmingValue {
            get {
                return ResourceManager.GetString("SetLightDimmingValue", resourceCulture);
            }
        }
        
        public static string SetPresence {
            get {
                return ResourceManager.GetString("SetPresence", resourceCulture);
            }
        }
        
        public static string SetShutterAutomationActivationOff {
            get {
                return ResourceManager.GetString("SetShutterAutomationActivationOff", resourceCulture);
            }
        }
        
        public static string SetShutterAutomationActivationOn {
            get {
                return ResourceManager.GetString("SetShutterAutomationActivationOn", resourceCulture);
            }
        }
        
        public static string SetSunTrackingOff {
            get {
                return ResourceManager.GetString("SetSunTrackingOff", resourceCulture);
            }
        }
        
        public static string SetSunTrackingOn {
            get {
                return ResourceManager.GetString("SetSunTrackingOn", resourceCulture);
            }
        }
        
        public static string SetSunTrackingOnFrontOff {
            get {
                return ResourceManager.GetString("SetSunTrackingOnFrontOff", resourceCulture);
            }
        }
        
        public static string SetSunTrackingOnFrontOn {
            get {
                return ResourceManager.GetString("SetSunTrackingOnFrontOn", resourceCulture);
            }
        }
        
        public static string SetWeatherComfortOff {
            get {
                return ResourceManager.GetString("SetWeatherComfortOff", resourceCulture);
            }
        }
        
        public static string SetWeatherComfortOn {
            get {
                return ResourceManager.GetString("SetWeatherComfortOn", resourceCulture);
            }
        }
        
        public static string ShutterActivateAutomation {
            get {
                return ResourceManager.GetString("ShutterActivateAutomation", resourceCulture);
            }
        }
        
        public static string ShutterDesactivateAutomation {
            get {
                return ResourceManager.GetString("ShutterDesactivateAutomation", resourceCulture);
            }
        }
        
        public static string ShutterInclinationValue {
            get {
                return ResourceManager.GetString("ShutterInclinationValue", resourceCulture);
            }
        }
        
        public static string ShutterPositionValue {
            get {
                return ResourceManager.GetString("ShutterPositionValue", resourceCulture);
            }
        }
        
        public static string StartHeating {
            get {
                return ResourceManager.GetString("StartHeating", resourceCulture);
            }
        }
        
        public static string StateAbscence {
            get {
                return ResourceManager.GetString("StateAbscence", resourceCulture);
            }
        }
        
        public static string StateAlarmOff {
            get {
                return ResourceManager.GetString("StateAlarmOff", resourceCulture);
            }
        }
        
        public static string StateAlarmOn {
            get {
                return ResourceManager.GetString("StateAlarmOn", resourceCulture);
            }
        }
        
        public static string StateBinaryOutputOff {
            get {
                return ResourceManager.GetString("StateBinaryOutputOff", resourceCulture);
            }
        }
        
        public static string StateBinaryOutputOn {
            get {
                return ResourceManager.GetString("StateBinaryOutputOn", resourceCulture);
            }
        }
        
        public static string StateBinarySensorOff {
            get {
                return ResourceManager.GetString("StateBinarySensorOff", resourceCulture);
            }
        }
        
        public static string StateBinarySensorOn {
            get {
                return ResourceManager.GetString("StateBinarySensorOn", resourceCulture);
            }
        }
        
        public static string StateLightOff {
            get {
                return ResourceManager.GetString("StateLightOff", resourceCulture);
            }
        }
        
        public static string StateLightOn {
            get {
                return ResourceManager.GetString("StateLightOn", resourceCulture);
            }
        }
        
        public static string StatePriorityBegin {
            get {
                return ResourceManager.GetString("StatePriorityBegin", resourceCulture);
            }
        }
        
        public static string StatePriorityEnd {
            get {
                return ResourceManager.GetString("StatePriorityEnd", resourceCulture);
            }
        }
        
        public static string StateRainOff {
            get {
                return ResourceManager.GetString("StateRainOff", resourceCulture);
            }
        }
        
        public static string StateRainOn {
            get {
                return ResourceManager.GetString("StateRainOn", resourceCulture);
            }
        }
        
        public static string StateShutterClosed {
            get {
                return ResourceManager.GetString("StateShutterClosed", resourceCulture);
            }
        }
        
        public static string StateShutterOpen {
            get {
                return ResourceManager.GetString("StateShutterOpen", resourceCulture);
            }
        }
        
        public static string StateShutterUnknown {
            get {
                return ResourceManager.GetString("StateShutterUnknown", resourceCulture);
            }
        }
        
        public static string StateStop {
            get {
                return ResourceManager.GetString("StateStop", resourceCulture);
            }
        }
        
        public static string StopHeating {
            get {
                return ResourceManager.GetString("StopHeating", resourceCulture);
            }
        }
        
        public static string StopMode {
            get {
                return ResourceManager.GetString("StopMode", resourceCulture);
            }
        }
        
        public static string SunriseTimeDifference {
            get {
                return ResourceManager.GetString("SunriseTimeDifference", resourceCulture);
            }
        }
        
        public static string SunsetTimeDifference {
            get {
                return ResourceManager.GetString("SunsetTimeDifference", resourceCulture);
            }
        }
        
        public static string SunTrackingActivate {
            get {
                return ResourceManager.GetString("SunTrackingActivate", resourceCulture);
            }
        }
        
        public static string SunTrackingDesactivate {
            get {
                return ResourceManager.GetString("SunTrackingDesactivate", resourceCulture);
            }
        }
        
        public static string SunTrackingPartialActivation {
            get {
                return ResourceManager.GetString("SunTrackingPartialActivation", resourceCulture);
            }
        }
        
        public static string Tariff {
            get {
                return ResourceManager.GetString("Tariff", resourceCulture);
            }
        }
        
        public static string TariffFilterAllSelectedTariffs {
            get {
                return ResourceManager.GetString("TariffFilterAllSelectedTariffs", resourceCulture);
            }
        }
        
        public static string TariffFilterApplyFilters {
            get {
                return ResourceManager.GetString("TariffFilterApplyFilters", resourceCulture);
            }
        }
        
        public static string TariffFilterConfig {
            get {
                return ResourceManager.GetString("TariffFilterConfig", resourceCulture);
            }
        }
        
        public static string TariffFilterSelectAll {
            get {
                return ResourceManager.GetString("TariffFilterSelectAll", resourceCulture);
            }
        }
        
        public static string TariffFilterSomeSelectedTariffs {
            get {
                return ResourceManager.GetString("TariffFilterSomeSelectedTariffs", resourceCulture);
            }
        }
        
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        public static string TotalConsumption {
            get {
                return ResourceManager.GetString("TotalConsumption", resourceCulture);
            }
        }
        
        public static string TotalProduction {
            get {
                return ResourceManager.GetString("TotalProduction", resourceCulture);
            }
        }
        
        public static string VentilationPlayLabel {
            get {
                return ResourceManager.GetString("VentilationPlayLabel", resourceCulture);
            }
        }
        
        public static string VentilationSpeedLabel {
            get {
                return ResourceManager.GetString("VentilationSpeedLabel", resourceCulture);
            }
        }
        
        public static string VentilationStopLabel {
            get {
                return ResourceManager.GetString("VentilationStopLabel", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string WeatherComfortActivate {
            get {
                return ResourceManager.GetString("WeatherComfortActivate", resourceCulture);
            }
        }
        
        public static string WeatherComfortAuthorized {
            get {
                return ResourceManager.GetString("WeatherComfortAuthorized", resourceCulture);
            }
        }
        
        public static string WeatherComfortDesactivate {
            get {
                return ResourceManager.GetString("WeatherComfortDesactivate", resourceCulture);
            }
        }
        
        public static string WeatherComfortDesactivated {
            get {
                return ResourceManager.GetString("WeatherComfortDesactivated", resourceCulture);
            }
        }
        
        public static string WeatherComfortRunning {
            get {
                return ResourceManager.GetString("WeatherComfortRunning", resourceCulture);
            }
        }
    }
}
