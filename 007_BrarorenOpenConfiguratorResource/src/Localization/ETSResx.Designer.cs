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
    public class ETSResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ETSResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.ETSResx", typeof(ETSResx).Assembly);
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
        
        public static string AddressesMode {
            get {
                return ResourceManager.GetString("AddressesMode", resourceCulture);
            }
        }
        
        public static string AllEtsFiles {
            get {
                return ResourceManager.GetString("AllEtsFiles", resourceCulture);
            }
        }
        
        public static string DisplayMenu {
            get {
                return ResourceManager.GetString("DisplayMenu", resourceCulture);
            }
        }
        
        public static string ElevenByte {
            get {
                return ResourceManager.GetString("ElevenByte", resourceCulture);
            }
        }
        
        public static string EmptyETSFile {
            get {
                return ResourceManager.GetString("EmptyETSFile", resourceCulture);
            }
        }
        
        public static string EnableETSMode {
            get {
                return ResourceManager.GetString("EnableETSMode", resourceCulture);
            }
        }
        
        public static string FilterCurrentSize {
            get {
                return ResourceManager.GetString("FilterCurrentSize", resourceCulture);
            }
        }
        
        public static string FilterNone {
            get {
                return ResourceManager.GetString("FilterNone", resourceCulture);
            }
        }
        
        public static string FiveBit {
            get {
                return ResourceManager.GetString("FiveBit", resourceCulture);
            }
        }
        
        public static string FiveByte {
            get {
                return ResourceManager.GetString("FiveByte", resourceCulture);
            }
        }
        
        public static string FourBit {
            get {
                return ResourceManager.GetString("FourBit", resourceCulture);
            }
        }
        
        public static string FourByte {
            get {
                return ResourceManager.GetString("FourByte", resourceCulture);
            }
        }
        
        public static string FourOrSixByte {
            get {
                return ResourceManager.GetString("FourOrSixByte", resourceCulture);
            }
        }
        
        public static string FourteenByte {
            get {
                return ResourceManager.GetString("FourteenByte", resourceCulture);
            }
        }
        
        public static string HeightByte {
            get {
                return ResourceManager.GetString("HeightByte", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string KnxFormatExceptionMessage {
            get {
                return ResourceManager.GetString("KnxFormatExceptionMessage", resourceCulture);
            }
        }
        
        public static string NewInstallationLoad {
            get {
                return ResourceManager.GetString("NewInstallationLoad", resourceCulture);
            }
        }
        
        public static string NineByte {
            get {
                return ResourceManager.GetString("NineByte", resourceCulture);
            }
        }
        
        public static string OneBit {
            get {
                return ResourceManager.GetString("OneBit", resourceCulture);
            }
        }
        
        public static string OneByte {
            get {
                return ResourceManager.GetString("OneByte", resourceCulture);
            }
        }
        
        public static string OneTwoFourByte {
            get {
                return ResourceManager.GetString("OneTwoFourByte", resourceCulture);
            }
        }
        
        public static string OpcFiles {
            get {
                return ResourceManager.GetString("OpcFiles", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string SevenBit {
            get {
                return ResourceManager.GetString("SevenBit", resourceCulture);
            }
        }
        
        public static string SevenByte {
            get {
                return ResourceManager.GetString("SevenByte", resourceCulture);
            }
        }
        
        public static string ShowOnlyWithAddresses {
            get {
                return ResourceManager.GetString("ShowOnlyWithAddresses", resourceCulture);
            }
        }
        
        public static string SixBit {
            get {
                return ResourceManager.GetString("SixBit", resourceCulture);
            }
        }
        
        public static string SixByte {
            get {
                return ResourceManager.GetString("SixByte", resourceCulture);
            }
        }
        
        public static string SixBytes {
            get {
                return ResourceManager.GetString("SixBytes", resourceCulture);
            }
        }
        
        public static string SortByFunction {
            get {
                return ResourceManager.GetString("SortByFunction", resourceCulture);
            }
        }
        
        public static string SortByIndex {
            get {
                return ResourceManager.GetString("SortByIndex", resourceCulture);
            }
        }
        
        public static string SortByName {
            get {
                return ResourceManager.GetString("SortByName", resourceCulture);
            }
        }
        
        public static string SortItem {
            get {
                return ResourceManager.GetString("SortItem", resourceCulture);
            }
        }
        
        public static string TenByte {
            get {
                return ResourceManager.GetString("TenByte", resourceCulture);
            }
        }
        
        public static string ThirteenByte {
            get {
                return ResourceManager.GetString("ThirteenByte", resourceCulture);
            }
        }
        
        public static string ThreeBit {
            get {
                return ResourceManager.GetString("ThreeBit", resourceCulture);
            }
        }
        
        public static string ThreeByte {
            get {
                return ResourceManager.GetString("ThreeByte", resourceCulture);
            }
        }
        
        public static string TopologyMode {
            get {
                return ResourceManager.GetString("TopologyMode", resourceCulture);
            }
        }
        
        public static string TwelveByte {
            get {
                return ResourceManager.GetString("TwelveByte", resourceCulture);
            }
        }
        
        public static string TwoBit {
            get {
                return ResourceManager.GetString("TwoBit", resourceCulture);
            }
        }
        
        public static string TwoByte {
            get {
                return ResourceManager.GetString("TwoByte", resourceCulture);
            }
        }
        
        public static string WaitDuringImportProcessing {
            get {
                return ResourceManager.GetString("WaitDuringImportProcessing", resourceCulture);
            }
        }
        
        public static string WrongDatapointSize {
            get {
                return ResourceManager.GetString("WrongDatapointSize", resourceCulture);
            }
        }
        
        public static string XmlFiles {
            get {
                return ResourceManager.GetString("XmlFiles", resourceCulture);
            }
        }
    }
}
