namespace Braroren.Open.Configurator.Resources.Graphical {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeviceCategoryGraphicalResx {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceCategoryGraphicalResx() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Graphical.DeviceCategoryGraphicalResx", typeof(DeviceCategoryGraphicalResx).Assembly);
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

        public static System.Drawing.Bitmap CatAppliance {
            get {
                object obj = ResourceManager.GetObject("CatAppliance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatAppliance32 {
            get {
                object obj = ResourceManager.GetObject("CatAppliance32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatCommand {
            get {
                object obj = ResourceManager.GetObject("CatCommand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatCommand32 {
            get {
                object obj = ResourceManager.GetObject("CatCommand32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatEnergyManagement {
            get {
                object obj = ResourceManager.GetObject("CatEnergyManagement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatEnergyManagement32 {
            get {
                object obj = ResourceManager.GetObject("CatEnergyManagement32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatHVAC {
            get {
                object obj = ResourceManager.GetObject("CatHVAC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatHVAC32 {
            get {
                object obj = ResourceManager.GetObject("CatHVAC32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatKNXScene {
            get {
                object obj = ResourceManager.GetObject("CatKNXScene", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatKNXScene32 {
            get {
                object obj = ResourceManager.GetObject("CatKNXScene32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatLighting {
            get {
                object obj = ResourceManager.GetObject("CatLighting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatLighting32 {
            get {
                object obj = ResourceManager.GetObject("CatLighting32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatOthers {
            get {
                object obj = ResourceManager.GetObject("CatOthers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatOthers32 {
            get {
                object obj = ResourceManager.GetObject("CatOthers32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatSecurity {
            get {
                object obj = ResourceManager.GetObject("CatSecurity", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatSecurity32 {
            get {
                object obj = ResourceManager.GetObject("CatSecurity32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatSensor {
            get {
                object obj = ResourceManager.GetObject("CatSensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatSensor32 {
            get {
                object obj = ResourceManager.GetObject("CatSensor32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatShutter {
            get {
                object obj = ResourceManager.GetObject("CatShutter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CatShutter32 {
            get {
                object obj = ResourceManager.GetObject("CatShutter32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
