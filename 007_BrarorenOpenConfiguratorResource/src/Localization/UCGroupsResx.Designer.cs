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
    public class UCGroupsResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCGroupsResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCGroupsResx", typeof(UCGroupsResx).Assembly);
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
        
        public static string ItemsCantBeAdd {
            get {
                return ResourceManager.GetString("ItemsCantBeAdd", resourceCulture);
            }
        }
        
        public static string MaxGroupsNumber {
            get {
                return ResourceManager.GetString("MaxGroupsNumber", resourceCulture);
            }
        }
        
        public static string MyHome {
            get {
                return ResourceManager.GetString("MyHome", resourceCulture);
            }
        }
        
        public static string UCGroupAddImpossible {
            get {
                return ResourceManager.GetString("UCGroupAddImpossible", resourceCulture);
            }
        }
        
        public static string UCGroupCreateGroupMenu {
            get {
                return ResourceManager.GetString("UCGroupCreateGroupMenu", resourceCulture);
            }
        }
        
        public static string UCGroupCreateShortcutMenu {
            get {
                return ResourceManager.GetString("UCGroupCreateShortcutMenu", resourceCulture);
            }
        }
        
        public static string UCGroupCurrentItemsGB {
            get {
                return ResourceManager.GetString("UCGroupCurrentItemsGB", resourceCulture);
            }
        }
        
        public static string UCGroupFatherInSon {
            get {
                return ResourceManager.GetString("UCGroupFatherInSon", resourceCulture);
            }
        }
        
        public static string UCGroupItemAlreadyPresent {
            get {
                return ResourceManager.GetString("UCGroupItemAlreadyPresent", resourceCulture);
            }
        }
        
        public static string UCGroupMoveImpossible {
            get {
                return ResourceManager.GetString("UCGroupMoveImpossible", resourceCulture);
            }
        }
        
        public static string UCGroupMoveInItself {
            get {
                return ResourceManager.GetString("UCGroupMoveInItself", resourceCulture);
            }
        }
        
        public static string UCGroupMoveInParent {
            get {
                return ResourceManager.GetString("UCGroupMoveInParent", resourceCulture);
            }
        }
        
        public static string UCGroupNotEnoughDeep {
            get {
                return ResourceManager.GetString("UCGroupNotEnoughDeep", resourceCulture);
            }
        }
        
        public static string UCGroupShortcutCreateInItself {
            get {
                return ResourceManager.GetString("UCGroupShortcutCreateInItself", resourceCulture);
            }
        }
        
        public static string UCGroupShortcutMoveInItself {
            get {
                return ResourceManager.GetString("UCGroupShortcutMoveInItself", resourceCulture);
            }
        }
        
        public static string UCGroupShortcutMoveInParent {
            get {
                return ResourceManager.GetString("UCGroupShortcutMoveInParent", resourceCulture);
            }
        }
    }
}
