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
    public class DataErrorResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataErrorResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.DataErrorResx", typeof(DataErrorResx).Assembly);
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
        
        public static string ErrorCode_ArchiveAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorCode_ArchiveAlreadyExists", resourceCulture);
            }
        }
        
        public static string ErrorCode_ArchiveAlreadyProcessingCode {
            get {
                return ResourceManager.GetString("ErrorCode_ArchiveAlreadyProcessingCode", resourceCulture);
            }
        }
        
        public static string ErrorCode_ArchiveBufferIsFull {
            get {
                return ResourceManager.GetString("ErrorCode_ArchiveBufferIsFull", resourceCulture);
            }
        }
        
        public static string ErrorCode_ArchiveNotFound {
            get {
                return ResourceManager.GetString("ErrorCode_ArchiveNotFound", resourceCulture);
            }
        }
        
        public static string ErrorCode_ArgumentNullError {
            get {
                return ResourceManager.GetString("ErrorCode_ArgumentNullError", resourceCulture);
            }
        }
        
        public static string ErrorCode_ArgumentOutOfRangeError {
            get {
                return ResourceManager.GetString("ErrorCode_ArgumentOutOfRangeError", resourceCulture);
            }
        }
        
        public static string ErrorCode_BadSessionID {
            get {
                return ResourceManager.GetString("ErrorCode_BadSessionID", resourceCulture);
            }
        }
        
        public static string ErrorCode_DALAccessError {
            get {
                return ResourceManager.GetString("ErrorCode_DALAccessError", resourceCulture);
            }
        }
        
        public static string ErrorCode_DALError {
            get {
                return ResourceManager.GetString("ErrorCode_DALError", resourceCulture);
            }
        }
        
        public static string ErrorCode_DALMaxElementReached {
            get {
                return ResourceManager.GetString("ErrorCode_DALMaxElementReached", resourceCulture);
            }
        }
        
        public static string ErrorCode_DeviceTypeError {
            get {
                return ResourceManager.GetString("ErrorCode_DeviceTypeError", resourceCulture);
            }
        }
        
        public static string ErrorCode_DivideByZeroError {
            get {
                return ResourceManager.GetString("ErrorCode_DivideByZeroError", resourceCulture);
            }
        }
        
        public static string ErrorCode_DuplicateValueDALError {
            get {
                return ResourceManager.GetString("ErrorCode_DuplicateValueDALError", resourceCulture);
            }
        }
        
        public static string ErrorCode_FileSystemError {
            get {
                return ResourceManager.GetString("ErrorCode_FileSystemError", resourceCulture);
            }
        }
        
        public static string ErrorCode_InvalidActivationCode {
            get {
                return ResourceManager.GetString("ErrorCode_InvalidActivationCode", resourceCulture);
            }
        }
        
        public static string ErrorCode_InvalidDatabaseFile {
            get {
                return ResourceManager.GetString("ErrorCode_InvalidDatabaseFile", resourceCulture);
            }
        }
        
        public static string ErrorCode_InvalidOperationError {
            get {
                return ResourceManager.GetString("ErrorCode_InvalidOperationError", resourceCulture);
            }
        }
        
        public static string ErrorCode_InvalidParameterDALError {
            get {
                return ResourceManager.GetString("ErrorCode_InvalidParameterDALError", resourceCulture);
            }
        }
        
        public static string ErrorCode_InvalidSerialNumber {
            get {
                return ResourceManager.GetString("ErrorCode_InvalidSerialNumber", resourceCulture);
            }
        }
        
        public static string ErrorCode_NoError {
            get {
                return ResourceManager.GetString("ErrorCode_NoError", resourceCulture);
            }
        }
        
        public static string ErrorCode_NoSession {
            get {
                return ResourceManager.GetString("ErrorCode_NoSession", resourceCulture);
            }
        }
        
        public static string ErrorCode_NullReferenceError {
            get {
                return ResourceManager.GetString("ErrorCode_NullReferenceError", resourceCulture);
            }
        }
        
        public static string ErrorCode_ObjectDisposedError {
            get {
                return ResourceManager.GetString("ErrorCode_ObjectDisposedError", resourceCulture);
            }
        }
        
        public static string ErrorCode_OutOfMemoryCode {
            get {
                return ResourceManager.GetString("ErrorCode_OutOfMemoryCode", resourceCulture);
            }
        }
        
        public static string ErrorCode_PortalNotResponding {
            get {
                return ResourceManager.GetString("ErrorCode_PortalNotResponding", resourceCulture);
            }
        }
        
        public static string ErrorCode_PublicationAlreadyDone {
            get {
                return ResourceManager.GetString("ErrorCode_PublicationAlreadyDone", resourceCulture);
            }
        }
        
        public static string ErrorCode_PublicationFailed {
            get {
                return ResourceManager.GetString("ErrorCode_PublicationFailed", resourceCulture);
            }
        }
        
        public static string ErrorCode_PublicationPending {
            get {
                return ResourceManager.GetString("ErrorCode_PublicationPending", resourceCulture);
            }
        }
        
        public static string ErrorCode_RequestFailedDALError {
            get {
                return ResourceManager.GetString("ErrorCode_RequestFailedDALError", resourceCulture);
            }
        }
        
        public static string ErrorCode_SessionRunning {
            get {
                return ResourceManager.GetString("ErrorCode_SessionRunning", resourceCulture);
            }
        }
        
        public static string ErrorCode_SocketErrorOrTimeout {
            get {
                return ResourceManager.GetString("ErrorCode_SocketErrorOrTimeout", resourceCulture);
            }
        }
        
        public static string ErrorCode_SystemError {
            get {
                return ResourceManager.GetString("ErrorCode_SystemError", resourceCulture);
            }
        }
        
        public static string ErrorCode_TooLongParameterDALError {
            get {
                return ResourceManager.GetString("ErrorCode_TooLongParameterDALError", resourceCulture);
            }
        }
        
        public static string ErrorCode_UnknownError {
            get {
                return ResourceManager.GetString("ErrorCode_UnknownError", resourceCulture);
            }
        }
    }
}
