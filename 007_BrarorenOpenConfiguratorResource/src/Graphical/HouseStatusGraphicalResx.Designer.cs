namespace Braroren.Open.Configurator.Resources.Graphical {
    /// <summary>
    ///    Classe de ressource fortement typée, pour la localisation etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilderEx
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier de ressources .resx, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class HouseStatusGraphicalResx {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private HouseStatusGraphicalResx() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(HouseStatusGraphicalResx._resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Graphical.HouseStatusGraphicalResx", typeof(HouseStatusGraphicalResx).Assembly);
                    HouseStatusGraphicalResx._resourceManager = temp;
                }
                return HouseStatusGraphicalResx._resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return HouseStatusGraphicalResx._resourceCulture;
            }
            set {
                HouseStatusGraphicalResx._resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap AtHome {
            get {
                object obj = ResourceManager.GetObject("AtHome", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DoNotDisturb {
            get {
                object obj = ResourceManager.GetObject("DoNotDisturb", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Guest {
            get {
                object obj = ResourceManager.GetObject("Guest", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap LongAbsence {
            get {
                object obj = ResourceManager.GetObject("LongAbsence", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Manual {
            get {
                object obj = ResourceManager.GetObject("Manual", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Night {
            get {
                object obj = ResourceManager.GetObject("Night", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ShortAbsence {
            get {
                object obj = ResourceManager.GetObject("ShortAbsence", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Watching {
            get {
                object obj = ResourceManager.GetObject("Watching", HouseStatusGraphicalResx._resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
