namespace Braroren.Open.Configurator.Resources.Graphical {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeviceTypeGraphicalResx {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceTypeGraphicalResx() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Graphical.DeviceTypeGraphicalResx", typeof(DeviceTypeGraphicalResx).Assembly);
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

        public static System.Drawing.Bitmap TypeAlarmControl {
            get {
                object obj = ResourceManager.GetObject("TypeAlarmControl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeAlarmSensor {
            get {
                object obj = ResourceManager.GetObject("TypeAlarmSensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeAlarmZone {
            get {
                object obj = ResourceManager.GetObject("TypeAlarmZone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeAudioZone {
            get {
                object obj = ResourceManager.GetObject("TypeAudioZone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeBinaryInput {
            get {
                object obj = ResourceManager.GetObject("TypeBinaryInput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeBinaryLight {
            get {
                object obj = ResourceManager.GetObject("TypeBinaryLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeBinaryOutput {
            get {
                object obj = ResourceManager.GetObject("TypeBinaryOutput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeCO2Sensor {
            get {
                object obj = ResourceManager.GetObject("TypeCO2Sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeDeadManButton {
            get {
                object obj = ResourceManager.GetObject("TypeDeadManButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeDimmableLight {
            get {
                object obj = ResourceManager.GetObject("TypeDimmableLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeECSModeSelector {
            get {
                object obj = ResourceManager.GetObject("TypeECSModeSelector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeElectricalEnergy {
            get {
                object obj = ResourceManager.GetObject("TypeElectricalEnergy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeElectricalEnergy1 {
            get {
                object obj = ResourceManager.GetObject("TypeElectricalEnergy1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeElectricalPower {
            get {
                object obj = ResourceManager.GetObject("TypeElectricalPower", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeElectricalTariff {
            get {
                object obj = ResourceManager.GetObject("TypeElectricalTariff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeExtendedShutter {
            get {
                object obj = ResourceManager.GetObject("TypeExtendedShutter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeExtendedShutterBlind {
            get {
                object obj = ResourceManager.GetObject("TypeExtendedShutterBlind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeGenericDevice {
            get {
                object obj = ResourceManager.GetObject("TypeGenericDevice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeGlobalAlarmControl {
            get {
                object obj = ResourceManager.GetObject("TypeGlobalAlarmControl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeGlobalModeSelector {
            get {
                object obj = ResourceManager.GetObject("TypeGlobalModeSelector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeHeatingCoolingThermostat {
            get {
                object obj = ResourceManager.GetObject("TypeHeatingCoolingThermostat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeHumiditySensor {
            get {
                object obj = ResourceManager.GetObject("TypeHumiditySensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeLuminositySensor {
            get {
                object obj = ResourceManager.GetObject("TypeLuminositySensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeMixedAtcThermostat {
            get {
                object obj = ResourceManager.GetObject("TypeMixedAtcThermostat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeMixedCommandThermostat {
            get {
                object obj = ResourceManager.GetObject("TypeMixedCommandThermostat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeMixedThermostat {
            get {
                object obj = ResourceManager.GetObject("TypeMixedThermostat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeOtherOutput {
            get {
                object obj = ResourceManager.GetObject("TypeOtherOutput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeOtherShutter {
            get {
                object obj = ResourceManager.GetObject("TypeOtherShutter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypePriority {
            get {
                object obj = ResourceManager.GetObject("TypePriority", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypePulseButton {
            get {
                object obj = ResourceManager.GetObject("TypePulseButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypePulseElectricMeter {
            get {
                object obj = ResourceManager.GetObject("TypePulseElectricMeter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypePushButton {
            get {
                object obj = ResourceManager.GetObject("TypePushButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeRainSensor {
            get {
                object obj = ResourceManager.GetObject("TypeRainSensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeRelativeDimmableLight {
            get {
                object obj = ResourceManager.GetObject("TypeRelativeDimmableLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeRGBLight {
            get {
                object obj = ResourceManager.GetObject("TypeRGBLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeScene {
            get {
                object obj = ResourceManager.GetObject("TypeScene", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeShutter {
            get {
                object obj = ResourceManager.GetObject("TypeShutter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeShutterBlind {
            get {
                object obj = ResourceManager.GetObject("TypeShutterBlind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeTemperatureSensor {
            get {
                object obj = ResourceManager.GetObject("TypeTemperatureSensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeThermostat {
            get {
                object obj = ResourceManager.GetObject("TypeThermostat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeVentilation {
            get {
                object obj = ResourceManager.GetObject("TypeVentilation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeWeatherComfort {
            get {
                object obj = ResourceManager.GetObject("TypeWeatherComfort", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeWeatherStation {
            get {
                object obj = ResourceManager.GetObject("TypeWeatherStation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TypeWindSpeedSensor {
            get {
                object obj = ResourceManager.GetObject("TypeWindSpeedSensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
