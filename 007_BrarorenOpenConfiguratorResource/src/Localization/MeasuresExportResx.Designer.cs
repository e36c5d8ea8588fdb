namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MeasuresExportResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MeasuresExportResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.MeasuresExportResx", typeof(MeasuresExportResx).Assembly);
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
        
        public static string AppVersion {
            get {
                return ResourceManager.GetString("AppVersion", resourceCulture);
            }
        }
        
        public static string BeginPeriod {
            get {
                return ResourceManager.GetString("BeginPeriod", resourceCulture);
            }
        }
        
        public static string ClientVersion {
            get {
                return ResourceManager.GetString("ClientVersion", resourceCulture);
            }
        }
        
        public static string ConfiguratorVersion {
            get {
                return ResourceManager.GetString("ConfiguratorVersion", resourceCulture);
            }
        }
        
        public static string CONSO {
            get {
                return ResourceManager.GetString("CONSO", resourceCulture);
            }
        }
        
        public static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        public static string Cumul {
            get {
                return ResourceManager.GetString("Cumul", resourceCulture);
            }
        }
        
        public static string CurrencySymbol {
            get {
                return ResourceManager.GetString("CurrencySymbol", resourceCulture);
            }
        }
        
        public static string DatasCulture {
            get {
                return ResourceManager.GetString("DatasCulture", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DeviceDescription {
            get {
                return ResourceManager.GetString("DeviceDescription", resourceCulture);
            }
        }
        
        public static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }
        
        public static string DeviceProperty {
            get {
                return ResourceManager.GetString("DeviceProperty", resourceCulture);
            }
        }
        
        public static string DeviceType {
            get {
                return ResourceManager.GetString("DeviceType", resourceCulture);
            }
        }
        
        public static string DeviceUrn {
            get {
                return ResourceManager.GetString("DeviceUrn", resourceCulture);
            }
        }
        
        public static string EndPeriod {
            get {
                return ResourceManager.GetString("EndPeriod", resourceCulture);
            }
        }
        
        public static string Energy {
            get {
                return ResourceManager.GetString("Energy", resourceCulture);
            }
        }
        
        public static string GASCONSO {
            get {
                return ResourceManager.GetString("GASCONSO", resourceCulture);
            }
        }
        
        public static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }
        
        public static string Measure {
            get {
                return ResourceManager.GetString("Measure", resourceCulture);
            }
        }
        
        public static string Metadatas {
            get {
                return ResourceManager.GetString("Metadatas", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string PROD {
            get {
                return ResourceManager.GetString("PROD", resourceCulture);
            }
        }
        
        public static string ServerVersion {
            get {
                return ResourceManager.GetString("ServerVersion", resourceCulture);
            }
        }
        
        public static string Subscription {
            get {
                return ResourceManager.GetString("Subscription", resourceCulture);
            }
        }
        
        public static string SubscriptionId {
            get {
                return ResourceManager.GetString("SubscriptionId", resourceCulture);
            }
        }
        
        public static string SubscriptionName {
            get {
                return ResourceManager.GetString("SubscriptionName", resourceCulture);
            }
        }
        
        public static string SubscriptionType {
            get {
                return ResourceManager.GetString("SubscriptionType", resourceCulture);
            }
        }
        
        public static string Tariff {
            get {
                return ResourceManager.GetString("Tariff", resourceCulture);
            }
        }
        
        public static string TARIFFCONSO {
            get {
                return ResourceManager.GetString("TARIFFCONSO", resourceCulture);
            }
        }
        
        public static string TARIFFGAS {
            get {
                return ResourceManager.GetString("TARIFFGAS", resourceCulture);
            }
        }
        
        public static string TariffId {
            get {
                return ResourceManager.GetString("TariffId", resourceCulture);
            }
        }
        
        public static string TariffName {
            get {
                return ResourceManager.GetString("TariffName", resourceCulture);
            }
        }
        
        public static string TARIFFPROD {
            get {
                return ResourceManager.GetString("TARIFFPROD", resourceCulture);
            }
        }
        
        public static string TARIFFWATER {
            get {
                return ResourceManager.GetString("TARIFFWATER", resourceCulture);
            }
        }
        
        public static string TARIFFWATERPROD {
            get {
                return ResourceManager.GetString("TARIFFWATERPROD", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Unity {
            get {
                return ResourceManager.GetString("Unity", resourceCulture);
            }
        }
        
        public static string UnknownTariff {
            get {
                return ResourceManager.GetString("UnknownTariff", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string WATERCONSO {
            get {
                return ResourceManager.GetString("WATERCONSO", resourceCulture);
            }
        }
    }
}
