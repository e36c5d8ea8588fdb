namespace Braroren.Open.Configurator.Resources.Localization {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeviceConfigurationResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceConfigurationResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.DeviceConfigurationResx", typeof(DeviceConfigurationResx).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes les
        ///   recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Off.
        /// </summary>
        public static string ASCustomLabelOff {
            get {
                return ResourceManager.GetString("ASCustomLabelOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom On.
        /// </summary>
        public static string ASCustomLabelOn {
            get {
                return ResourceManager.GetString("ASCustomLabelOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Battery Status.
        /// </summary>
        public static string BatteryDescription {
            get {
                return ResourceManager.GetString("BatteryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom OFF.
        /// </summary>
        public static string BICustomLabelOff {
            get {
                return ResourceManager.GetString("BICustomLabelOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom ON.
        /// </summary>
        public static string BICustomLabelOn {
            get {
                return ResourceManager.GetString("BICustomLabelOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string BLCustomLabelStart {
            get {
                return ResourceManager.GetString("BLCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom OFF.
        /// </summary>
        public static string BOCustomLabelOFF {
            get {
                return ResourceManager.GetString("BOCustomLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom ON.
        /// </summary>
        public static string BOCustomLabelON {
            get {
                return ResourceManager.GetString("BOCustomLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string BOCustomLabelStart {
            get {
                return ResourceManager.GetString("BOCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliances.
        /// </summary>
        public static string CatAppliances {
            get {
                return ResourceManager.GetString("CatAppliances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Command.
        /// </summary>
        public static string CatCommand {
            get {
                return ResourceManager.GetString("CatCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Energy management.
        /// </summary>
        public static string CatEnergyManagement {
            get {
                return ResourceManager.GetString("CatEnergyManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HVAC.
        /// </summary>
        public static string CatHVAC {
            get {
                return ResourceManager.GetString("CatHVAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à KNX Scene.
        /// </summary>
        public static string CatKNXScene {
            get {
                return ResourceManager.GetString("CatKNXScene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lightings.
        /// </summary>
        public static string CatLightings {
            get {
                return ResourceManager.GetString("CatLightings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Others.
        /// </summary>
        public static string CatOthers {
            get {
                return ResourceManager.GetString("CatOthers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Safety.
        /// </summary>
        public static string CatSafety {
            get {
                return ResourceManager.GetString("CatSafety", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Security.
        /// </summary>
        public static string CatSecurity {
            get {
                return ResourceManager.GetString("CatSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Shutter.
        /// </summary>
        public static string CatShutter {
            get {
                return ResourceManager.GetString("CatShutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string CLBoostTimerLabelStart {
            get {
                return ResourceManager.GetString("CLBoostTimerLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Front 1.
        /// </summary>
        public static string CLFrontName1 {
            get {
                return ResourceManager.GetString("CLFrontName1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Front 2.
        /// </summary>
        public static string CLFrontName2 {
            get {
                return ResourceManager.GetString("CLFrontName2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Front 3.
        /// </summary>
        public static string CLFrontName3 {
            get {
                return ResourceManager.GetString("CLFrontName3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Front 4.
        /// </summary>
        public static string CLFrontName4 {
            get {
                return ResourceManager.GetString("CLFrontName4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Control.
        /// </summary>
        public static string DevAlarmControl {
            get {
                return ResourceManager.GetString("DevAlarmControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Sensor.
        /// </summary>
        public static string DevAlarmSensor {
            get {
                return ResourceManager.GetString("DevAlarmSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Zone.
        /// </summary>
        public static string DevAlarmZone {
            get {
                return ResourceManager.GetString("DevAlarmZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audio Zone.
        /// </summary>
        public static string DevAudioZone {
            get {
                return ResourceManager.GetString("DevAudioZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Battery.
        /// </summary>
        public static string DevBattery {
            get {
                return ResourceManager.GetString("DevBattery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Binary Input.
        /// </summary>
        public static string DevBinaryInput {
            get {
                return ResourceManager.GetString("DevBinaryInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Binary Output.
        /// </summary>
        public static string DevBinaryOutput {
            get {
                return ResourceManager.GetString("DevBinaryOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CO² Sensor.
        /// </summary>
        public static string DevCO2Sensor {
            get {
                return ResourceManager.GetString("DevCO2Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dead Man Button.
        /// </summary>
        public static string DevDeadManButton {
            get {
                return ResourceManager.GetString("DevDeadManButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimmer.
        /// </summary>
        public static string DevDimmer {
            get {
                return ResourceManager.GetString("DevDimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ECS Mode Selection.
        /// </summary>
        public static string DevECSModeSelector {
            get {
                return ResourceManager.GetString("DevECSModeSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Energy Sensor.
        /// </summary>
        public static string DevElectricalEnergy {
            get {
                return ResourceManager.GetString("DevElectricalEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Power Sensor.
        /// </summary>
        public static string DevElectricalPower {
            get {
                return ResourceManager.GetString("DevElectricalPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff.
        /// </summary>
        public static string DevElectricalTariff {
            get {
                return ResourceManager.GetString("DevElectricalTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electric Meter.
        /// </summary>
        public static string DevElectricMeter {
            get {
                return ResourceManager.GetString("DevElectricMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extended Shutter.
        /// </summary>
        public static string DevExtendedShutter {
            get {
                return ResourceManager.GetString("DevExtendedShutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extended Shutter/Blind.
        /// </summary>
        public static string DevExtendedShutterBlind {
            get {
                return ResourceManager.GetString("DevExtendedShutterBlind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gas Meter.
        /// </summary>
        public static string DevGasMeter {
            get {
                return ResourceManager.GetString("DevGasMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Generic Device.
        /// </summary>
        public static string DevGenericDevice {
            get {
                return ResourceManager.GetString("DevGenericDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Global Alarm Control.
        /// </summary>
        public static string DevGlobalAlarmControl {
            get {
                return ResourceManager.GetString("DevGlobalAlarmControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Global Mode Selection.
        /// </summary>
        public static string DevGlobalModeSelector {
            get {
                return ResourceManager.GetString("DevGlobalModeSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating/Cooling Thermostat.
        /// </summary>
        public static string DevHeatingCoolingThermostat {
            get {
                return ResourceManager.GetString("DevHeatingCoolingThermostat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Humidity Sensor.
        /// </summary>
        public static string DevHumiditySensor {
            get {
                return ResourceManager.GetString("DevHumiditySensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select a device to change its setting.
        /// </summary>
        public static string DeviceNoItemSelected {
            get {
                return ResourceManager.GetString("DeviceNoItemSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Device add has rejected this address, the two/three address might be already used.
        /// </summary>
        public static string DevicesAddBT {
            get {
                return ResourceManager.GetString("DevicesAddBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error occured while duplicating device, duplicated device might have been created.  Use device selected to rebuild the device.
        /// </summary>
        public static string DevicesDuplicateBT {
            get {
                return ResourceManager.GetString("DevicesDuplicateBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The main address value contains one or more invalid character (limited to hexadecimal digits).
        /// </summary>
        public static string DevicesHexaAddressesError {
            get {
                return ResourceManager.GetString("DevicesHexaAddressesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while deleting device(s), device might have been deleted.
        /// </summary>
        public static string DevicesNotDeleted {
            get {
                return ResourceManager.GetString("DevicesNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Device has been removed.
        /// </summary>
        public static string DevicesRemoveBT {
            get {
                return ResourceManager.GetString("DevicesRemoveBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One of the addresses value contains one or more invalid character (do not use 0, 1 or 2).
        /// </summary>
        public static string DevicesTwoThreeAddressesError {
            get {
                return ResourceManager.GetString("DevicesTwoThreeAddressesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à KNX Scene.
        /// </summary>
        public static string DevKNXScene {
            get {
                return ResourceManager.GetString("DevKNXScene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lights.
        /// </summary>
        public static string DevLight {
            get {
                return ResourceManager.GetString("DevLight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Luminosity Sensor.
        /// </summary>
        public static string DevLuminositySensor {
            get {
                return ResourceManager.GetString("DevLuminositySensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix ATC Thermostat.
        /// </summary>
        public static string DevMixedAtcThermostat {
            get {
                return ResourceManager.GetString("DevMixedAtcThermostat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mixed Command Thermostat.
        /// </summary>
        public static string DevMixedCommandThermostat {
            get {
                return ResourceManager.GetString("DevMixedCommandThermostat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix Electric Meter.
        /// </summary>
        public static string DevMixedElectricMeter {
            get {
                return ResourceManager.GetString("DevMixedElectricMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix Shutter.
        /// </summary>
        public static string DevMixedShutter {
            get {
                return ResourceManager.GetString("DevMixedShutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix Shutter Blind.
        /// </summary>
        public static string DevMixedShutterBlind {
            get {
                return ResourceManager.GetString("DevMixedShutterBlind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mixed Thermostat.
        /// </summary>
        public static string DevMixedThermostat {
            get {
                return ResourceManager.GetString("DevMixedThermostat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other Output.
        /// </summary>
        public static string DevOtherOutput {
            get {
                return ResourceManager.GetString("DevOtherOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other Shutter.
        /// </summary>
        public static string DevOtherShutter {
            get {
                return ResourceManager.GetString("DevOtherShutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Priority.
        /// </summary>
        public static string DevPriority {
            get {
                return ResourceManager.GetString("DevPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Production Electric Meter.
        /// </summary>
        public static string DevProductionElectricMeter {
            get {
                return ResourceManager.GetString("DevProductionElectricMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pulse Button.
        /// </summary>
        public static string DevPulseButton {
            get {
                return ResourceManager.GetString("DevPulseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pulse Electric Meter.
        /// </summary>
        public static string DevPulseElectricMeter {
            get {
                return ResourceManager.GetString("DevPulseElectricMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Push Button.
        /// </summary>
        public static string DevPushButton {
            get {
                return ResourceManager.GetString("DevPushButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rain Sensor.
        /// </summary>
        public static string DevRainSensor {
            get {
                return ResourceManager.GetString("DevRainSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relative Dimmer.
        /// </summary>
        public static string DevRelativeDimmer {
            get {
                return ResourceManager.GetString("DevRelativeDimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RGB Light.
        /// </summary>
        public static string DevRGBLight {
            get {
                return ResourceManager.GetString("DevRGBLight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Shutter.
        /// </summary>
        public static string DevShutter {
            get {
                return ResourceManager.GetString("DevShutter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Shutter/Blind.
        /// </summary>
        public static string DevShutterBlind {
            get {
                return ResourceManager.GetString("DevShutterBlind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sub Electric Meter.
        /// </summary>
        public static string DevSubElectricMeter {
            get {
                return ResourceManager.GetString("DevSubElectricMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thermometer.
        /// </summary>
        public static string DevThermometer {
            get {
                return ResourceManager.GetString("DevThermometer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thermostat.
        /// </summary>
        public static string DevThermostat {
            get {
                return ResourceManager.GetString("DevThermostat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ventilation.
        /// </summary>
        public static string DevVentilation {
            get {
                return ResourceManager.GetString("DevVentilation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Water Meter.
        /// </summary>
        public static string DevWaterMeter {
            get {
                return ResourceManager.GetString("DevWaterMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Station.
        /// </summary>
        public static string DevWeatherComfort {
            get {
                return ResourceManager.GetString("DevWeatherComfort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Station S-MD/531.
        /// </summary>
        public static string DevWeatherComfort531 {
            get {
                return ResourceManager.GetString("DevWeatherComfort531", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Station XML.
        /// </summary>
        public static string DevWeatherStation {
            get {
                return ResourceManager.GetString("DevWeatherStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind Speed Sensor.
        /// </summary>
        public static string DevWindSpeedSensor {
            get {
                return ResourceManager.GetString("DevWindSpeedSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string DLCustomLabelStart {
            get {
                return ResourceManager.GetString("DLCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button Off.
        /// </summary>
        public static string DMCustomButtonLabelOFF {
            get {
                return ResourceManager.GetString("DMCustomButtonLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button On.
        /// </summary>
        public static string DMCustomButtonLabelON {
            get {
                return ResourceManager.GetString("DMCustomButtonLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of Threshold Water Leakage Alert.
        /// </summary>
        public static string DPAlertThresholdLeakage {
            get {
                return ResourceManager.GetString("DPAlertThresholdLeakage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à How to  find in this list the value in liter of defined threshold to generated warning.
        /// </summary>
        public static string DPAlertThresholdLeakageDescription {
            get {
                return ResourceManager.GetString("DPAlertThresholdLeakageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allow Setpoint/ Mode Learning.
        /// </summary>
        public static string DPAllowLearning {
            get {
                return ResourceManager.GetString("DPAllowLearning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if HVAC Setpoint and Mode learning are active.
        /// </summary>
        public static string DPAllowLearningDescription {
            get {
                return ResourceManager.GetString("DPAllowLearningDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ATC Thermostat Type.
        /// </summary>
        public static string DPATCThermostatType {
            get {
                return ResourceManager.GetString("DPATCThermostatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select HVAC thermostat type.
        /// </summary>
        public static string DPATCThermostatTypeDescription {
            get {
                return ResourceManager.GetString("DPATCThermostatTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boost Speed.
        /// </summary>
        public static string DPBoostSpeed {
            get {
                return ResourceManager.GetString("DPBoostSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed used while the boost timer is running.
        /// </summary>
        public static string DPBoostSpeedDescription {
            get {
                return ResourceManager.GetString("DPBoostSpeedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boost Timer.
        /// </summary>
        public static string DPBoostTimer {
            get {
                return ResourceManager.GetString("DPBoostTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Should the product has a boost timer.
        /// </summary>
        public static string DPBoostTimerDescription {
            get {
                return ResourceManager.GetString("DPBoostTimerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boost Timer Duration.
        /// </summary>
        public static string DPBoostTimerDuration {
            get {
                return ResourceManager.GetString("DPBoostTimerDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time in second according to KNX specifications.
        /// </summary>
        public static string DPBoostTimerDurationDescription {
            get {
                return ResourceManager.GetString("DPBoostTimerDurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start Label.
        /// </summary>
        public static string DPBoostTimerLabelStart {
            get {
                return ResourceManager.GetString("DPBoostTimerLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What value the boost timer will send (start action).
        /// </summary>
        public static string DPBoostTimerLabelStartDescription {
            get {
                return ResourceManager.GetString("DPBoostTimerLabelStartDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code.
        /// </summary>
        public static string DPCode {
            get {
                return ResourceManager.GetString("DPCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client Source.
        /// </summary>
        public static string DPCodeClientSource {
            get {
                return ResourceManager.GetString("DPCodeClientSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify a client source (Only 32 first devices will be loaded).
        /// </summary>
        public static string DPCodeClientSourceDescription {
            get {
                return ResourceManager.GetString("DPCodeClientSourceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Command Type.
        /// </summary>
        public static string DPCommandType {
            get {
                return ResourceManager.GetString("DPCommandType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of command types.
        /// </summary>
        public static string DPCommandTypeDescription {
            get {
                return ResourceManager.GetString("DPCommandTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Communication Mode.
        /// </summary>
        public static string DPCommunicationMode {
            get {
                return ResourceManager.GetString("DPCommunicationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the communication mode between the device and the client (read the manual of the device first).
        /// </summary>
        public static string DPCommunicationModeDescription {
            get {
                return ResourceManager.GetString("DPCommunicationModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button Down.
        /// </summary>
        public static string DPCustomButtonLabelDOWN {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the Down action.
        /// </summary>
        public static string DPCustomButtonLabelDOWNDescription {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelDOWNDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button Off.
        /// </summary>
        public static string DPCustomButtonLabelOFF {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the Off action.
        /// </summary>
        public static string DPCustomButtonLabelOFFDescription {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelOFFDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button On.
        /// </summary>
        public static string DPCustomButtonLabelON {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the On action.
        /// </summary>
        public static string DPCustomButtonLabelONDescription {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelONDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button Up.
        /// </summary>
        public static string DPCustomButtonLabelUP {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the Up action.
        /// </summary>
        public static string DPCustomButtonLabelUPDescription {
            get {
                return ResourceManager.GetString("DPCustomButtonLabelUPDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start Label.
        /// </summary>
        public static string DPCustomLabelBeginPriority {
            get {
                return ResourceManager.GetString("DPCustomLabelBeginPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What value the device will send (start action).
        /// </summary>
        public static string DPCustomLabelBeginPriorityDescription {
            get {
                return ResourceManager.GetString("DPCustomLabelBeginPriorityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Stop Label.
        /// </summary>
        public static string DPCustomLabelEndPriority {
            get {
                return ResourceManager.GetString("DPCustomLabelEndPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What value the device will send (stop action).
        /// </summary>
        public static string DPCustomLabelEndPriorityDescription {
            get {
                return ResourceManager.GetString("DPCustomLabelEndPriorityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Off.
        /// </summary>
        public static string DPCustomLabelOFF {
            get {
                return ResourceManager.GetString("DPCustomLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What value the alarm will send (start action).
        /// </summary>
        public static string DPCustomLabelOFFDescription {
            get {
                return ResourceManager.GetString("DPCustomLabelOFFDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom On.
        /// </summary>
        public static string DPCustomLabelON {
            get {
                return ResourceManager.GetString("DPCustomLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What value the alarm will send (start action).
        /// </summary>
        public static string DPCustomLabelONDescription {
            get {
                return ResourceManager.GetString("DPCustomLabelONDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string DPCustomLabelStart {
            get {
                return ResourceManager.GetString("DPCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  What value the device will send (test action).
        /// </summary>
        public static string DPCustomLabelStartDescription {
            get {
                return ResourceManager.GetString("DPCustomLabelStartDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data Format.
        /// </summary>
        public static string DPDataFormat {
            get {
                return ResourceManager.GetString("DPDataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of data format.
        /// </summary>
        public static string DPDataFormatDescription {
            get {
                return ResourceManager.GetString("DPDataFormatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Day Night Mode.
        /// </summary>
        public static string DPDayNightMode {
            get {
                return ResourceManager.GetString("DPDayNightMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of day/night modes.
        /// </summary>
        public static string DPDayNightModeDescription {
            get {
                return ResourceManager.GetString("DPDayNightModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delay after Send.
        /// </summary>
        public static string DPDelayAfterSend {
            get {
                return ResourceManager.GetString("DPDelayAfterSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time in millisecond according to KNX specifications.
        /// </summary>
        public static string DPDelayAfterSendDescription {
            get {
                return ResourceManager.GetString("DPDelayAfterSendDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Step.
        /// </summary>
        public static string DPDeltaStep {
            get {
                return ResourceManager.GetString("DPDeltaStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of set point step.
        /// </summary>
        public static string DPDeltaStepDescription {
            get {
                return ResourceManager.GetString("DPDeltaStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication.
        /// </summary>
        public static string DPDeviceReadingIndication {
            get {
                return ResourceManager.GetString("DPDeviceReadingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What the device should retrieve periodically (its reading).
        /// </summary>
        public static string DPDeviceReadingIndicationDescription {
            get {
                return ResourceManager.GetString("DPDeviceReadingIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimming Step.
        /// </summary>
        public static string DPDimmingStep {
            get {
                return ResourceManager.GetString("DPDimmingStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of dimming step.
        /// </summary>
        public static string DPDimmingStepDescription {
            get {
                return ResourceManager.GetString("DPDimmingStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 1 (Threshold or Consumption List).
        /// </summary>
        public static string DPElectricalTariff1 {
            get {
                return ResourceManager.GetString("DPElectricalTariff1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the list to assign to the first tariff of your electrical meter.
        /// </summary>
        public static string DPElectricalTariff1Description {
            get {
                return ResourceManager.GetString("DPElectricalTariff1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 2.
        /// </summary>
        public static string DPElectricalTariff2 {
            get {
                return ResourceManager.GetString("DPElectricalTariff2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the list to assign to the second tariff of your electrical meter.
        /// </summary>
        public static string DPElectricalTariff2Description {
            get {
                return ResourceManager.GetString("DPElectricalTariff2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 3.
        /// </summary>
        public static string DPElectricalTariff3 {
            get {
                return ResourceManager.GetString("DPElectricalTariff3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the list to assign to the third tariff of your electrical meter.
        /// </summary>
        public static string DPElectricalTariff3Description {
            get {
                return ResourceManager.GetString("DPElectricalTariff3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 4.
        /// </summary>
        public static string DPElectricalTariff4 {
            get {
                return ResourceManager.GetString("DPElectricalTariff4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the list to assign to the fourth tariff of your electrical meter.
        /// </summary>
        public static string DPElectricalTariff4Description {
            get {
                return ResourceManager.GetString("DPElectricalTariff4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electric Meter Display.
        /// </summary>
        public static string DPElectricMeterDisplay {
            get {
                return ResourceManager.GetString("DPElectricMeterDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose which unit will the device display.
        /// </summary>
        public static string DPElectricMeterDisplayDescription {
            get {
                return ResourceManager.GetString("DPElectricMeterDisplayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Encoding HVAC Mode.
        /// </summary>
        public static string DPEncodingHVACMode {
            get {
                return ResourceManager.GetString("DPEncodingHVACMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of encoding HVAC mode.
        /// </summary>
        public static string DPEncodingHVACModeDescription {
            get {
                return ResourceManager.GetString("DPEncodingHVACModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1 bit encodes on/Off Comfort mode.
        /// </summary>
        public static string DPFourBitHVACModeDescription {
            get {
                return ResourceManager.GetString("DPFourBitHVACModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4 Bits HVAC Mode.
        /// </summary>
        public static string DPFourBitsHVACMode {
            get {
                return ResourceManager.GetString("DPFourBitsHVACMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4 bits HVAC mode are encoded on standard.
        /// </summary>
        public static string DPFourBitsHVACModeDescription {
            get {
                return ResourceManager.GetString("DPFourBitsHVACModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front Name 1.
        /// </summary>
        public static string DPFrontName1 {
            get {
                return ResourceManager.GetString("DPFrontName1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the name you want to assign to the front 1.
        /// </summary>
        public static string DPFrontName1Description {
            get {
                return ResourceManager.GetString("DPFrontName1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front Name 2.
        /// </summary>
        public static string DPFrontName2 {
            get {
                return ResourceManager.GetString("DPFrontName2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the name you want to assign to the front 2.
        /// </summary>
        public static string DPFrontName2Description {
            get {
                return ResourceManager.GetString("DPFrontName2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front Name 3.
        /// </summary>
        public static string DPFrontName3 {
            get {
                return ResourceManager.GetString("DPFrontName3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the name you want to assign to the front 3.
        /// </summary>
        public static string DPFrontName3Description {
            get {
                return ResourceManager.GetString("DPFrontName3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front Name 4.
        /// </summary>
        public static string DPFrontName4 {
            get {
                return ResourceManager.GetString("DPFrontName4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the name you want to assign to the front 4.
        /// </summary>
        public static string DPFrontName4Description {
            get {
                return ResourceManager.GetString("DPFrontName4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frost Alarm Mode.
        /// </summary>
        public static string DPFrostAlarmMode {
            get {
                return ResourceManager.GetString("DPFrostAlarmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group Aggregation Exclusion.
        /// </summary>
        public static string DPGroupAggregationExclusion {
            get {
                return ResourceManager.GetString("DPGroupAggregationExclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Choose how the device react to me on/Off message.
        /// </summary>
        public static string DPGroupAggregationExclusionDescription {
            get {
                return ResourceManager.GetString("DPGroupAggregationExclusionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating/Cooling Mode.
        /// </summary>
        public static string DPHeatingCoolingMode {
            get {
                return ResourceManager.GetString("DPHeatingCoolingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  List of heating/cooling mode.
        /// </summary>
        public static string DPHeatingCoolingModeDescription {
            get {
                return ResourceManager.GetString("DPHeatingCoolingModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication.
        /// </summary>
        public static string DPIndication {
            get {
                return ResourceManager.GetString("DPIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à KNX Object number in CAP. The element with the same Object number into the CAP will be emitted when the button is pressed.
        /// </summary>
        public static string DPIndicationDescription {
            get {
                return ResourceManager.GetString("DPIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Input Behavior.
        /// </summary>
        public static string DPInputBehavior {
            get {
                return ResourceManager.GetString("DPInputBehavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define how behaves the device on press and on release of the button.
        /// </summary>
        public static string DPInputBehaviorDescription {
            get {
                return ResourceManager.GetString("DPInputBehaviorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum Devise pers Day Value.
        /// </summary>
        public static string DPMaximumDevisePerDayValue {
            get {
                return ResourceManager.GetString("DPMaximumDevisePerDayValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the maximum litters of the device per day.
        /// </summary>
        public static string DPMaximumDevisePerDayValueDescription {
            get {
                return ResourceManager.GetString("DPMaximumDevisePerDayValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum Flow Value.
        /// </summary>
        public static string DPMaximumFlowValue {
            get {
                return ResourceManager.GetString("DPMaximumFlowValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the maximum gas flow of the device.
        /// </summary>
        public static string DPMaximumFlowValueDescription {
            get {
                return ResourceManager.GetString("DPMaximumFlowValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum Power Value.
        /// </summary>
        public static string DPMaximumPowerValue {
            get {
                return ResourceManager.GetString("DPMaximumPowerValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Select the maximum power of the device.
        /// </summary>
        public static string DPMaximumPowerValueDescription {
            get {
                return ResourceManager.GetString("DPMaximumPowerValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum Speed.
        /// </summary>
        public static string DPMaximumSpeed {
            get {
                return ResourceManager.GetString("DPMaximumSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the max a value that will be send to KNX bus for maximum speed action.
        /// </summary>
        public static string DPMaximumSpeedDescription {
            get {
                return ResourceManager.GetString("DPMaximumSpeedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group Aggregation Exclusion.
        /// </summary>
        public static string DPMeasureGroupAggregationExclusion {
            get {
                return ResourceManager.GetString("DPMeasureGroupAggregationExclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Choose how the device react to me .
        /// </summary>
        public static string DPMeasureGroupAggregationExclusionDescription {
            get {
                return ResourceManager.GetString("DPMeasureGroupAggregationExclusionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose how the device react to Frost Alarm.
        /// </summary>
        public static string DPMFrostAlarmModeDescription {
            get {
                return ResourceManager.GetString("DPMFrostAlarmModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of Fronts.
        /// </summary>
        public static string DPNumberOfFronts {
            get {
                return ResourceManager.GetString("DPNumberOfFronts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of available nomber of fronts.
        /// </summary>
        public static string DPNumberOfFrontsDescription {
            get {
                return ResourceManager.GetString("DPNumberOfFrontsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à On/Off Mode.
        /// </summary>
        public static string DPOnOffMode {
            get {
                return ResourceManager.GetString("DPOnOffMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of on/Off modes.
        /// </summary>
        public static string DPOnOffModeDescription {
            get {
                return ResourceManager.GetString("DPOnOffModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Delta Step.
        /// </summary>
        public static string DPPositionDeltaStep {
            get {
                return ResourceManager.GetString("DPPositionDeltaStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the position change for open and close actions.
        /// </summary>
        public static string DPPositionDeltaStepDescription {
            get {
                return ResourceManager.GetString("DPPositionDeltaStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Enabled.
        /// </summary>
        public static string DPPositionEnabled {
            get {
                return ResourceManager.GetString("DPPositionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Active position parameters (change, request, status).
        /// </summary>
        public static string DPPositionEnabledDescription {
            get {
                return ResourceManager.GetString("DPPositionEnabledDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position/Inclination Mode.
        /// </summary>
        public static string DPPositionInclinationMode {
            get {
                return ResourceManager.GetString("DPPositionInclinationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of position and inclination control mode.
        /// </summary>
        public static string DPPositionInclinationModeDescription {
            get {
                return ResourceManager.GetString("DPPositionInclinationModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Priority Mode.
        /// </summary>
        public static string DPPriorityMode {
            get {
                return ResourceManager.GetString("DPPriorityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Priority Modes.
        /// </summary>
        public static string DPPriorityModeDescription {
            get {
                return ResourceManager.GetString("DPPriorityModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pulse Duration.
        /// </summary>
        public static string DPPulseDuration {
            get {
                return ResourceManager.GetString("DPPulseDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check if the value is a minutes  or second or, what return the business facility (1,25 ms, 10ms).
        /// </summary>
        public static string DPPulseDurationDescription {
            get {
                return ResourceManager.GetString("DPPulseDurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reading Mode.
        /// </summary>
        public static string DPReadingMode {
            get {
                return ResourceManager.GetString("DPReadingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  List of reading mode.
        /// </summary>
        public static string DPReadingModeDescription {
            get {
                return ResourceManager.GetString("DPReadingModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read/Write Mode.
        /// </summary>
        public static string DPReadWriteMode {
            get {
                return ResourceManager.GetString("DPReadWriteMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of accessibility parameter.
        /// </summary>
        public static string DPReadWriteModeDescription {
            get {
                return ResourceManager.GetString("DPReadWriteModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refresh Delay.
        /// </summary>
        public static string DPRefreshDelay {
            get {
                return ResourceManager.GetString("DPRefreshDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose in second the time taken between 2 refreshment of the input value.
        /// </summary>
        public static string DPRefreshDelayDescription {
            get {
                return ResourceManager.GetString("DPRefreshDelayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Round Mode.
        /// </summary>
        public static string DPRoundMode {
            get {
                return ResourceManager.GetString("DPRoundMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à How round the device values.
        /// </summary>
        public static string DPRoundModeDescription {
            get {
                return ResourceManager.GetString("DPRoundModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SetPoint Mode.
        /// </summary>
        public static string DPSetPointMode {
            get {
                return ResourceManager.GetString("DPSetPointMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of HVAC thermostat set point modes.
        /// </summary>
        public static string DPSetPointModeDescription {
            get {
                return ResourceManager.GetString("DPSetPointModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Temperature.
        /// </summary>
        public static string DPSetpointTemperature {
            get {
                return ResourceManager.GetString("DPSetpointTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the temperature you want not to overtake.
        /// </summary>
        public static string DPSetpointTemperatureDescription {
            get {
                return ResourceManager.GetString("DPSetpointTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Temperature Type.
        /// </summary>
        public static string DPSetpointTemperatureType {
            get {
                return ResourceManager.GetString("DPSetpointTemperatureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of setpoint temperature type.
        /// </summary>
        public static string DPSetpointTemperatureTypeDescription {
            get {
                return ResourceManager.GetString("DPSetpointTemperatureTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Shifting Range.
        /// </summary>
        public static string DPShiftingRange {
            get {
                return ResourceManager.GetString("DPShiftingRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the absolute shifting value.
        /// </summary>
        public static string DPShiftingRangeDescription {
            get {
                return ResourceManager.GetString("DPShiftingRangeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Shutter State Mode.
        /// </summary>
        public static string DPShutterStateMode {
            get {
                return ResourceManager.GetString("DPShutterStateMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of shutter state modes.
        /// </summary>
        public static string DPShutterStateModeDescription {
            get {
                return ResourceManager.GetString("DPShutterStateModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed Unit.
        /// </summary>
        public static string DPSpeedUnit {
            get {
                return ResourceManager.GetString("DPSpeedUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Which unit (m/s or km/h) does the device use?.
        /// </summary>
        public static string DPSpeedUnitDescription {
            get {
                return ResourceManager.GetString("DPSpeedUnitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State Indication.
        /// </summary>
        public static string DPStateIndication {
            get {
                return ResourceManager.GetString("DPStateIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///KNX Object number in CAP. The element with the same Object number into the CAP will be emitted when the device request its data.
        /// </summary>
        public static string DPStateIndicationDescription {
            get {
                return ResourceManager.GetString("DPStateIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State Mode.
        /// </summary>
        public static string DPStateMode {
            get {
                return ResourceManager.GetString("DPStateMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of state mode .
        /// </summary>
        public static string DPStateModeDescription {
            get {
                return ResourceManager.GetString("DPStateModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temperature Unit.
        /// </summary>
        public static string DPTemperatureUnit {
            get {
                return ResourceManager.GetString("DPTemperatureUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Which unit the (°C or K) the device use?.
        /// </summary>
        public static string DPTemperatureUnitDescription {
            get {
                return ResourceManager.GetString("DPTemperatureUnitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thermostat Feature.
        /// </summary>
        public static string DPThermostatFeature {
            get {
                return ResourceManager.GetString("DPThermostatFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the command supported by the thermostat.
        /// </summary>
        public static string DPThermostatFeatureDescription {
            get {
                return ResourceManager.GetString("DPThermostatFeatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Thermostat Type.
        /// </summary>
        public static string DPThermostatType {
            get {
                return ResourceManager.GetString("DPThermostatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select thermostat type.
        /// </summary>
        public static string DPThermostatTypeDescription {
            get {
                return ResourceManager.GetString("DPThermostatTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Timer Activation.
        /// </summary>
        public static string DPTimerActivation {
            get {
                return ResourceManager.GetString("DPTimerActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Does the device use a timer ? .
        /// </summary>
        public static string DPTimerActivationDescription {
            get {
                return ResourceManager.GetString("DPTimerActivationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Timer Duration.
        /// </summary>
        public static string DPTimerDuration {
            get {
                return ResourceManager.GetString("DPTimerDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time in second according to KNX specifications.
        /// </summary>
        public static string DPTimerDurationDescription {
            get {
                return ResourceManager.GetString("DPTimerDurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unit.
        /// </summary>
        public static string DPUnit {
            get {
                return ResourceManager.GetString("DPUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of KNX unit.
        /// </summary>
        public static string DPUnitDescription {
            get {
                return ResourceManager.GetString("DPUnitDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use Frost Alarm.
        /// </summary>
        public static string DPUseFrostAlarm {
            get {
                return ResourceManager.GetString("DPUseFrostAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if use frost alarm function.
        /// </summary>
        public static string DPUseFrostAlarmDescription {
            get {
                return ResourceManager.GetString("DPUseFrostAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use Sun Tracking.
        /// </summary>
        public static string DPUseSunTracking {
            get {
                return ResourceManager.GetString("DPUseSunTracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if use sun tracking function.
        /// </summary>
        public static string DPUseSunTrackingDescription {
            get {
                return ResourceManager.GetString("DPUseSunTrackingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use Weather Comfort.
        /// </summary>
        public static string DPUseWeatherComfort {
            get {
                return ResourceManager.GetString("DPUseWeatherComfort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select if the weather could control the device.
        /// </summary>
        public static string DPUseWeatherComfortDescription {
            get {
                return ResourceManager.GetString("DPUseWeatherComfortDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use Wind Alarm.
        /// </summary>
        public static string DPUseWindAlarm {
            get {
                return ResourceManager.GetString("DPUseWindAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if use wind alarm function.
        /// </summary>
        public static string DPUseWindAlarmDescription {
            get {
                return ResourceManager.GetString("DPUseWindAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume Meter Display.
        /// </summary>
        public static string DPVolumeMeterDisplay {
            get {
                return ResourceManager.GetString("DPVolumeMeterDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose which unit will the device display.
        /// </summary>
        public static string DPVolumeMeterDisplayDescription {
            get {
                return ResourceManager.GetString("DPVolumeMeterDisplayDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume Step.
        /// </summary>
        public static string DPVolumeStep {
            get {
                return ResourceManager.GetString("DPVolumeStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of  volume step.
        /// </summary>
        public static string DPVolumeStepDescription {
            get {
                return ResourceManager.GetString("DPVolumeStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weight Step.
        /// </summary>
        public static string DPWeightStep {
            get {
                return ResourceManager.GetString("DPWeightStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of weight step.
        /// </summary>
        public static string DPWeightStepDescription {
            get {
                return ResourceManager.GetString("DPWeightStepDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind Alarm Mode.
        /// </summary>
        public static string DPWindAlarmMode {
            get {
                return ResourceManager.GetString("DPWindAlarmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind Alarm Modes.
        /// </summary>
        public static string DPWindAlarmModeDescription {
            get {
                return ResourceManager.GetString("DPWindAlarmModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Url.
        /// </summary>
        public static string DPXmlUrl {
            get {
                return ResourceManager.GetString("DPXmlUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XML Provider can be http:// or file://.
        /// </summary>
        public static string DPXmlUrlDescription {
            get {
                return ResourceManager.GetString("DPXmlUrlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 1.
        /// </summary>
        public static string EEElectricalTariff1 {
            get {
                return ResourceManager.GetString("EEElectricalTariff1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 2.
        /// </summary>
        public static string EEElectricalTariff2 {
            get {
                return ResourceManager.GetString("EEElectricalTariff2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 3.
        /// </summary>
        public static string EEElectricalTariff3 {
            get {
                return ResourceManager.GetString("EEElectricalTariff3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 4.
        /// </summary>
        public static string EEElectricalTariff4 {
            get {
                return ResourceManager.GetString("EEElectricalTariff4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 1.
        /// </summary>
        public static string ETElectricalTariff1 {
            get {
                return ResourceManager.GetString("ETElectricalTariff1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 2.
        /// </summary>
        public static string ETElectricalTariff2 {
            get {
                return ResourceManager.GetString("ETElectricalTariff2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 3.
        /// </summary>
        public static string ETElectricalTariff3 {
            get {
                return ResourceManager.GetString("ETElectricalTariff3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff 4.
        /// </summary>
        public static string ETElectricalTariff4 {
            get {
                return ResourceManager.GetString("ETElectricalTariff4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Alert.
        /// </summary>
        public static string FBAAlarmAlert {
            get {
                return ResourceManager.GetString("FBAAlarmAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Alert status.
        /// </summary>
        public static string FBAAlarmAlertDescription {
            get {
                return ResourceManager.GetString("FBAAlarmAlertDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Anomaly.
        /// </summary>
        public static string FBAAlarmAnomaly {
            get {
                return ResourceManager.GetString("FBAAlarmAnomaly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Anomaly status.
        /// </summary>
        public static string FBAAlarmAnomalyDescription {
            get {
                return ResourceManager.GetString("FBAAlarmAnomalyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Control Indication.
        /// </summary>
        public static string FBAAlarmControlIndication {
            get {
                return ResourceManager.GetString("FBAAlarmControlIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate to alarm or pre-alarm it is activated or not.
        /// </summary>
        public static string FBAAlarmControlIndicationlDescription {
            get {
                return ResourceManager.GetString("FBAAlarmControlIndicationlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Default Cause.
        /// </summary>
        public static string FBAAlarmDefaultCause {
            get {
                return ResourceManager.GetString("FBAAlarmDefaultCause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Default Cause status.
        /// </summary>
        public static string FBAAlarmDefaultCauseDescription {
            get {
                return ResourceManager.GetString("FBAAlarmDefaultCauseDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Discrete Pre-Alarm.
        /// </summary>
        public static string FBAAlarmDiscretePreAlarm {
            get {
                return ResourceManager.GetString("FBAAlarmDiscretePreAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm to Discrete Pre-Alarm status.
        /// </summary>
        public static string FBAAlarmDiscretePreAlarmDescription {
            get {
                return ResourceManager.GetString("FBAAlarmDiscretePreAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Door Opened.
        /// </summary>
        public static string FBAAlarmDoorOpened {
            get {
                return ResourceManager.GetString("FBAAlarmDoorOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Door Opened  status.
        /// </summary>
        public static string FBAAlarmDoorOpenedDescription {
            get {
                return ResourceManager.GetString("FBAAlarmDoorOpenedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Fire.
        /// </summary>
        public static string FBAAlarmFireAlarm {
            get {
                return ResourceManager.GetString("FBAAlarmFireAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Fire Alarm status.
        /// </summary>
        public static string FBAAlarmFireAlarmDescription {
            get {
                return ResourceManager.GetString("FBAAlarmFireAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Full Pre-Alarm.
        /// </summary>
        public static string FBAAlarmFullPreAlarm {
            get {
                return ResourceManager.GetString("FBAAlarmFullPreAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm to Full Pre-Alarm status.
        /// </summary>
        public static string FBAAlarmFullPreAlarmDescription {
            get {
                return ResourceManager.GetString("FBAAlarmFullPreAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm or PreAlarm Indication.
        /// </summary>
        public static string FBAAlarmIndication {
            get {
                return ResourceManager.GetString("FBAAlarmIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate alarm or pre-alarm controls status.
        /// </summary>
        public static string FBAAlarmIndicationDescription {
            get {
                return ResourceManager.GetString("FBAAlarmIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Intrusion.
        /// </summary>
        public static string FBAAlarmIntrusion {
            get {
                return ResourceManager.GetString("FBAAlarmIntrusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Intrusion Confirmed.
        /// </summary>
        public static string FBAAlarmIntrusionConfirmed {
            get {
                return ResourceManager.GetString("FBAAlarmIntrusionConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm Intrusion Alarm.
        /// </summary>
        public static string FBAAlarmIntrusionConfirmedDescription {
            get {
                return ResourceManager.GetString("FBAAlarmIntrusionConfirmedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Intrusion status.
        /// </summary>
        public static string FBAAlarmIntrusionDescription {
            get {
                return ResourceManager.GetString("FBAAlarmIntrusionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm On/Off.
        /// </summary>
        public static string FBAAlarmOnOff {
            get {
                return ResourceManager.GetString("FBAAlarmOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activate or deactivate alarm or pre-alarm controls.
        /// </summary>
        public static string FBAAlarmOnOffDescription {
            get {
                return ResourceManager.GetString("FBAAlarmOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Silent Alarm.
        /// </summary>
        public static string FBAAlarmSilentAlert {
            get {
                return ResourceManager.GetString("FBAAlarmSilentAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm to Silent Alarm status.
        /// </summary>
        public static string FBAAlarmSilentAlertDescription {
            get {
                return ResourceManager.GetString("FBAAlarmSilentAlertDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Status Indication.
        /// </summary>
        public static string FBAAlarmStatusIndication {
            get {
                return ResourceManager.GetString("FBAAlarmStatusIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate alarm or pre-alarm button status.
        /// </summary>
        public static string FBAAlarmStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBAAlarmStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alarm Technical Alarm.
        /// </summary>
        public static string FBAAlarmTechnicalAlarm {
            get {
                return ResourceManager.GetString("FBAAlarmTechnicalAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set alarm or pre-alarm to Technical Alarm status.
        /// </summary>
        public static string FBAAlarmTechnicalAlarmDescription {
            get {
                return ResourceManager.GetString("FBAAlarmTechnicalAlarmDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Automation Activation.
        /// </summary>
        public static string FBAAutomationActivation {
            get {
                return ResourceManager.GetString("FBAAutomationActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activate or deactivate changing position depending on the outside temperature.
        /// </summary>
        public static string FBAAutomationActivationDescription {
            get {
                return ResourceManager.GetString("FBAAutomationActivationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Automation Status Indication.
        /// </summary>
        public static string FBAAutomationActivationIndication {
            get {
                return ResourceManager.GetString("FBAAutomationActivationIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate if automation is running or not.
        /// </summary>
        public static string FBAAutomationActivationIndicationDescription {
            get {
                return ResourceManager.GetString("FBAAutomationActivationIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device shutter/blind has broken status object number. 
        ///				Send this number to the device of RED LED status indication.
        /// </summary>
        public static string FBABlindStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBABlindStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Blue On/Off.
        /// </summary>
        public static string FBABlueOnOff {
            get {
                return ResourceManager.GetString("FBABlueOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Switch on/off the blue LED.
        /// </summary>
        public static string FBABlueOnOffDescription {
            get {
                return ResourceManager.GetString("FBABlueOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Blue Status Indication.
        /// </summary>
        public static string FBABlueStatusIndication {
            get {
                return ResourceManager.GetString("FBABlueStatusIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device blue LED broken status object number. Send this number to the device of Blue LED status indication..
        /// </summary>
        public static string FBABlueStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBABlueStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Building Protection Mode.
        /// </summary>
        public static string FBABuildingProtectionMode {
            get {
                return ResourceManager.GetString("FBABuildingProtectionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of building protection mode.
        /// </summary>
        public static string FBABuildingProtectionModeDescription {
            get {
                return ResourceManager.GetString("FBABuildingProtectionModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Building Protection Set Point for Cool.
        /// </summary>
        public static string FBABuildingProtectionSetPointCool {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using  temperatures.
        /// </summary>
        public static string FBABuildingProtectionSetPointCoolDescription {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointCoolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Building Protection Set Point Cool Indication.
        /// </summary>
        public static string FBABuildingProtectionSetPointCoolIndication {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointCoolIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat building protection cool set point status.
        /// </summary>
        public static string FBABuildingProtectionSetPointCoolIndicationDescription {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointCoolIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Building Protection Set Point for Heat.
        /// </summary>
        public static string FBABuildingProtectionSetPointHeat {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBABuildingProtectionSetPointHeatDescription {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointHeatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Building Protection Set Point Heat Indication.
        /// </summary>
        public static string FBABuildingProtectionSetPointHeatIndication {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointHeatIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat building protection heat set point status.
        /// </summary>
        public static string FBABuildingProtectionSetPointHeatIndicationDescription {
            get {
                return ResourceManager.GetString("FBABuildingProtectionSetPointHeatIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Close State Address.
        /// </summary>
        public static string FBACloseStateAddress {
            get {
                return ResourceManager.GetString("FBACloseStateAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device shutter/blind close state status object number.
        /// </summary>
        public static string FBACloseStateAddressDescription {
            get {
                return ResourceManager.GetString("FBACloseStateAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CO2 Sensor Indication.
        /// </summary>
        public static string FBACO2SensorIndication {
            get {
                return ResourceManager.GetString("FBACO2SensorIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the CO2 Sensor C.
        /// </summary>
        public static string FBACO2SensorIndicationDescription {
            get {
                return ResourceManager.GetString("FBACO2SensorIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combined Set Point for Cool.
        /// </summary>
        public static string FBACombinedSetPointCool {
            get {
                return ResourceManager.GetString("FBACombinedSetPointCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBACombinedSetPointCoolDescription {
            get {
                return ResourceManager.GetString("FBACombinedSetPointCoolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combined Set Point Cool Indication.
        /// </summary>
        public static string FBACombinedSetPointCoolIndication {
            get {
                return ResourceManager.GetString("FBACombinedSetPointCoolIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the tthermostat combined cool set point status.
        /// </summary>
        public static string FBACombinedSetPointCoolIndicationDescription {
            get {
                return ResourceManager.GetString("FBACombinedSetPointCoolIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combined Set Point for Heat.
        /// </summary>
        public static string FBACombinedSetPointHeat {
            get {
                return ResourceManager.GetString("FBACombinedSetPointHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBACombinedSetPointHeatDescription {
            get {
                return ResourceManager.GetString("FBACombinedSetPointHeatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combined Set Point Heat Indication.
        /// </summary>
        public static string FBACombinedSetPointHeatIndication {
            get {
                return ResourceManager.GetString("FBACombinedSetPointHeatIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat combined heat set point status.
        /// </summary>
        public static string FBACombinedSetPointHeatIndicationDescription {
            get {
                return ResourceManager.GetString("FBACombinedSetPointHeatIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Mode.
        /// </summary>
        public static string FBAComfortMode {
            get {
                return ResourceManager.GetString("FBAComfortMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit HVAC comfort mode on and off.
        /// </summary>
        public static string FBAComfortModeDescription {
            get {
                return ResourceManager.GetString("FBAComfortModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Temperature.
        /// </summary>
        public static string FBAComfortModeSetpointTemperature {
            get {
                return ResourceManager.GetString("FBAComfortModeSetpointTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat Set point temperatures.
        /// </summary>
        public static string FBAComfortModeSetpointTemperatureDescription {
            get {
                return ResourceManager.GetString("FBAComfortModeSetpointTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Cool.
        /// </summary>
        public static string FBAComfortSetPointCool {
            get {
                return ResourceManager.GetString("FBAComfortSetPointCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAComfortSetPointCoolDescription {
            get {
                return ResourceManager.GetString("FBAComfortSetPointCoolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Cool Indication.
        /// </summary>
        public static string FBAComfortSetPointCoolIndication {
            get {
                return ResourceManager.GetString("FBAComfortSetPointCoolIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat comfort cool set point status.
        /// </summary>
        public static string FBAComfortSetPointCoolIndicationDescription {
            get {
                return ResourceManager.GetString("FBAComfortSetPointCoolIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Heat.
        /// </summary>
        public static string FBAComfortSetPointHeat {
            get {
                return ResourceManager.GetString("FBAComfortSetPointHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAComfortSetPointHeatDescription {
            get {
                return ResourceManager.GetString("FBAComfortSetPointHeatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Heat Indication.
        /// </summary>
        public static string FBAComfortSetPointHeatIndication {
            get {
                return ResourceManager.GetString("FBAComfortSetPointHeatIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat comfort heat set point status.
        /// </summary>
        public static string FBAComfortSetPointHeatIndicationDescription {
            get {
                return ResourceManager.GetString("FBAComfortSetPointHeatIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cooling Indication.
        /// </summary>
        public static string FBACoolingIndication {
            get {
                return ResourceManager.GetString("FBACoolingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat status of change in the cooling.
        /// </summary>
        public static string FBACoolingIndicationDescription {
            get {
                return ResourceManager.GetString("FBACoolingIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Count Value.
        /// </summary>
        public static string FBACountValue {
            get {
                return ResourceManager.GetString("FBACountValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Value in (KWH) sent to the KNX.
        /// </summary>
        public static string FBACountValueDescription {
            get {
                return ResourceManager.GetString("FBACountValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current Setpoint Indication Temperature.
        /// </summary>
        public static string FBACurrentSetpointIndicationTemperature {
            get {
                return ResourceManager.GetString("FBACurrentSetpointIndicationTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat current setpoint temperature status.
        /// </summary>
        public static string FBACurrentSetpointIndicationTemperatureDescription {
            get {
                return ResourceManager.GetString("FBACurrentSetpointIndicationTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Presence/Absence Setpoint Shifting.
        /// </summary>
        public static string FBACurrentSetpointShifting {
            get {
                return ResourceManager.GetString("FBACurrentSetpointShifting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the setpoint using an offset.
        /// </summary>
        public static string FBACurrentSetpointShiftingDescription {
            get {
                return ResourceManager.GetString("FBACurrentSetpointShiftingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current Setpoint Temperature.
        /// </summary>
        public static string FBACurrentSetpointTemperature {
            get {
                return ResourceManager.GetString("FBACurrentSetpointTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the setpoint using temperature.
        /// </summary>
        public static string FBACurrentSetpointTemperatureDescription {
            get {
                return ResourceManager.GetString("FBACurrentSetpointTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Day/Night Indication.
        /// </summary>
        public static string FBADayNightIndication {
            get {
                return ResourceManager.GetString("FBADayNightIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat day night mode status.
        /// </summary>
        public static string FBADayNightIndicationDescription {
            get {
                return ResourceManager.GetString("FBADayNightIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimming Control.
        /// </summary>
        public static string FBADimmingControl {
            get {
                return ResourceManager.GetString("FBADimmingControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable &lt;?xml version="1.0" encoding="utf-16"?&gt;
        ///&lt;doc xml:space="preserve"&gt;&lt;value&gt;Specify the value that will be sent to the KNX bus for DIMMING CONTROL action.&lt;/value&gt;&lt;/doc&gt;.
        /// </summary>
        public static string FBADimmingControlDescription {
            get {
                return ResourceManager.GetString("FBADimmingControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimming Indication.
        /// </summary>
        public static string FBADimmingIndication {
            get {
                return ResourceManager.GetString("FBADimmingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device dimming value in pp (0-100) of xx (0-255).
        /// </summary>
        public static string FBADimmingIndicationDescription {
            get {
                return ResourceManager.GetString("FBADimmingIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimming Value.
        /// </summary>
        public static string FBADimmingValue {
            get {
                return ResourceManager.GetString("FBADimmingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the value that will be sent to the KNX bus for dimming value action.
        /// </summary>
        public static string FBADimmingValueDescription {
            get {
                return ResourceManager.GetString("FBADimmingValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dynamic Boost.
        /// </summary>
        public static string FBADynamicBoost {
            get {
                return ResourceManager.GetString("FBADynamicBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit boost mode on or off, the speed used by the system is the boost speed parameter.
        /// </summary>
        public static string FBADynamicBoostDescription {
            get {
                return ResourceManager.GetString("FBADynamicBoostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Economy Mode.
        /// </summary>
        public static string FBAEconomyMode {
            get {
                return ResourceManager.GetString("FBAEconomyMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit HVAC economy mode on and off.
        /// </summary>
        public static string FBAEconomyModeDescription {
            get {
                return ResourceManager.GetString("FBAEconomyModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eco Set Point Cool.
        /// </summary>
        public static string FBAEcoSetPointCool {
            get {
                return ResourceManager.GetString("FBAEcoSetPointCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAEcoSetPointCoolDescription {
            get {
                return ResourceManager.GetString("FBAEcoSetPointCoolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eco Set Point Cool Indication.
        /// </summary>
        public static string FBAEcoSetPointCoolIndication {
            get {
                return ResourceManager.GetString("FBAEcoSetPointCoolIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat eco cool set point status.
        /// </summary>
        public static string FBAEcoSetPointCoolIndicationDescription {
            get {
                return ResourceManager.GetString("FBAEcoSetPointCoolIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eco Set Point Heat.
        /// </summary>
        public static string FBAEcoSetPointHeat {
            get {
                return ResourceManager.GetString("FBAEcoSetPointHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAEcoSetPointHeatDescription {
            get {
                return ResourceManager.GetString("FBAEcoSetPointHeatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eco Set Point Heat Indication.
        /// </summary>
        public static string FBAEcoSetPointHeatIndication {
            get {
                return ResourceManager.GetString("FBAEcoSetPointHeatIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat eco heat set point status.
        /// </summary>
        public static string FBAEcoSetPointHeatIndicationDescription {
            get {
                return ResourceManager.GetString("FBAEcoSetPointHeatIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ECS On/Off.
        /// </summary>
        public static string FBAECSOnOff {
            get {
                return ResourceManager.GetString("FBAECSOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Switch off hot water circulation if ECS a mode has been selected.
        /// </summary>
        public static string FBAECSOnOffDescription {
            get {
                return ResourceManager.GetString("FBAECSOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ECS System State Indication.
        /// </summary>
        public static string FBAECSSystemStateIndication {
            get {
                return ResourceManager.GetString("FBAECSSystemStateIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate if hot sanitary water temperature is above the anti-legionella temperature threshold.
        /// </summary>
        public static string FBAECSSystemStateIndicationDescription {
            get {
                return ResourceManager.GetString("FBAECSSystemStateIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Energy.
        /// </summary>
        public static string FBAElectricalEnergy {
            get {
                return ResourceManager.GetString("FBAElectricalEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate electric meter energy (m某.
        /// </summary>
        public static string FBAElectricalEnergyDescription {
            get {
                return ResourceManager.GetString("FBAElectricalEnergyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Power.
        /// </summary>
        public static string FBAElectricalPower {
            get {
                return ResourceManager.GetString("FBAElectricalPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate electric meter current power (W).
        /// </summary>
        public static string FBAElectricalPowerDescription {
            get {
                return ResourceManager.GetString("FBAElectricalPowerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Electrical Tariff.
        /// </summary>
        public static string FBAElectricalTariff {
            get {
                return ResourceManager.GetString("FBAElectricalTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate current electrical tariff.
        /// </summary>
        public static string FBAElectricalTariffDescription {
            get {
                return ResourceManager.GetString("FBAElectricalTariffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 1.
        /// </summary>
        public static string FBAFanLevel1 {
            get {
                return ResourceManager.GetString("FBAFanLevel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 1.
        /// </summary>
        public static string FBAFanLevel1Description {
            get {
                return ResourceManager.GetString("FBAFanLevel1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 1 Indication.
        /// </summary>
        public static string FBAFanLevel1Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel1Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 1 mode.
        /// </summary>
        public static string FBAFanLevel1IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel1IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 2.
        /// </summary>
        public static string FBAFanLevel2 {
            get {
                return ResourceManager.GetString("FBAFanLevel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 2.
        /// </summary>
        public static string FBAFanLevel2Description {
            get {
                return ResourceManager.GetString("FBAFanLevel2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 2 Indication.
        /// </summary>
        public static string FBAFanLevel2Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel2Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 2 mode.
        /// </summary>
        public static string FBAFanLevel2IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel2IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 3.
        /// </summary>
        public static string FBAFanLevel3 {
            get {
                return ResourceManager.GetString("FBAFanLevel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 3.
        /// </summary>
        public static string FBAFanLevel3Description {
            get {
                return ResourceManager.GetString("FBAFanLevel3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 3 Indication.
        /// </summary>
        public static string FBAFanLevel3Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel3Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 3 mode.
        /// </summary>
        public static string FBAFanLevel3IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel3IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 4.
        /// </summary>
        public static string FBAFanLevel4 {
            get {
                return ResourceManager.GetString("FBAFanLevel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 4.
        /// </summary>
        public static string FBAFanLevel4Description {
            get {
                return ResourceManager.GetString("FBAFanLevel4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 4 Indication.
        /// </summary>
        public static string FBAFanLevel4Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel4Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 4 mode.
        /// </summary>
        public static string FBAFanLevel4IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel4IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 5.
        /// </summary>
        public static string FBAFanLevel5 {
            get {
                return ResourceManager.GetString("FBAFanLevel5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 5.
        /// </summary>
        public static string FBAFanLevel5Description {
            get {
                return ResourceManager.GetString("FBAFanLevel5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 5 Indication.
        /// </summary>
        public static string FBAFanLevel5Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel5Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 5 mode.
        /// </summary>
        public static string FBAFanLevel5IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel5IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 6.
        /// </summary>
        public static string FBAFanLevel6 {
            get {
                return ResourceManager.GetString("FBAFanLevel6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the maximum speed for Fan Level 6.
        /// </summary>
        public static string FBAFanLevel6Description {
            get {
                return ResourceManager.GetString("FBAFanLevel6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Level 6 Indication.
        /// </summary>
        public static string FBAFanLevel6Indication {
            get {
                return ResourceManager.GetString("FBAFanLevel6Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current speed used in Fan Level 6 mode.
        /// </summary>
        public static string FBAFanLevel6IndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanLevel6IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Speed Level.
        /// </summary>
        public static string FBAFanSpeedLevel {
            get {
                return ResourceManager.GetString("FBAFanSpeedLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the using speed of the ventilation according to defined speed level mode (ex: 1-6).
        /// </summary>
        public static string FBAFanSpeedLevelDescription {
            get {
                return ResourceManager.GetString("FBAFanSpeedLevelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fan Speed Level Indication.
        /// </summary>
        public static string FBAFanSpeedLevelIndication {
            get {
                return ResourceManager.GetString("FBAFanSpeedLevelIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the current ventilation speed using level (ex: 1-6).
        /// </summary>
        public static string FBAFanSpeedLevelIndicationDescription {
            get {
                return ResourceManager.GetString("FBAFanSpeedLevelIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flow Value.
        /// </summary>
        public static string FBAFlowValue {
            get {
                return ResourceManager.GetString("FBAFlowValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate the gas flow of the device (KNX float2 type).
        /// </summary>
        public static string FBAFlowValueDescription {
            get {
                return ResourceManager.GetString("FBAFlowValueDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frost Alarm Indication.
        /// </summary>
        public static string FBAFrostAlarmIndication {
            get {
                return ResourceManager.GetString("FBAFrostAlarmIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device frost alarm broken status object number. Send this number to the device of  WHITE LED status indication.
        /// </summary>
        public static string FBAFrostAlarmIndicationDescription {
            get {
                return ResourceManager.GetString("FBAFrostAlarmIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Global Sensor Indication.
        /// </summary>
        public static string FBAGlobalSensorIndication {
            get {
                return ResourceManager.GetString("FBAGlobalSensorIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the global luminosity sensor  status.
        /// </summary>
        public static string FBAGlobalSensorIndicationDescription {
            get {
                return ResourceManager.GetString("FBAGlobalSensorIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Green On/Off.
        /// </summary>
        public static string FBAGreenOnOff {
            get {
                return ResourceManager.GetString("FBAGreenOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Switch on/off the green LED.
        /// </summary>
        public static string FBAGreenOnOffDescription {
            get {
                return ResourceManager.GetString("FBAGreenOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Green Status Indication.
        /// </summary>
        public static string FBAGreenStatusIndication {
            get {
                return ResourceManager.GetString("FBAGreenStatusIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device green LED broken status object number. Send this number to the device of  Green LED status indication.
        /// </summary>
        public static string FBAGreenStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBAGreenStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating Cooling Mode.
        /// </summary>
        public static string FBAHeatingCoolingMode {
            get {
                return ResourceManager.GetString("FBAHeatingCoolingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of heating/cooling modes.
        /// </summary>
        public static string FBAHeatingCoolingModeDescription {
            get {
                return ResourceManager.GetString("FBAHeatingCoolingModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating Cooling Mode Indication.
        /// </summary>
        public static string FBAHeatingCoolingModeIndication {
            get {
                return ResourceManager.GetString("FBAHeatingCoolingModeIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat Heating/Cooling Mode.
        /// </summary>
        public static string FBAHeatingCoolingModeIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHeatingCoolingModeIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating Mode Indication.
        /// </summary>
        public static string FBAHeatingIndication {
            get {
                return ResourceManager.GetString("FBAHeatingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat status of change in the heating.
        /// </summary>
        public static string FBAHeatingIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHeatingIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heating On/Off.
        /// </summary>
        public static string FBAHeatingZonesOnOff {
            get {
                return ResourceManager.GetString("FBAHeatingZonesOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the value that will be sent to the KNX bus for HEATING_ZONES_ON / OFF action.
        /// </summary>
        public static string FBAHeatingZonesOnOffDescription {
            get {
                return ResourceManager.GetString("FBAHeatingZonesOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heat Protection Mode Indication.
        /// </summary>
        public static string FBAHeatProtectionIndication {
            get {
                return ResourceManager.GetString("FBAHeatProtectionIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Indication to the device heat protection broken status object number. Send this number to the device of  YELLOW LED status indication.
        /// </summary>
        public static string FBAHeatProtectionIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHeatProtectionIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heat Recovery Mode Indication.
        /// </summary>
        public static string FBAHeatRecoveryIndication {
            get {
                return ResourceManager.GetString("FBAHeatRecoveryIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device heat recovery broken status object number. Send this number to the device of Heat Recovery  status indication.
        /// </summary>
        public static string FBAHeatRecoveryIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHeatRecoveryIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Humidity Sensor Indication.
        /// </summary>
        public static string FBAHumiditySensorIndication {
            get {
                return ResourceManager.GetString("FBAHumiditySensorIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the humidity sensor status.
        /// </summary>
        public static string FBAHumiditySensorIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHumiditySensorIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  HVAC Mode Indication.
        /// </summary>
        public static string FBAHVACModeIndication {
            get {
                return ResourceManager.GetString("FBAHVACModeIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat HVAC mode.
        /// </summary>
        public static string FBAHVACModeIndicationDescription {
            get {
                return ResourceManager.GetString("FBAHVACModeIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HVAC Mode Selection.
        /// </summary>
        public static string FBAHVACModeSelection {
            get {
                return ResourceManager.GetString("FBAHVACModeSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à List of HVAC modes.
        /// </summary>
        public static string FBAHVACModeSelectionDescription {
            get {
                return ResourceManager.GetString("FBAHVACModeSelectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inclination Status Address.
        /// </summary>
        public static string FBAInclinationStatusAddress {
            get {
                return ResourceManager.GetString("FBAInclinationStatusAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device slat inclination status object number.
        /// </summary>
        public static string FBAInclinationStatusAddressDescription {
            get {
                return ResourceManager.GetString("FBAInclinationStatusAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inclination Target Address.
        /// </summary>
        public static string FBAInclinationTargetAddress {
            get {
                return ResourceManager.GetString("FBAInclinationTargetAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device slat inclination target object number.
        /// </summary>
        public static string FBAInclinationTargetAddressDescription {
            get {
                return ResourceManager.GetString("FBAInclinationTargetAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Luminosity Indication.
        /// </summary>
        public static string FBALuminosityIndication {
            get {
                return ResourceManager.GetString("FBALuminosityIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the luminosity sensor in lux (2 bytes), low for a value below 12 lux and high for a value above 12 lux.
        /// </summary>
        public static string FBALuminosityIndicationDescription {
            get {
                return ResourceManager.GetString("FBALuminosityIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mute Status.
        /// </summary>
        public static string FBAMuteStatus {
            get {
                return ResourceManager.GetString("FBAMuteStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device mute status object number.
        /// </summary>
        public static string FBAMuteStatusDescription {
            get {
                return ResourceManager.GetString("FBAMuteStatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mute Target.
        /// </summary>
        public static string FBAMuteTarget {
            get {
                return ResourceManager.GetString("FBAMuteTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device mute target object number.
        /// </summary>
        public static string FBAMuteTargetDescription {
            get {
                return ResourceManager.GetString("FBAMuteTargetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à On/Off.
        /// </summary>
        public static string FBAOnOff {
            get {
                return ResourceManager.GetString("FBAOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the value that will be sent to the KNX bus for ON / OFF action.
        /// </summary>
        public static string FBAOnOffDescription {
            get {
                return ResourceManager.GetString("FBAOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open State Address.
        /// </summary>
        public static string FBAOpenStateAddress {
            get {
                return ResourceManager.GetString("FBAOpenStateAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device shutter/blind open state status object number.
        /// </summary>
        public static string FBAOpenStateAddressDescription {
            get {
                return ResourceManager.GetString("FBAOpenStateAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Status Address.
        /// </summary>
        public static string FBAPositionStatusAddress {
            get {
                return ResourceManager.GetString("FBAPositionStatusAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device shutter/blind current position status object number (optional). Leave this option blank to not use this object .
        /// </summary>
        public static string FBAPositionStatusAddressDescription {
            get {
                return ResourceManager.GetString("FBAPositionStatusAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Target Address.
        /// </summary>
        public static string FBAPositionTargetAddress {
            get {
                return ResourceManager.GetString("FBAPositionTargetAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device shutter/blind target object number.
        /// </summary>
        public static string FBAPositionTargetAddressDescription {
            get {
                return ResourceManager.GetString("FBAPositionTargetAddressDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Power Cut.
        /// </summary>
        public static string FBAPowerCut {
            get {
                return ResourceManager.GetString("FBAPowerCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the state of the power console button for power cut object.
        /// </summary>
        public static string FBAPowerCutDescription {
            get {
                return ResourceManager.GetString("FBAPowerCutDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Presence/Absence.
        /// </summary>
        public static string FBAPresenceAbsence {
            get {
                return ResourceManager.GetString("FBAPresenceAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit presence and absence mode.
        /// </summary>
        public static string FBAPresenceAbsenceDescription {
            get {
                return ResourceManager.GetString("FBAPresenceAbsenceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Presence/Absence Indication.
        /// </summary>
        public static string FBAPresenceAbsenceIndication {
            get {
                return ResourceManager.GetString("FBAPresenceAbsenceIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat presence/absence status.
        /// </summary>
        public static string FBAPresenceAbsenceIndicationDescription {
            get {
                return ResourceManager.GetString("FBAPresenceAbsenceIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Setpoint Shifting.
        /// </summary>
        public static string FBAPresetSetpointShifting {
            get {
                return ResourceManager.GetString("FBAPresetSetpointShifting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat preset setpoint (comfort) using an offset.
        /// </summary>
        public static string FBAPresetSetpointShiftingDescription {
            get {
                return ResourceManager.GetString("FBAPresetSetpointShiftingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Priority.
        /// </summary>
        public static string FBAPriority {
            get {
                return ResourceManager.GetString("FBAPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send a value to the KNX Bus for priority action.
        /// </summary>
        public static string FBAPriorityDescription {
            get {
                return ResourceManager.GetString("FBAPriorityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pulse.
        /// </summary>
        public static string FBAPulseElectricMeterDescription {
            get {
                return ResourceManager.GetString("FBAPulseElectricMeterDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rain Indication.
        /// </summary>
        public static string FBARainIndication {
            get {
                return ResourceManager.GetString("FBARainIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device rain broken status object number. Send this number to the device of ORANGE LED status indication.
        /// </summary>
        public static string FBARainIndicationDescription {
            get {
                return ResourceManager.GetString("FBARainIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read.
        /// </summary>
        public static string FBARead {
            get {
                return ResourceManager.GetString("FBARead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read Blue Channel.
        /// </summary>
        public static string FBAReadBlueChannel {
            get {
                return ResourceManager.GetString("FBAReadBlueChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device blue channel.
        /// </summary>
        public static string FBAReadBlueChannelDescription {
            get {
                return ResourceManager.GetString("FBAReadBlueChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device channel.
        /// </summary>
        public static string FBAReadChannelDescription {
            get {
                return ResourceManager.GetString("FBAReadChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device object.
        /// </summary>
        public static string FBAReadDescription {
            get {
                return ResourceManager.GetString("FBAReadDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read Green Channel.
        /// </summary>
        public static string FBAReadGreenChannel {
            get {
                return ResourceManager.GetString("FBAReadGreenChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device green channel.
        /// </summary>
        public static string FBAReadGreenChannelDescription {
            get {
                return ResourceManager.GetString("FBAReadGreenChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read Red Channel.
        /// </summary>
        public static string FBAReadRedChannel {
            get {
                return ResourceManager.GetString("FBAReadRedChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device red channel.
        /// </summary>
        public static string FBAReadRedChannelDescription {
            get {
                return ResourceManager.GetString("FBAReadRedChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Red On/Off.
        /// </summary>
        public static string FBARedOnOff {
            get {
                return ResourceManager.GetString("FBARedOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Switch on/off the red LED.
        /// </summary>
        public static string FBARedOnOffDescription {
            get {
                return ResourceManager.GetString("FBARedOnOffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Red Status Indication.
        /// </summary>
        public static string FBARedStatusIndication {
            get {
                return ResourceManager.GetString("FBARedStatusIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device red LED broken status object number. Send this number to the device of Red LED status indication.
        /// </summary>
        public static string FBARedStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBARedStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Room Temperature.
        /// </summary>
        public static string FBARoomTemperature {
            get {
                return ResourceManager.GetString("FBARoomTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat room temperature.
        /// </summary>
        public static string FBARoomTemperatureDescription {
            get {
                return ResourceManager.GetString("FBARoomTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scene.
        /// </summary>
        public static string FBAScene {
            get {
                return ResourceManager.GetString("FBAScene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use KNX scene (1 - 64).
        /// </summary>
        public static string FBASceneDescription {
            get {
                return ResourceManager.GetString("FBASceneDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scene ID.
        /// </summary>
        public static string FBASceneid {
            get {
                return ResourceManager.GetString("FBASceneid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scene ID to active on device.
        /// </summary>
        public static string FBASceneidDescription {
            get {
                return ResourceManager.GetString("FBASceneidDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Indication.
        /// </summary>
        public static string FBASetpointIndication {
            get {
                return ResourceManager.GetString("FBASetpointIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat current setpoint.
        /// </summary>
        public static string FBASetpointIndicationDescription {
            get {
                return ResourceManager.GetString("FBASetpointIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Shifting.
        /// </summary>
        public static string FBASetPointShifting {
            get {
                return ResourceManager.GetString("FBASetPointShifting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Shifting.
        /// </summary>
        public static string FBASetPointShiftingATC {
            get {
                return ResourceManager.GetString("FBASetPointShiftingATC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using an offset.
        /// </summary>
        public static string FBASetPointShiftingATCDescription {
            get {
                return ResourceManager.GetString("FBASetPointShiftingATCDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Shifting Indication.
        /// </summary>
        public static string FBASetPointShiftingATCIndication {
            get {
                return ResourceManager.GetString("FBASetPointShiftingATCIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat setpoint shifting status.
        /// </summary>
        public static string FBASetPointShiftingATCIndicationDescription {
            get {
                return ResourceManager.GetString("FBASetPointShiftingATCIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit on/off shift/unshift setpoint temperature.
        /// </summary>
        public static string FBASetPointShiftingDescription {
            get {
                return ResourceManager.GetString("FBASetPointShiftingDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setpoint Shifting Indication.
        /// </summary>
        public static string FBASetPointShiftingIndication {
            get {
                return ResourceManager.GetString("FBASetPointShiftingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat setpoint shifting status.
        /// </summary>
        public static string FBASetPointShiftingIndicationDescription {
            get {
                return ResourceManager.GetString("FBASetPointShiftingIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat setpoint temperature.
        /// </summary>
        public static string FBASetpointTemperatureIndication {
            get {
                return ResourceManager.GetString("FBASetpointTemperatureIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat setpoint temperature.
        /// </summary>
        public static string FBASetpointTemperatureIndicationDescription {
            get {
                return ResourceManager.GetString("FBASetpointTemperatureIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source / Target.
        /// </summary>
        public static string FBASourceTarget {
            get {
                return ResourceManager.GetString("FBASourceTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send value 1bit value: inverted, 2bits value: 01 (invert) / 10 (inverted) /2bits mouvement: move down / move up / 4bits AV: Decrease / Increase.
        /// </summary>
        public static string FBASourceTargetDescription {
            get {
                return ResourceManager.GetString("FBASourceTargetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Standby Mode.
        /// </summary>
        public static string FBAStandByMode {
            get {
                return ResourceManager.GetString("FBAStandByMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One bit HVAC standby mode on and off.
        /// </summary>
        public static string FBAStandByModeDescription {
            get {
                return ResourceManager.GetString("FBAStandByModeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stand By Set Point Cool.
        /// </summary>
        public static string FBAStandBySetPointCool {
            get {
                return ResourceManager.GetString("FBAStandBySetPointCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAStandBySetPointCoolDescription {
            get {
                return ResourceManager.GetString("FBAStandBySetPointCoolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stand By Set Point Cool Indication.
        /// </summary>
        public static string FBAStandBySetPointCoolIndication {
            get {
                return ResourceManager.GetString("FBAStandBySetPointCoolIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat standby cool set point status.
        /// </summary>
        public static string FBAStandBySetPointCoolIndicationDescription {
            get {
                return ResourceManager.GetString("FBAStandBySetPointCoolIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stand By Set Point Heat.
        /// </summary>
        public static string FBAStandBySetPointHeat {
            get {
                return ResourceManager.GetString("FBAStandBySetPointHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change the thermostat setpoint using temperatures.
        /// </summary>
        public static string FBAStandBySetPointHeatDescription {
            get {
                return ResourceManager.GetString("FBAStandBySetPointHeatDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stand By Set Point Heat Indication.
        /// </summary>
        public static string FBAStandBySetPointHeatIndication {
            get {
                return ResourceManager.GetString("FBAStandBySetPointHeatIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat standby heat set point status.
        /// </summary>
        public static string FBAStandBySetPointHeatIndicationDescription {
            get {
                return ResourceManager.GetString("FBAStandBySetPointHeatIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status Coolling Setpoint Indication.
        /// </summary>
        public static string FBAStatusCoolingComfortSetpointDescription {
            get {
                return ResourceManager.GetString("FBAStatusCoolingComfortSetpointDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Cooling Status.
        /// </summary>
        public static string FBAStatusCoolingComfortSetpointIndication {
            get {
                return ResourceManager.GetString("FBAStatusCoolingComfortSetpointIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat comfort setpoint cooling.
        /// </summary>
        public static string FBAStatusCoolingComfortSetpointIndicationDescription {
            get {
                return ResourceManager.GetString("FBAStatusCoolingComfortSetpointIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status Heating Setpoint Indication.
        /// </summary>
        public static string FBAStatusHeatingComfortSetpointDescription {
            get {
                return ResourceManager.GetString("FBAStatusHeatingComfortSetpointDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comfort Set Point Heating Status.
        /// </summary>
        public static string FBAStatusHeatingComfortSetpointIndication {
            get {
                return ResourceManager.GetString("FBAStatusHeatingComfortSetpointIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat comfort setpoint heating.
        /// </summary>
        public static string FBAStatusHeatingComfortSetpointIndicationDescription {
            get {
                return ResourceManager.GetString("FBAStatusHeatingComfortSetpointIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status Indication.
        /// </summary>
        public static string FBAStatusIndication {
            get {
                return ResourceManager.GetString("FBAStatusIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device boost mode active status object number.
        /// </summary>
        public static string FBAStatusIndicationDescription {
            get {
                return ResourceManager.GetString("FBAStatusIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop.
        /// </summary>
        public static string FBAStop {
            get {
                return ResourceManager.GetString("FBAStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send the KNX value for stop action.
        /// </summary>
        public static string FBAStopDescription {
            get {
                return ResourceManager.GetString("FBAStopDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Front 1.
        /// </summary>
        public static string FBASunTrackingFront1 {
            get {
                return ResourceManager.GetString("FBASunTrackingFront1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 1 Receive a value from the KNX bus for sun tracking activation.
        /// </summary>
        public static string FBASunTrackingFront1Description {
            get {
                return ResourceManager.GetString("FBASunTrackingFront1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Status Front 1.
        /// </summary>
        public static string FBASunTrackingFront1Indication {
            get {
                return ResourceManager.GetString("FBASunTrackingFront1Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 1 Send the state of sun tracking.
        /// </summary>
        public static string FBASunTrackingFront1IndicationDescription {
            get {
                return ResourceManager.GetString("FBASunTrackingFront1IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Front 2.
        /// </summary>
        public static string FBASunTrackingFront2 {
            get {
                return ResourceManager.GetString("FBASunTrackingFront2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 2 Receive a value from the KNX bus for sun tracking activation.
        /// </summary>
        public static string FBASunTrackingFront2Description {
            get {
                return ResourceManager.GetString("FBASunTrackingFront2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Status Front 2.
        /// </summary>
        public static string FBASunTrackingFront2Indication {
            get {
                return ResourceManager.GetString("FBASunTrackingFront2Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 2 Send the state of sun tracking.
        /// </summary>
        public static string FBASunTrackingFront2IndicationDescription {
            get {
                return ResourceManager.GetString("FBASunTrackingFront2IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Front 3.
        /// </summary>
        public static string FBASunTrackingFront3 {
            get {
                return ResourceManager.GetString("FBASunTrackingFront3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 3 Receive a value from the KNX bus for sun tracking activation.
        /// </summary>
        public static string FBASunTrackingFront3Description {
            get {
                return ResourceManager.GetString("FBASunTrackingFront3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Status Front 3.
        /// </summary>
        public static string FBASunTrackingFront3Indication {
            get {
                return ResourceManager.GetString("FBASunTrackingFront3Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 3 Send the state of sun tracking.
        /// </summary>
        public static string FBASunTrackingFront3IndicationDescription {
            get {
                return ResourceManager.GetString("FBASunTrackingFront3IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Front 4.
        /// </summary>
        public static string FBASunTrackingFront4 {
            get {
                return ResourceManager.GetString("FBASunTrackingFront4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 4 Receive a value from the KNX bus for sun tracking activation.
        /// </summary>
        public static string FBASunTrackingFront4Description {
            get {
                return ResourceManager.GetString("FBASunTrackingFront4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sun Tracking Status Front 4.
        /// </summary>
        public static string FBASunTrackingFront4Indication {
            get {
                return ResourceManager.GetString("FBASunTrackingFront4Indication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Front 4 Send the state of sun tracking.
        /// </summary>
        public static string FBASunTrackingFront4IndicationDescription {
            get {
                return ResourceManager.GetString("FBASunTrackingFront4IndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System State.
        /// </summary>
        public static string FBASystemState {
            get {
                return ResourceManager.GetString("FBASystemState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate if the life safety system has been triggered.
        /// </summary>
        public static string FBASystemStateDescription {
            get {
                return ResourceManager.GetString("FBASystemStateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Target Electrical Tariff.
        /// </summary>
        public static string FBATargetElectricalTariff {
            get {
                return ResourceManager.GetString("FBATargetElectricalTariff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dynamically change electrical tariff.
        /// </summary>
        public static string FBATargetElectricalTariffDescription {
            get {
                return ResourceManager.GetString("FBATargetElectricalTariffDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temperature Indication.
        /// </summary>
        public static string FBATemperatureIndication {
            get {
                return ResourceManager.GetString("FBATemperatureIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the temperature sensor in Â°C (-40 to 80Â°C), the format of the message is float2 (2 bytes, see KNX: DPT9).
        /// </summary>
        public static string FBATemperatureIndicationDescription {
            get {
                return ResourceManager.GetString("FBATemperatureIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Up/Down.
        /// </summary>
        public static string FBAUpDown {
            get {
                return ResourceManager.GetString("FBAUpDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send the KNX value for up/down action.
        /// </summary>
        public static string FBAUpDownDescription {
            get {
                return ResourceManager.GetString("FBAUpDownDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume Status.
        /// </summary>
        public static string FBAVolumeStatus {
            get {
                return ResourceManager.GetString("FBAVolumeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device volume status object number.
        /// </summary>
        public static string FBAVolumeStatusDescription {
            get {
                return ResourceManager.GetString("FBAVolumeStatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume Target.
        /// </summary>
        public static string FBAVolumeTarget {
            get {
                return ResourceManager.GetString("FBAVolumeTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Request to the device volume target object number.
        /// </summary>
        public static string FBAVolumeTargetDescription {
            get {
                return ResourceManager.GetString("FBAVolumeTargetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Protection Activation.
        /// </summary>
        public static string FBAWeatherProtectionActivation {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activate or deactivate weather protection controls.
        /// </summary>
        public static string FBAWeatherProtectionActivationDescription {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionActivationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Activation Indication.
        /// </summary>
        public static string FBAWeatherProtectionActivationIndication {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionActivationIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate weather protection controls active or not.
        /// </summary>
        public static string FBAWeatherProtectionActivationIndicationDescription {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionActivationIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Weather Running Indication.
        /// </summary>
        public static string FBAWeatherProtectionRunningIndication {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionRunningIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indicate if weather protection is  running or not.
        /// </summary>
        public static string FBAWeatherProtectionRunningIndicationDescription {
            get {
                return ResourceManager.GetString("FBAWeatherProtectionRunningIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind Alarm Indication.
        /// </summary>
        public static string FBAWindAlarmIndication {
            get {
                return ResourceManager.GetString("FBAWindAlarmIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the device wind alarm broken status object number. Send this number to the device of  BLUE LED status indication.
        /// </summary>
        public static string FBAWindAlarmIndicationDescription {
            get {
                return ResourceManager.GetString("FBAWindAlarmIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind Speed Indication.
        /// </summary>
        public static string FBAWindSpeedIndication {
            get {
                return ResourceManager.GetString("FBAWindSpeedIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the wind speed sensor in km/h (format of message is DPT2-UF16).
        /// </summary>
        public static string FBAWindSpeedIndicationDescription {
            get {
                return ResourceManager.GetString("FBAWindSpeedIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write.
        /// </summary>
        public static string FBAWrite {
            get {
                return ResourceManager.GetString("FBAWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write Blue Channel.
        /// </summary>
        public static string FBAWriteBlueChannel {
            get {
                return ResourceManager.GetString("FBAWriteBlueChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control value sent to the device blue channel.
        /// </summary>
        public static string FBAWriteBlueChannelDescription {
            get {
                return ResourceManager.GetString("FBAWriteBlueChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control value sent to the device channel.
        /// </summary>
        public static string FBAWriteChannelDescription {
            get {
                return ResourceManager.GetString("FBAWriteChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control value sent to the device.
        /// </summary>
        public static string FBAWriteDescription {
            get {
                return ResourceManager.GetString("FBAWriteDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write Green Channel.
        /// </summary>
        public static string FBAWriteGreenChannel {
            get {
                return ResourceManager.GetString("FBAWriteGreenChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control value sent to the device green channel.
        /// </summary>
        public static string FBAWriteGreenChannelDescription {
            get {
                return ResourceManager.GetString("FBAWriteGreenChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write Red Channel.
        /// </summary>
        public static string FBAWriteRedChannel {
            get {
                return ResourceManager.GetString("FBAWriteRedChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control value sent to the device red channel.
        /// </summary>
        public static string FBAWriteRedChannelDescription {
            get {
                return ResourceManager.GetString("FBAWriteRedChannelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone Mode Indication.
        /// </summary>
        public static string FBAZoneHVACModeIndication {
            get {
                return ResourceManager.GetString("FBAZoneHVACModeIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone HVAC Mode.
        /// </summary>
        public static string FBAZoneHVACModeIndicationDescription {
            get {
                return ResourceManager.GetString("FBAZoneHVACModeIndicationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone Room Temperature.
        /// </summary>
        public static string FBAZoneRoomTemperature {
            get {
                return ResourceManager.GetString("FBAZoneRoomTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Indication to the thermostat zone room temperature.
        /// </summary>
        public static string FBAZoneRoomTemperatureDescription {
            get {
                return ResourceManager.GetString("FBAZoneRoomTemperatureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State.
        /// </summary>
        public static string FBAZoneState {
            get {
                return ResourceManager.GetString("FBAZoneState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specify the value that will be sent to the KNX bus for ON/OFF/TOGGLE action.
        /// </summary>
        public static string FBAZoneStateDescription {
            get {
                return ResourceManager.GetString("FBAZoneStateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tapko: 0:  1 address for both push/short for pulse. 
        ///The ON/ StandBy and OFF status read when pressed when pressed.
        ///1:  2 addresses: one for OFF one for ON.
        ///The ON / OFF / StandBy read when pressed when pressed.
        ///2:  4 addresses: one for ON long, one for ON short, one for OFF long, one for OFF short
        ///The ON/ StandBy and OFF status read from the KNX bus.
        ///3:  Absolute command with error object.
        ///4:  3 addresses: one for ON, one for OFF, one for Priority.
        ///The ON/ StandBy and OFF status read when pressed when pressed.
        ///5:  4 addresses: one for ON, one for OFF, and one for Priority Start and one for Priority End.
        ///The ON/StandBy and OFF status read from the KNX bus.
        ///6:  Dimming with error Object.
        ///7:  Relative Dimming with error Object.
        ///8:  Dimming using one button.
        ///9:  Dual Dimming with 2 buttons.
        ///10: Scene using one or two buttons (forefront only)  with 1 error objec [le texte a √©t√© tronqu√©].
        /// </summary>
        public static string FBKNXTapkoDescription {
            get {
                return ResourceManager.GetString("FBKNXTapkoDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FB_KNX_TAPKO.
        /// </summary>
        public static string FBKNXTapkoName {
            get {
                return ResourceManager.GetString("FBKNXTapkoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Global Alarm Control described.
        /// </summary>
        public static string GlobalAlarmControlDescription {
            get {
                return ResourceManager.GetString("GlobalAlarmControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select threshold leakage (in liter) to alert users.
        /// </summary>
        public static string GuideAlertThresholdLeakage {
            get {
                return ResourceManager.GetString("GuideAlertThresholdLeakage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allow or prevent setpoint and mode learning (depending on  command type).
        /// </summary>
        public static string GuideAllowLearning {
            get {
                return ResourceManager.GetString("GuideAllowLearning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Select according to the command type if this device is for heating only, cooling only, heating only with extra heat stage, cooling only with extra cool stage, or with extra heat stage &amp; cool stage.
        /// </summary>
        public static string GuideATCThermostatType {
            get {
                return ResourceManager.GetString("GuideATCThermostatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set boost speed to a value between [1-100%] to define speed used while boosting.
        /// </summary>
        public static string GuideBoostSpeed {
            get {
                return ResourceManager.GetString("GuideBoostSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set boost timer to transmit the on or off value periodically, unit is in second (0 to 65535 seconds).
        /// </summary>
        public static string GuideBoostTimer {
            get {
                return ResourceManager.GetString("GuideBoostTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set boost timer duration > 0 to transmit the on or off value periodically, unit is in second (0 to 65535 seconds).
        /// </summary>
        public static string GuideBoostTimerDuration {
            get {
                return ResourceManager.GetString("GuideBoostTimerDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when the boost timer starting.
        /// </summary>
        public static string GuideBoostTimerLabelStart {
            get {
                return ResourceManager.GetString("GuideBoostTimerLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enter a coding KNX ( 1 to 63 ) to identify the client using the device .
        /// </summary>
        public static string GuideCode {
            get {
                return ResourceManager.GetString("GuideCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check if the value of this identifier will be configured by BR group software.
        /// </summary>
        public static string GuideCodeClientSource {
            get {
                return ResourceManager.GetString("GuideCodeClientSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Select a command mode that helps to define Command/State object value (only 3 first devices will be loaded).
        /// </summary>
        public static string GuideCommandType {
            get {
                return ResourceManager.GetString("GuideCommandType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Select a communication mode that helps to define the communication H/W (mainly this property describes the comfort/x2 object behavior), please read the device documentation.
        /// </summary>
        public static string GuideCommunicationMode {
            get {
                return ResourceManager.GetString("GuideCommunicationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the counter data format.
        /// </summary>
        public static string GuideCountValue {
            get {
                return ResourceManager.GetString("GuideCountValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the down action.
        /// </summary>
        public static string GuideCustomButtonLabelDOWN {
            get {
                return ResourceManager.GetString("GuideCustomButtonLabelDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the Off action.
        /// </summary>
        public static string GuideCustomButtonLabelOFF {
            get {
                return ResourceManager.GetString("GuideCustomButtonLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the On action.
        /// </summary>
        public static string GuideCustomButtonLabelON {
            get {
                return ResourceManager.GetString("GuideCustomButtonLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the button name for the up action.
        /// </summary>
        public static string GuideCustomButtonLabelUP {
            get {
                return ResourceManager.GetString("GuideCustomButtonLabelUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when priority mode starting.
        /// </summary>
        public static string GuideCustomLabelBeginPriority {
            get {
                return ResourceManager.GetString("GuideCustomLabelBeginPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when priority mode stopping.
        /// </summary>
        public static string GuideCustomLabelEndPriority {
            get {
                return ResourceManager.GetString("GuideCustomLabelEndPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when test mode is off.
        /// </summary>
        public static string GuideCustomLabelOFF {
            get {
                return ResourceManager.GetString("GuideCustomLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when test mode is on.
        /// </summary>
        public static string GuideCustomLabelON {
            get {
                return ResourceManager.GetString("GuideCustomLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the value that will be sent to the KNX bus when test mode is starting.
        /// </summary>
        public static string GuideCustomLabelStart {
            get {
                return ResourceManager.GetString("GuideCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data format define on which format the value of this object is defined (on the KNX bus)
        ///You can read at object with a communication analyzer..
        /// </summary>
        public static string GuideDataFormat {
            get {
                return ResourceManager.GetString("GuideDataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define if the day/night mode ios one bit or one byte.
        /// </summary>
        public static string GuideDayNightMode {
            get {
                return ResourceManager.GetString("GuideDayNightMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Get the delay in millisecond (according to KNX specifications) after each message send to the KNX bus by this device.
        /// </summary>
        public static string GuideDelayAfterSend {
            get {
                return ResourceManager.GetString("GuideDelayAfterSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose what the device reading. 
        ///(check if the sensor available for reading).
        /// </summary>
        public static string GuideDeviceReadingIndication {
            get {
                return ResourceManager.GetString("GuideDeviceReadingIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Choose a step value that will be applied for dimming up and down action.
        /// </summary>
        public static string GuideDimmingStep {
            get {
                return ResourceManager.GetString("GuideDimmingStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Default context, use this context with all products .
        /// </summary>
        public static string GuideEIB {
            get {
                return ResourceManager.GetString("GuideEIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if the electrical meter inform the KNX bus of the local state at regular interval or the main state.
        /// </summary>
        public static string GuideElectricMeterDisplay {
            get {
                return ResourceManager.GetString("GuideElectricMeterDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4 bits HVAC mode does not define 1 bit Economy and Comfort mode.
        /// </summary>
        public static string GuideEncodingHVACMode {
            get {
                return ResourceManager.GetString("GuideEncodingHVACMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set maximum speed for level ventilation.
        /// </summary>
        public static string GuideFanLevel {
            get {
                return ResourceManager.GetString("GuideFanLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the mode of fan speed level selection (ex: 1-6) .
        /// </summary>
        public static string GuideFanLevelIndication {
            get {
                return ResourceManager.GetString("GuideFanLevelIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the fan level speed mode indication.
        /// </summary>
        public static string GuideFanSpeedLevel {
            get {
                return ResourceManager.GetString("GuideFanSpeedLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Mode of fan speed level selection.
        /// </summary>
        public static string GuideFanSpeedLevelIndication {
            get {
                return ResourceManager.GetString("GuideFanSpeedLevelIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the data format of the value.
        /// </summary>
        public static string GuideFlowValue {
            get {
                return ResourceManager.GetString("GuideFlowValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose one label.
        /// </summary>
        public static string GuideFrontName1 {
            get {
                return ResourceManager.GetString("GuideFrontName1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the name you want to assign to the front 1.
        /// </summary>
        public static string GuideFrontName2 {
            get {
                return ResourceManager.GetString("GuideFrontName2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the name you want to assign to the front 2.
        /// </summary>
        public static string GuideFrontName3 {
            get {
                return ResourceManager.GetString("GuideFrontName3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the name you want to assign to the front 3.
        /// </summary>
        public static string GuideFrontName4 {
            get {
                return ResourceManager.GetString("GuideFrontName4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how the device react to Frost Alarm.
        /// </summary>
        public static string GuideFrostAlarmMode {
            get {
                return ResourceManager.GetString("GuideFrostAlarmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the maximum flow allowed for this Gas meter.
        /// </summary>
        public static string GuideGasMaximumFlowValue {
            get {
                return ResourceManager.GetString("GuideGasMaximumFlowValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how others devices that use the same KNX address react to me.
        /// </summary>
        public static string GuideGroupAggregationExclusion {
            get {
                return ResourceManager.GetString("GuideGroupAggregationExclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define how KNX device can switch the thermostat mode between cooling or heating.
        /// </summary>
        public static string GuideHeatingCoolingMode {
            get {
                return ResourceManager.GetString("GuideHeatingCoolingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fill in the object number used to returns its status into the CAP.
        /// </summary>
        public static string GuideIndication {
            get {
                return ResourceManager.GetString("GuideIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how the device behaves when the alarm is activated.
        /// </summary>
        public static string GuideInputBehavior {
            get {
                return ResourceManager.GetString("GuideInputBehavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the maximum rate of volume over 24h.
        /// </summary>
        public static string GuideMaximumDevisePerDayValue {
            get {
                return ResourceManager.GetString("GuideMaximumDevisePerDayValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the Power over which consumption the alarm has to be triggered.
        /// </summary>
        public static string GuideMaximumPowerValue {
            get {
                return ResourceManager.GetString("GuideMaximumPowerValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the maximum speed of the ventilation (from 1 to 1000 meter / second or 1.8 to 3600 km/h).
        /// </summary>
        public static string GuideMaximumSpeed {
            get {
                return ResourceManager.GetString("GuideMaximumSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how others devices that use the same KNX address react to me.
        /// </summary>
        public static string GuideMeasureGroupAggregationExclusion {
            get {
                return ResourceManager.GetString("GuideMeasureGroupAggregationExclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the number of front that supports the FB_KNX_TAPKO_EXCESS_4.
        /// </summary>
        public static string GuideNumberOfFronts {
            get {
                return ResourceManager.GetString("GuideNumberOfFronts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the manner in which the alarm will have to be  acted on over KNX bus.
        /// </summary>
        public static string GuideOnOffMode {
            get {
                return ResourceManager.GetString("GuideOnOffMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define how behaves the device when it receives a priority command (End / Receive).
        /// </summary>
        public static string GuidePriorityMode {
            get {
                return ResourceManager.GetString("GuidePriorityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose unit time multiple of 1.25 ms (100.0 ms to 400.0 ms)  Choose unit time multiple of 10 ms (0.50 s to 2.50 s).
        /// </summary>
        public static string GuidePulseDuration {
            get {
                return ResourceManager.GetString("GuidePulseDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose initial state reading mode of the light.
        /// </summary>
        public static string GuideReadingMode {
            get {
                return ResourceManager.GetString("GuideReadingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if your light can both switched and transmit its state.
        /// </summary>
        public static string GuideReadWriteMode {
            get {
                return ResourceManager.GetString("GuideReadWriteMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose a time in second between 2 refresh of the input when the input is pressed  (refresh start when input i pressed, refresh stop when input is released).
        /// </summary>
        public static string GuideRefreshDelay {
            get {
                return ResourceManager.GetString("GuideRefreshDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how the device round the value it get (ex: 10.2 will sent to KNX as 11.
        ///10.8 sent to the KNX bus as 10.
        /// </summary>
        public static string GuideRoundMode {
            get {
                return ResourceManager.GetString("GuideRoundMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scene ID number.
        /// </summary>
        public static string GuideSceneid {
            get {
                return ResourceManager.GetString("GuideSceneid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set point mode define which setpoint is sent to KNX bus when the thermostat setpoint is changed.
        /// </summary>
        public static string GuideSetPointMode {
            get {
                return ResourceManager.GetString("GuideSetPointMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Define the most replaced consumption level that the thermostat can set up.
        /// </summary>
        public static string GuideSetpointTemperature {
            get {
                return ResourceManager.GetString("GuideSetpointTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose in which unit is exchanged the Setpoint temperature on KNX bus.
        /// </summary>
        public static string GuideSetpointTemperatureType {
            get {
                return ResourceManager.GetString("GuideSetpointTemperatureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the maximum range of setpoint shifting.
        /// </summary>
        public static string GuideShiftingRange {
            get {
                return ResourceManager.GetString("GuideShiftingRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the format used to indicate the shutter or blind stop or move states.
        /// </summary>
        public static string GuideShutterStateMode {
            get {
                return ResourceManager.GetString("GuideShutterStateMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the unit of the data format speed.
        /// </summary>
        public static string GuideSpeedUnit {
            get {
                return ResourceManager.GetString("GuideSpeedUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose how the thermostat status will be sent on the KNX bus.
        /// </summary>
        public static string GuideStateIndication {
            get {
                return ResourceManager.GetString("GuideStateIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Indicate how the thermostat status will be represented.
        /// </summary>
        public static string GuideStateMode {
            get {
                return ResourceManager.GetString("GuideStateMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the maximum temperature of the sensor of temperature.
        /// </summary>
        public static string GuideTemperature {
            get {
                return ResourceManager.GetString("GuideTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the thermostat type.
        /// </summary>
        public static string GuideThermostatFeature {
            get {
                return ResourceManager.GetString("GuideThermostatFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the KNX thermostat type. If using some of the external  control possibility on this device you must choose 2-Stage thermostat. On this act as a 2 stage thermostat the second rank can be actuated thru an external component or by using two operating  modes with a hysteresis between them.
        /// </summary>
        public static string GuideThermostatType {
            get {
                return ResourceManager.GetString("GuideThermostatType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activate the timer to use a duration. If duration is equal to 0 then false.
        /// </summary>
        public static string GuideTimerActivation {
            get {
                return ResourceManager.GetString("GuideTimerActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Set timer to transmit on or off value periodically, unit is in second (0 to 65535 seconds).
        /// </summary>
        public static string GuideTimerDuration {
            get {
                return ResourceManager.GetString("GuideTimerDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Select the unit of the data format speed.
        /// </summary>
        public static string GuideUnit {
            get {
                return ResourceManager.GetString("GuideUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select if the filtering threshold is used.
        /// </summary>
        public static string GuideUseFrostAlarm {
            get {
                return ResourceManager.GetString("GuideUseFrostAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check if the sun tracking value is enabled.
        /// </summary>
        public static string GuideUseSunTracking {
            get {
                return ResourceManager.GetString("GuideUseSunTracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if alarm from weather stations must be used.
        /// </summary>
        public static string GuideUseWeatherComfort {
            get {
                return ResourceManager.GetString("GuideUseWeatherComfort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose if the filtering threshold is used.
        /// </summary>
        public static string GuideUseWindAlarm {
            get {
                return ResourceManager.GetString("GuideUseWindAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose which unit will the device display.
        /// </summary>
        public static string GuideVolumeMeterDisplay {
            get {
                return ResourceManager.GetString("GuideVolumeMeterDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the maximum water flow allowed for this device.
        /// </summary>
        public static string GuideWaterMaximumFlowValue {
            get {
                return ResourceManager.GetString("GuideWaterMaximumFlowValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the step used by the sensor.
        /// </summary>
        public static string GuideWeightStep {
            get {
                return ResourceManager.GetString("GuideWeightStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the summation of all step of the sensor.
        /// </summary>
        public static string GuideWeightStepVolumeMeter {
            get {
                return ResourceManager.GetString("GuideWeightStepVolumeMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select how the device behaves when the alarm is activated.
        /// </summary>
        public static string GuideWindAlarmMode {
            get {
                return ResourceManager.GetString("GuideWindAlarmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XML Provider can be on Embedded or External.
        /// </summary>
        public static string GuideXmlUrl {
            get {
                return ResourceManager.GetString("GuideXmlUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choose the zero to hundred percent value to be send to the KNX bus..
        /// </summary>
        public static string GuideZeroToHundred {
            get {
                return ResourceManager.GetString("GuideZeroToHundred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Help Guide.
        /// </summary>
        public static string HelpGuide {
            get {
                return ResourceManager.GetString("HelpGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The parameter is invalid (the parameter must not be null or be marked as read only for this action).
        /// </summary>
        public static string InvalidParameterException {
            get {
                return ResourceManager.GetString("InvalidParameterException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button Off.
        /// </summary>
        public static string PBCustomButtonLabelOFF {
            get {
                return ResourceManager.GetString("PBCustomButtonLabelOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button On.
        /// </summary>
        public static string PBCustomButtonLabelON {
            get {
                return ResourceManager.GetString("PBCustomButtonLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start Label.
        /// </summary>
        public static string PCustomLabelBeginECS {
            get {
                return ResourceManager.GetString("PCustomLabelBeginECS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start Label.
        /// </summary>
        public static string PCustomLabelBeginGlobal {
            get {
                return ResourceManager.GetString("PCustomLabelBeginGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string PCustomLabelBeginPriority {
            get {
                return ResourceManager.GetString("PCustomLabelBeginPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Stop Label.
        /// </summary>
        public static string PCustomLabelEndECS {
            get {
                return ResourceManager.GetString("PCustomLabelEndECS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Stop Label.
        /// </summary>
        public static string PCustomLabelEndGlobal {
            get {
                return ResourceManager.GetString("PCustomLabelEndGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Stop.
        /// </summary>
        public static string PCustomLabelEndPriority {
            get {
                return ResourceManager.GetString("PCustomLabelEndPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Button On.
        /// </summary>
        public static string PuBCustomButtonLabelON {
            get {
                return ResourceManager.GetString("PuBCustomButtonLabelON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Start.
        /// </summary>
        public static string RDCustomLabelStart {
            get {
                return ResourceManager.GetString("RDCustomLabelStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Special Paste.
        /// </summary>
        public static string SpecialPaste {
            get {
                return ResourceManager.GetString("SpecialPaste", resourceCulture);
            }
        }
    }
}
