namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes traduites.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCDeviceResx {
        
        /// <summary>
        /// This cache is separate from the one in OthersResx. Each class loads its own resource
        /// set, chosen by its own base name.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. Null lookups follow the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only the generator calls this constructor. Every member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCDeviceResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // The manager is built on first use and reused after that.
            get {
                // A reference check, not ==, so operator overloads can never change the test.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded UCDeviceResx resources exactly. A
                    // mismatch only shows up when a getter runs.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCDeviceResx", typeof(UCDeviceResx).Assembly);
                    // The finished manager is stored only after it is fully built.
                    resourceMan = temp;
                }
                // From here on, every getter in this class shares this one instance.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns null unless a culture was set. Null means lookups follow the thread's UI
            // culture.
            get {
                return resourceCulture;
            }
            // This setting is static and shared process-wide. It affects this class only, so
            // OthersResx.Culture must be set on its own to keep both in the same language.
            set {
                // Assigning null goes back to following the thread's UI culture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What happens when device states are sent to the group:.
        /// </summary>
        public static string ActivateGroup {
            get {
                // The text ends with a colon, so a list of options follows it.
                return ResourceManager.GetString("ActivateGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à What happens when device states are sent to the zone:.
        /// </summary>
        public static string ActivateZone {
            get {
                // The text ends with a colon, like ActivateGroup.
                return ResourceManager.GetString("ActivateZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code.
        /// </summary>
        public static string CodeTabTitle {
            get {
                // Tab title. It has no placeholders.
                return ResourceManager.GetString("CodeTabTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No device selected to be created. Item ‘notactive.png’ will be created.
        /// </summary>
        public static string DeviceNoItemSelected {
            get {
                // It names a file inside the text. Keep the name unchanged when translating.
                return ResourceManager.GetString("DeviceNoItemSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For the &apos;{0}&apos; family, the hexadecimal address &apos;{1}&apos; must be from &apos;{2}&apos; to &apos;{3}&apos;.
        /// </summary>
        public static string DevicesHexaAddressesError {
            get {
                // A composite format with four placeholders: {0} the family, {1} the address, and
                // {2} and {3} the range. It needs at least four arguments in string.Format.
                return ResourceManager.GetString("DevicesHexaAddressesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à These devices could not be deleted as they are in use:.
        /// </summary>
        public static string DevicesNotDeleted {
            get {
                // The text ends with a colon, so a list of devices follows it.
                return ResourceManager.GetString("DevicesNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For the &apos;{0}&apos; family, the {1}-levels address &apos;{2}&apos; must be from &apos;{3}&apos; to &apos;{4}&apos;.
        /// </summary>
        public static string DevicesTwoThreeAddressesError {
            get {
                // A composite format with five placeholders: {0} the family, {1} the level count,
                // such as 2 or 3, {2} the address, and {3} and {4} the range. Four arguments throw
                // FormatException.
                return ResourceManager.GetString("DevicesTwoThreeAddressesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disable ETS Mode.
        /// </summary>
        public static string DisableETSMode {
            get {
                // Menu or option text. It has no placeholders.
                return ResourceManager.GetString("DisableETSMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disable TX100 Mode.
        /// </summary>
        public static string DisableTX100Mode {
            get {
                // Menu or option text. It has no placeholders.
                return ResourceManager.GetString("DisableTX100Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enable Modes.
        /// </summary>
        public static string EnableModes {
            get {
                // Menu or option text. It has no placeholders.
                return ResourceManager.GetString("EnableModes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group Name.
        /// </summary>
        public static string GroupName {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Help Guide.
        /// </summary>
        public static string HelpGuide {
            get {
                // Menu text. It has no placeholders.
                return ResourceManager.GetString("HelpGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid family parameter.
        /// </summary>
        public static string InvalidParameter {
            get {
                // The three InvalidParameter* keys differ only by their suffix and hold different
                // text.
                return ResourceManager.GetString("InvalidParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid family parameter: If you are a Domovea user, update your P.A.R.L.E. version..
        /// </summary>
        public static string InvalidParameterException {
            get {
                // A longer variant of InvalidParameter. It has no placeholders.
                return ResourceManager.GetString("InvalidParameterException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid parameter.
        /// </summary>
        public static string InvalidParameterIsNot {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("InvalidParameterIsNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum number of elements reached, keep in mind that professional version offers unlimited elements.
        /// </summary>
        public static string MaxDeviceNumber {
            get {
                // It has the same text as OthersResx.MaxElementReached but is stored in a separate
                // resource set.
                return ResourceManager.GetString("MaxDeviceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum devices with same family reached, keep in mind that professional version offers unlimited elements.
        /// </summary>
        public static string MaxDeviceNumberPerType {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("MaxDeviceNumberPerType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à I/0.
        /// </summary>
        public static string NAMEG1 {
            get {
                // The NAMEG1 to NAMEG4 keys are numbered defaults. Code that builds the key from a
                // number can only find numbers 1 to 4 here; any other number comes back null.
                return ResourceManager.GetString("NAMEG1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Energy.
        /// </summary>
        public static string NAMEG2 {
            get {
                // A numbered group name. See NAMEG1.
                return ResourceManager.GetString("NAMEG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actions triggered by variables.
        /// </summary>
        public static string NAMEG3 {
            get {
                // A numbered group name. See NAMEG1.
                return ResourceManager.GetString("NAMEG3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Miscellaneous.
        /// </summary>
        public static string NAMEG4 {
            get {
                // A numbered group name. See NAMEG1.
                return ResourceManager.GetString("NAMEG4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Living and outdoor.
        /// </summary>
        public static string NAMEZ1 {
            get {
                // The NAMEZ1 to NAMEZ9 keys are numbered defaults. A key built from a number
                // outside 1 to 9 comes back null.
                return ResourceManager.GetString("NAMEZ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Kitchen.
        /// </summary>
        public static string NAMEZ2 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bedrooms.
        /// </summary>
        public static string NAMEZ3 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bathrooms.
        /// </summary>
        public static string NAMEZ4 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Other rooms.
        /// </summary>
        public static string NAMEZ5 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Turn off.
        /// </summary>
        public static string NAMEZ6 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Safety.
        /// </summary>
        public static string NAMEZ7 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scenarios.
        /// </summary>
        public static string NAMEZ8 {
            get {
                // A numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Geolocation.
        /// </summary>
        public static string NAMEZ9 {
            get {
                // The last numbered zone name. See NAMEZ1.
                return ResourceManager.GetString("NAMEZ9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Special Paste.
        /// </summary>
        public static string SpecialPaste {
            get {
                // Menu text. It has no placeholders.
                return ResourceManager.GetString("SpecialPaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test bench.
        /// </summary>
        public static string UseDeviceCodeLabel {
            get {
                // It has the same text as OthersResx.TapkoConfigDiagnose. The two are separate
                // keys.
                return ResourceManager.GetString("UseDeviceCodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Only 8 control points authorized in usage mode: Buying a license cancels this restriction..
        /// </summary>
        public static string UseGlobalCodeLabel {
            get {
                // The count of 8 is written inside the text. If the limit changes, this text does
                // not follow it.
                return ResourceManager.GetString("UseGlobalCodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This limitation will be fully removed in a future version of the P.A.R.L.E. software..
        /// </summary>
        public static string UseGlobalCodeLabelBis {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("UseGlobalCodeLabelBis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone Name.
        /// </summary>
        public static string ZoneName {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("ZoneName", resourceCulture);
            }
        }
    }
}
