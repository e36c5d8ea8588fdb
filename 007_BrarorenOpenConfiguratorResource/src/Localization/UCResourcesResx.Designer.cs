namespace Braroren.Open.Configurator.Resources.Localization {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UCResourcesResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCResourcesResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCResourcesResx", typeof(UCResourcesResx).Assembly);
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please use another image as animated gif are not supported..
        /// </summary>
        public static string AnimatedGifNotSupport {
            get {
                return ResourceManager.GetString("AnimatedGifNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The icon is not 128px 128px or is not square.\nDo you want to replace the Icon by a 128px*128px version?.
        /// </summary>
        public static string AskForIconGeneration {
            get {
                return ResourceManager.GetString("AskForIconGeneration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The size is below the size recommended for Icons.\n Do you still want to use this image as Icon ?.
        /// </summary>
        public static string AskForIconResizing {
            get {
                return ResourceManager.GetString("AskForIconResizing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WARNING: All custom resources will be delete from your project.
        ///Do you want to continue ?.
        /// </summary>
        public static string DeleteAllResourcesValidation {
            get {
                return ResourceManager.GetString("DeleteAllResourcesValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Don&apos;t ask until next launch..
        /// </summary>
        public static string DontAskUntilNextLaunch {
            get {
                return ResourceManager.GetString("DontAskUntilNextLaunch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FileSize.
        /// </summary>
        public static string FileSize {
            get {
                return ResourceManager.GetString("FileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à for.
        /// </summary>
        public static string For {
            get {
                return ResourceManager.GetString("For", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image file is too large.
        ///Please use another smaller image..
        /// </summary>
        public static string ImageFileOverSized {
            get {
                return ResourceManager.GetString("ImageFileOverSized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import.
        /// </summary>
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid file.
        /// </summary>
        public static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum size reached..
        /// </summary>
        public static string MaximumSizeReached {
            get {
                return ResourceManager.GetString("MaximumSizeReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Max size:.
        /// </summary>
        public static string MaxSize {
            get {
                return ResourceManager.GetString("MaxSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        public static string NameWithSpaceInFrench {
            get {
                return ResourceManager.GetString("NameWithSpaceInFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No space available. Please delete existing resource.
        /// </summary>
        public static string NoSpaceAvailable {
            get {
                return ResourceManager.GetString("NoSpaceAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NB of files to upload:.
        /// </summary>
        public static string NumberOfFilesToUpload {
            get {
                return ResourceManager.GetString("NumberOfFilesToUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à pixels.
        /// </summary>
        public static string PixelsWithSpaceInFrench {
            get {
                return ResourceManager.GetString("PixelsWithSpaceInFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Resolution.
        /// </summary>
        public static string ResolutionWithSpaceInFrench {
            get {
                return ResourceManager.GetString("ResolutionWithSpaceInFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Space used:.
        /// </summary>
        public static string SpaceUsed {
            get {
                return ResourceManager.GetString("SpaceUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string TypeWithSpaceInFrench {
            get {
                return ResourceManager.GetString("TypeWithSpaceInFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update resources.
        /// </summary>
        public static string UpdateResx {
            get {
                return ResourceManager.GetString("UpdateResx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Upload...done.
        /// </summary>
        public static string UploadEnd {
            get {
                return ResourceManager.GetString("UploadEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uploading:.
        /// </summary>
        public static string UploadProgression {
            get {
                return ResourceManager.GetString("UploadProgression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Before to validate please be sure that:.
        ///\n You have configure your server IP.
        ///\n However do not test with uNetConfig.
        ///.
        /// </summary>
        public static string ValidateAll {
            get {
                return ResourceManager.GetString("ValidateAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please wait until finish to validate..
        /// </summary>
        public static string ValidateImage {
            get {
                return ResourceManager.GetString("ValidateImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wrong file format.
        /// </summary>
        public static string WrongImageFormat {
            get {
                return ResourceManager.GetString("WrongImageFormat", resourceCulture);
            }
        }
    }
}
