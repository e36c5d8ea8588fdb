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
    public class UCHouseStatusResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCHouseStatusResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCHouseStatusResx", typeof(UCHouseStatusResx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Add action.
        /// </summary>
        public static string AddAction {
            get {
                return ResourceManager.GetString("AddAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add a trigger.
        /// </summary>
        public static string AddTrigger {
            get {
                return ResourceManager.GetString("AddTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allowed.
        /// </summary>
        public static string Allowed {
            get {
                return ResourceManager.GetString("Allowed", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autorize...
        /// </summary>
        public static string AllowsSequenceLabel {
            get {
                return ResourceManager.GetString("AllowsSequenceLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à At home.
        /// </summary>
        public static string AtHome {
            get {
                return ResourceManager.GetString("AtHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Do not disturb while logging off.
        /// </summary>
        public static string DoNotDisturb {
            get {
                return ResourceManager.GetString("DoNotDisturb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Click on Add a trigger button to create... .
        /// </summary>
        public static string EmptyTriggerListView {
            get {
                return ResourceManager.GetString("EmptyTriggerListView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à "Forbidden.
        /// </summary>
        public static string Forbidden {
            get {
                return ResourceManager.GetString("Forbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Guest.
        /// </summary>
        public static string Guest {
            get {
                return ResourceManager.GetString("Guest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à House status.
        /// </summary>
        public static string HouseStatusGB {
            get {
                return ResourceManager.GetString("HouseStatusGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Launch a sequence.
        /// </summary>
        public static string LaunchSequence {
            get {
                return ResourceManager.GetString("LaunchSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Long absence.
        /// </summary>
        public static string LongAbsence {
            get {
                return ResourceManager.GetString("LongAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manual.
        /// </summary>
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The maximum number of triggers is full. It is probably due to a scheduled control, which uses a lot of triggers..
        /// </summary>
        public static string MaxHouseStatusTriggers {
            get {
                return ResourceManager.GetString("MaxHouseStatusTriggers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Launch a night sequence.
        /// </summary>
        public static string Night {
            get {
                return ResourceManager.GetString("Night", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        public static string NoneSequence {
            get {
                return ResourceManager.GetString("NoneSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à "This action is not allowed.\nYou can only delete your own triggers..
        /// </summary>
        public static string NotAllowedOperation {
            get {
                return ResourceManager.GetString("NotAllowedOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à "When entering sequence".
        /// </summary>
        public static string OnEntry {
            get {
                return ResourceManager.GetString("OnEntry", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à When entering sequence...
        /// </summary>
        public static string OnEntrySequenceLabel {
            get {
                return ResourceManager.GetString("OnEntrySequenceLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à When exiting sequence.
        /// </summary>
        public static string OnExit {
            get {
                return ResourceManager.GetString("OnExit", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à When exiting sequence...
        /// </summary>
        public static string OnExitSequenceLabel {
            get {
                return ResourceManager.GetString("OnExitSequenceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permissions.
        /// </summary>
        public static string Permissions {
            get {
                return ResourceManager.GetString("Permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove action.
        /// </summary>
        public static string RemoveAction {
            get {
                return ResourceManager.GetString("RemoveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove a trigger.
        /// </summary>
        public static string RemoveTrigger {
            get {
                return ResourceManager.GetString("RemoveTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reset status name.
        /// </summary>
        public static string ResetName {
            get {
                return ResourceManager.GetString("ResetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scheduling.
        /// </summary>
        public static string Scheduling {
            get {
                return ResourceManager.GetString("Scheduling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please select a sequence before selecting &apos;Allowed&apos;..
        /// </summary>
        public static string SequenceAllowedWarning {
            get {
                return ResourceManager.GetString("SequenceAllowedWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Short absence.
        /// </summary>
        public static string ShortAbsence {
            get {
                return ResourceManager.GetString("ShortAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Start.
        /// </summary>
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop.
        /// </summary>
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop.
        /// </summary>
        public static string StopSequence {
            get {
                return ResourceManager.GetString("StopSequence", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à At stop...
        /// </summary>
        public static string StopSequenceLabel {
            get {
                return ResourceManager.GetString("StopSequenceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Triggers list.
        /// </summary>
        public static string TriggersList {
            get {
                return ResourceManager.GetString("TriggersList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intrusion watching.
        /// </summary>
        public static string Watching {
            get {
                return ResourceManager.GetString("Watching", resourceCulture);
            }
        }
    }
}
