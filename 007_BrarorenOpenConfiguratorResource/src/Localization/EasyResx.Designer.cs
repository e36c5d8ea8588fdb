namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EasyResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EasyResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.EasyResx", typeof(EasyResx).Assembly);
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
        
        public static string _Value {
            get {
                return ResourceManager.GetString("_Value", resourceCulture);
            }
        }
        
        public static string AmbTemp {
            get {
                return ResourceManager.GetString("AmbTemp", resourceCulture);
            }
        }
        
        public static string BattStat {
            get {
                return ResourceManager.GetString("BattStat", resourceCulture);
            }
        }
        
        public static string ComfSetP {
            get {
                return ResourceManager.GetString("ComfSetP", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DimCtrl {
            get {
                return ResourceManager.GetString("DimCtrl", resourceCulture);
            }
        }
        
        public static string DimVal {
            get {
                return ResourceManager.GetString("DimVal", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string EztFiles {
            get {
                return ResourceManager.GetString("EztFiles", resourceCulture);
            }
        }
        
        public static string Floor_Temp {
            get {
                return ResourceManager.GetString("Floor_Temp", resourceCulture);
            }
        }
        
        public static string Forced {
            get {
                return ResourceManager.GetString("Forced", resourceCulture);
            }
        }
        
        public static string HeatCool_Status {
            get {
                return ResourceManager.GetString("HeatCool_Status", resourceCulture);
            }
        }
        
        public static string HvacMod {
            get {
                return ResourceManager.GetString("HvacMod", resourceCulture);
            }
        }
        
        public static string IDimVal {
            get {
                return ResourceManager.GetString("IDimVal", resourceCulture);
            }
        }
        
        public static string IHvacMod {
            get {
                return ResourceManager.GetString("IHvacMod", resourceCulture);
            }
        }
        
        public static string Info16B {
            get {
                return ResourceManager.GetString("Info16B", resourceCulture);
            }
        }
        
        public static string Info1B {
            get {
                return ResourceManager.GetString("Info1B", resourceCulture);
            }
        }
        
        public static string Info8B {
            get {
                return ResourceManager.GetString("Info8B", resourceCulture);
            }
        }
        
        public static string IOnOff {
            get {
                return ResourceManager.GetString("IOnOff", resourceCulture);
            }
        }
        
        public static string IUpDown {
            get {
                return ResourceManager.GetString("IUpDown", resourceCulture);
            }
        }
        
        public static string LogVal {
            get {
                return ResourceManager.GetString("LogVal", resourceCulture);
            }
        }
        
        public static string OnOff {
            get {
                return ResourceManager.GetString("OnOff", resourceCulture);
            }
        }
        
        public static string OutTemp {
            get {
                return ResourceManager.GetString("OutTemp", resourceCulture);
            }
        }
        
        public static string RainAlm {
            get {
                return ResourceManager.GetString("RainAlm", resourceCulture);
            }
        }
        
        public static string RDetect {
            get {
                return ResourceManager.GetString("RDetect", resourceCulture);
            }
        }
        
        public static string RoomIll {
            get {
                return ResourceManager.GetString("RoomIll", resourceCulture);
            }
        }
        
        public static string RoomTemp {
            get {
                return ResourceManager.GetString("RoomTemp", resourceCulture);
            }
        }
        
        public static string Scene {
            get {
                return ResourceManager.GetString("Scene", resourceCulture);
            }
        }
        
        public static string SmokeAlm {
            get {
                return ResourceManager.GetString("SmokeAlm", resourceCulture);
            }
        }
        
        public static string StepStop {
            get {
                return ResourceManager.GetString("StepStop", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Timer {
            get {
                return ResourceManager.GetString("Timer", resourceCulture);
            }
        }
        
        public static string UpDown {
            get {
                return ResourceManager.GetString("UpDown", resourceCulture);
            }
        }
        
        public static string WindAlm {
            get {
                return ResourceManager.GetString("WindAlm", resourceCulture);
            }
        }
        
        public static string WindwSt {
            get {
                return ResourceManager.GetString("WindwSt", resourceCulture);
            }
        }
    }
}
