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
    public class UCImportResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCImportResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCImportResx", typeof(UCImportResx).Assembly);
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
        
        public static string CameraConverted {
            get {
                return ResourceManager.GetString("CameraConverted", resourceCulture);
            }
        }
        
        public static string CameraDataSend {
            get {
                return ResourceManager.GetString("CameraDataSend", resourceCulture);
            }
        }
        
        public static string CameraDataSendFinished {
            get {
                return ResourceManager.GetString("CameraDataSendFinished", resourceCulture);
            }
        }
        
        public static string CameraFound {
            get {
                return ResourceManager.GetString("CameraFound", resourceCulture);
            }
        }
        
        public static string ContactDataSend {
            get {
                return ResourceManager.GetString("ContactDataSend", resourceCulture);
            }
        }
        
        public static string ContactDataSendFinished {
            get {
                return ResourceManager.GetString("ContactDataSendFinished", resourceCulture);
            }
        }
        
        public static string ContactsConverted {
            get {
                return ResourceManager.GetString("ContactsConverted", resourceCulture);
            }
        }
        
        public static string ContactsFound {
            get {
                return ResourceManager.GetString("ContactsFound", resourceCulture);
            }
        }
        
        public static string ConversionStart {
            get {
                return ResourceManager.GetString("ConversionStart", resourceCulture);
            }
        }
        
        public static string DataReadFinished {
            get {
                return ResourceManager.GetString("DataReadFinished", resourceCulture);
            }
        }
        
        public static string DataReadStart {
            get {
                return ResourceManager.GetString("DataReadStart", resourceCulture);
            }
        }
        
        public static string DataSendStart {
            get {
                return ResourceManager.GetString("DataSendStart", resourceCulture);
            }
        }
        
        public static string DeviceConverted {
            get {
                return ResourceManager.GetString("DeviceConverted", resourceCulture);
            }
        }
        
        public static string DeviceDataSend {
            get {
                return ResourceManager.GetString("DeviceDataSend", resourceCulture);
            }
        }
        
        public static string DeviceDataSendFinished {
            get {
                return ResourceManager.GetString("DeviceDataSendFinished", resourceCulture);
            }
        }
        
        public static string DeviceFound {
            get {
                return ResourceManager.GetString("DeviceFound", resourceCulture);
            }
        }
        
        public static string EphemerideDataSend {
            get {
                return ResourceManager.GetString("EphemerideDataSend", resourceCulture);
            }
        }
        
        public static string EphemerideFound {
            get {
                return ResourceManager.GetString("EphemerideFound", resourceCulture);
            }
        }
        
        public static string EphemerideNotFound {
            get {
                return ResourceManager.GetString("EphemerideNotFound", resourceCulture);
            }
        }
        
        public static string FavoriteDataSend {
            get {
                return ResourceManager.GetString("FavoriteDataSend", resourceCulture);
            }
        }
        
        public static string FavoriteDataSendFinished {
            get {
                return ResourceManager.GetString("FavoriteDataSendFinished", resourceCulture);
            }
        }
        
        public static string FavoritesConverted {
            get {
                return ResourceManager.GetString("FavoritesConverted", resourceCulture);
            }
        }
        
        public static string FavoritesFound {
            get {
                return ResourceManager.GetString("FavoritesFound", resourceCulture);
            }
        }
        
        public static string LocationDataSend {
            get {
                return ResourceManager.GetString("LocationDataSend", resourceCulture);
            }
        }
        
        public static string LocationDataSendFinished {
            get {
                return ResourceManager.GetString("LocationDataSendFinished", resourceCulture);
            }
        }
        
        public static string LocationsConverted {
            get {
                return ResourceManager.GetString("LocationsConverted", resourceCulture);
            }
        }
        
        public static string LocationsFound {
            get {
                return ResourceManager.GetString("LocationsFound", resourceCulture);
            }
        }
        
        public static string MailConverted {
            get {
                return ResourceManager.GetString("MailConverted", resourceCulture);
            }
        }
        
        public static string MailDataSend {
            get {
                return ResourceManager.GetString("MailDataSend", resourceCulture);
            }
        }
        
        public static string MailFound {
            get {
                return ResourceManager.GetString("MailFound", resourceCulture);
            }
        }
        
        public static string MailNotFound {
            get {
                return ResourceManager.GetString("MailNotFound", resourceCulture);
            }
        }
        
        public static string MaxCameraReached {
            get {
                return ResourceManager.GetString("MaxCameraReached", resourceCulture);
            }
        }
        
        public static string MaxContactReached {
            get {
                return ResourceManager.GetString("MaxContactReached", resourceCulture);
            }
        }
        
        public static string MaxDeviceReached {
            get {
                return ResourceManager.GetString("MaxDeviceReached", resourceCulture);
            }
        }
        
        public static string MaxFavoriteReached {
            get {
                return ResourceManager.GetString("MaxFavoriteReached", resourceCulture);
            }
        }
        
        public static string MaxGroupReached {
            get {
                return ResourceManager.GetString("MaxGroupReached", resourceCulture);
            }
        }
        
        public static string MaxSequenceReached {
            get {
                return ResourceManager.GetString("MaxSequenceReached", resourceCulture);
            }
        }
        
        public static string RestartApplication {
            get {
                return ResourceManager.GetString("RestartApplication", resourceCulture);
            }
        }
        
        public static string SequenceDataSend {
            get {
                return ResourceManager.GetString("SequenceDataSend", resourceCulture);
            }
        }
        
        public static string SequenceDataSendFinished {
            get {
                return ResourceManager.GetString("SequenceDataSendFinished", resourceCulture);
            }
        }
        
        public static string SequencesConverted {
            get {
                return ResourceManager.GetString("SequencesConverted", resourceCulture);
            }
        }
        
        public static string SequencesFound {
            get {
                return ResourceManager.GetString("SequencesFound", resourceCulture);
            }
        }
        
        public static string UCImportCameras {
            get {
                return ResourceManager.GetString("UCImportCameras", resourceCulture);
            }
        }
        
        public static string UCImportContacts {
            get {
                return ResourceManager.GetString("UCImportContacts", resourceCulture);
            }
        }
        
        public static string UCImportDataGB {
            get {
                return ResourceManager.GetString("UCImportDataGB", resourceCulture);
            }
        }
        
        public static string UCImportDevices {
            get {
                return ResourceManager.GetString("UCImportDevices", resourceCulture);
            }
        }
        
        public static string UCImportEphemerides {
            get {
                return ResourceManager.GetString("UCImportEphemerides", resourceCulture);
            }
        }
        
        public static string UCImportFavorites {
            get {
                return ResourceManager.GetString("UCImportFavorites", resourceCulture);
            }
        }
        
        public static string UCImportLocations {
            get {
                return ResourceManager.GetString("UCImportLocations", resourceCulture);
            }
        }
        
        public static string UCImportMail {
            get {
                return ResourceManager.GetString("UCImportMail", resourceCulture);
            }
        }
        
        public static string UCImportSelectDataTitle {
            get {
                return ResourceManager.GetString("UCImportSelectDataTitle", resourceCulture);
            }
        }
        
        public static string UCImportSequences {
            get {
                return ResourceManager.GetString("UCImportSequences", resourceCulture);
            }
        }
        
        public static string UCImportTitle {
            get {
                return ResourceManager.GetString("UCImportTitle", resourceCulture);
            }
        }
        
        public static string UCImportZones {
            get {
                return ResourceManager.GetString("UCImportZones", resourceCulture);
            }
        }
        
        public static string ZoneDataSend {
            get {
                return ResourceManager.GetString("ZoneDataSend", resourceCulture);
            }
        }
        
        public static string ZoneDataSendFinished {
            get {
                return ResourceManager.GetString("ZoneDataSendFinished", resourceCulture);
            }
        }
        
        public static string ZonesConverted {
            get {
                return ResourceManager.GetString("ZonesConverted", resourceCulture);
            }
        }
        
        public static string ZonesFound {
            get {
                return ResourceManager.GetString("ZonesFound", resourceCulture);
            }
        }
    }
}
