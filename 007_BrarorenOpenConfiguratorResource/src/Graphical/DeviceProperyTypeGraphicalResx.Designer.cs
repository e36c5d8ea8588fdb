namespace Braroren.Open.Configurator.Resources.Graphical {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeviceProperyTypeGraphicalResx {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceProperyTypeGraphicalResx() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Graphical.DeviceProperyTypeGraphicalResx", typeof(DeviceProperyTypeGraphicalResx).Assembly);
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

        public static System.Drawing.Bitmap DevicePropertyEnergyIcon {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyEnergyIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DevicePropertyEnergyIconBig {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyEnergyIconBig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DevicePropertyPowerIcon {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyPowerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DevicePropertyPowerIconBig {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyPowerIconBig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DevicePropertyTemperatureIcon {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyTemperatureIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DevicePropertyTemperatureIconBig {
            get {
                object obj = ResourceManager.GetObject("DevicePropertyTemperatureIconBig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
