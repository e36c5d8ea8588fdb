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
    public class UCSchedulerResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCSchedulerResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCSchedulerResx", typeof(UCSchedulerResx).Assembly);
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

        public static string ActivateInstance {
            get {
                return ResourceManager.GetString("ActivateInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avril.
        /// </summary>
        public static string April {
            get {
                return ResourceManager.GetString("April", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Août.
        /// </summary>
        public static string August {
            get {
                return ResourceManager.GetString("August", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Calendrier.
        /// </summary>
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des instances programmées.
        /// </summary>
        public static string CalendarPanelInstances {
            get {
                return ResourceManager.GetString("CalendarPanelInstances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance suivante.
        /// </summary>
        public static string CalendarPanelNextInstance {
            get {
                return ResourceManager.GetString("CalendarPanelNextInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance précédente.
        /// </summary>
        public static string CalendarPanelPreviousInstance {
            get {
                return ResourceManager.GetString("CalendarPanelPreviousInstance", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;heure de début ne peut pas être modifiées.
        ///
        ///Le déclencheur actuel sera enregistré avec le nouvelle date de début.
        ///
        ///Voulez vous continuer ?.
        /// </summary>
        public static string DateChanged {
            get {
                return ResourceManager.GetString("DateChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} sur une base instantanée pour {1}.
        /// </summary>
        public static string DateTimeModified {
            get {
                return ResourceManager.GetString("DateTimeModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décembre.
        /// </summary>
        public static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Derogate.
        /// </summary>
        public static string DerogateInstance {
            get {
                return ResourceManager.GetString("DerogateInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à du jour.
        /// </summary>
        public static string DescriptionAllDays {
            get {
                return ResourceManager.GetString("DescriptionAllDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à tous les.
        /// </summary>
        public static string DescriptionAllThe {
            get {
                return ResourceManager.GetString("DescriptionAllThe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à tous les.
        /// </summary>
        public static string DescriptionAllThF {
            get {
                return ResourceManager.GetString("DescriptionAllThF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à de la semaine.
        /// </summary>
        public static string DescriptionAllWeeks {
            get {
                return ResourceManager.GetString("DescriptionAllWeeks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à.
        /// </summary>
        public static string DescriptionAt {
            get {
                return ResourceManager.GetString("DescriptionAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à.
        /// </summary>
        public static string DescriptionAt2 {
            get {
                return ResourceManager.GetString("DescriptionAt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à du mois.
        /// </summary>
        public static string DescriptionMonths {
            get {
                return ResourceManager.GetString("DescriptionMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à de.
        /// </summary>
        public static string DescriptionOf {
            get {
                return ResourceManager.GetString("DescriptionOf", resourceCulture);
            }
        }
                
        /// <summary>
        ///   Recherche une chaîne localisée semblable à De.
        /// </summary>
        public static string DescriptionOfEvery {
            get {
                return ResourceManager.GetString("DescriptionOfEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à le.
        /// </summary>
        public static string DescriptionOn {
            get {
                return ResourceManager.GetString("DescriptionOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à partir de.
        /// </summary>
        public static string DescriptionStartOn {
            get {
                return ResourceManager.GetString("DescriptionStartOn", resourceCulture);
            }
        }
       
        /// <summary>
        ///   Recherche une chaîne localisée semblable à les.
        /// </summary>
        public static string DescriptionThe {
            get {
                return ResourceManager.GetString("DescriptionThe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jusqu&apos;à.
        /// </summary>
        public static string DescriptionUntil {
            get {
                return ResourceManager.GetString("DescriptionUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec un décalage de {0} minutes.
        /// </summary>
        public static string DescriptionWithOffset {
            get {
                return ResourceManager.GetString("DescriptionWithOffset", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à la date de début est plus récent que la date de fin.
        /// </summary>
        public static string ErrorInvalidDateTime {
            get {
                return ResourceManager.GetString("ErrorInvalidDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de fin est inférieure à la date de début.
        /// </summary>
        public static string ErrorInvalidEndDate {
            get {
                return ResourceManager.GetString("ErrorInvalidEndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune instance programmée trouvée.
        /// </summary>
        public static string ErrorMessageNoInstance {
            get {
                return ResourceManager.GetString("ErrorMessageNoInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jour de semaine manquant.
        /// </summary>
        public static string ErrorNoDayWeekly {
            get {
                return ResourceManager.GetString("ErrorNoDayWeekly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Février.
        /// </summary>
        public static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer.
        /// </summary>
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Premiers.
        /// </summary>
        public static string First {
            get {
                return ResourceManager.GetString("First", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quatrième.
        /// </summary>
        public static string Fourth {
            get {
                return ResourceManager.GetString("Fourth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendredi.
        /// </summary>
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Du.
        /// </summary>
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        public static string GotoTrigger {
            get {
                return ResourceManager.GetString("GotoTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure.
        /// </summary>
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliquer sur le modèle.
        /// </summary>
        public static string InstanceModificationPopupApplyToThePattern {
            get {
                return ResourceManager.GetString("InstanceModificationPopupApplyToThePattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliquer seulement à cette instance.
        /// </summary>
        public static string InstanceModificationPopupApplyToThisInstance {
            get {
                return ResourceManager.GetString("InstanceModificationPopupApplyToThisInstance", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialisez la date de début.
        /// </summary>
        public static string InstanceModificationPopupSetStartDate {
            get {
                return ResourceManager.GetString("InstanceModificationPopupSetStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début :.
        /// </summary>
        public static string InstanceModificationPopupStartDate {
            get {
                return ResourceManager.GetString("InstanceModificationPopupStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer le changement d&apos;instance.
        /// </summary>
        public static string InstanceModificationPopupTitle {
            get {
                return ResourceManager.GetString("InstanceModificationPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le jour n&apos;existe pas pour le mois indiqué.
        /// </summary>
        public static string InvalidOneShotDay {
            get {
                return ResourceManager.GetString("InvalidOneShotDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Janvier.
        /// </summary>
        public static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Juillet.
        /// </summary>
        public static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Juin.
        /// </summary>
        public static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier.
        /// </summary>
        public static string Last {
            get {
                return ResourceManager.GetString("Last", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mars.
        /// </summary>
        public static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mai.
        /// </summary>
        public static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de départ de l&apos;instance est déjà passée. Il n&apos;est pas possible de modifier une instance passée.
        /// </summary>
        public static string ModificationDateDateNowError {
            get {
                return ResourceManager.GetString("ModificationDateDateNowError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de départ de l&apos;instance est supérieur ou égale à la date de départ de l&apos;instance suivante.
        /// </summary>
        public static string ModificationDateNextError {
            get {
                return ResourceManager.GetString("ModificationDateNextError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de départ de l&apos;instance est inférieure ou égale à la date de départ de l&apos;instance précédente.
        /// </summary>
        public static string ModificationDatePreviousError {
            get {
                return ResourceManager.GetString("ModificationDatePreviousError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier.
        /// </summary>
        public static string ModifyInstance {
            get {
                return ResourceManager.GetString("ModifyInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lundi.
        /// </summary>
        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance suivante.
        /// </summary>
        public static string NextInstances {
            get {
                return ResourceManager.GetString("NextInstances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;instance n&apos;existe pas. Il n&apos;est pas possible de modifier le déclencheur ou l&apos;instance.
        /// </summary>
        public static string NoInstance {
            get {
                return ResourceManager.GetString("NoInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Novembre.
        /// </summary>
        public static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Octobre.
        /// </summary>
        public static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décalage.
        /// </summary>
        public static string OffsetInstance {
            get {
                return ResourceManager.GetString("OffsetInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les.
        /// </summary>
        public static string PeriodicityAllThe {
            get {
                return ResourceManager.GetString("PeriodicityAllThe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les.
        /// </summary>
        public static string PeriodicityAllTheSmall {
            get {
                return ResourceManager.GetString("PeriodicityAllTheSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les.
        /// </summary>
        public static string PeriodicityAllTheWeeks {
            get {
                return ResourceManager.GetString("PeriodicityAllTheWeeks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les jours.
        /// </summary>
        public static string PeriodicityDaily {
            get {
                return ResourceManager.GetString("PeriodicityDaily", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jours.
        /// </summary>
        public static string PeriodicityDays {
            get {
                return ResourceManager.GetString("PeriodicityDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le.
        /// </summary>
        public static string PeriodicityEvery {
            get {
                return ResourceManager.GetString("PeriodicityEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les mois.
        /// </summary>
        public static string PeriodicityMonthly {
            get {
                return ResourceManager.GetString("PeriodicityMonthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mois.
        /// </summary>
        public static string PeriodicityMonths {
            get {
                return ResourceManager.GetString("PeriodicityMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le.
        /// </summary>
        public static string PeriodicityOf {
            get {
                return ResourceManager.GetString("PeriodicityOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toute la vie.
        /// </summary>
        public static string PeriodicityOneShot {
            get {
                return ResourceManager.GetString("PeriodicityOneShot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin le.
        /// </summary>
        public static string PeriodicityRangeEndOn {
            get {
                return ResourceManager.GetString("PeriodicityRangeEndOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans limite.
        /// </summary>
        public static string PeriodicityRangeNeverEnd {
            get {
                return ResourceManager.GetString("PeriodicityRangeNeverEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plage.
        /// </summary>
        public static string PeriodicityRangeTitle {
            get {
                return ResourceManager.GetString("PeriodicityRangeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le.
        /// </summary>
        public static string PeriodicityThe {
            get {
                return ResourceManager.GetString("PeriodicityThe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Périodicité.
        /// </summary>
        public static string PeriodicityTitle {
            get {
                return ResourceManager.GetString("PeriodicityTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chaque semaine.
        /// </summary>
        public static string PeriodicityWeekly {
            get {
                return ResourceManager.GetString("PeriodicityWeekly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Semaines.
        /// </summary>
        public static string PeriodicityWeeks {
            get {
                return ResourceManager.GetString("PeriodicityWeeks", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chaque année.
        /// </summary>
        public static string PeriodicityYearly {
            get {
                return ResourceManager.GetString("PeriodicityYearly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance précédente.
        /// </summary>
        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prévu pour le.
        /// </summary>
        public static string Programmed {
            get {
                return ResourceManager.GetString("Programmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instance.
        /// </summary>
        public static string RemoveOrOffsetPopupInstanceRB {
            get {
                return ResourceManager.GetString("RemoveOrOffsetPopupInstanceRB", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer le changement d&apos;instance.
        /// </summary>
        public static string RemoveOrOffsetPopupMessage {
            get {
                return ResourceManager.GetString("RemoveOrOffsetPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification d&apos;une instance.
        /// </summary>
        public static string RemoveOrOffsetPopupTitle {
            get {
                return ResourceManager.GetString("RemoveOrOffsetPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclencheur.
        /// </summary>
        public static string RemoveOrOffsetPopupTriggerRB {
            get {
                return ResourceManager.GetString("RemoveOrOffsetPopupTriggerRB", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser.
        /// </summary>
        public static string ResetTrigger {
            get {
                return ResourceManager.GetString("ResetTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Samedi.
        /// </summary>
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les modifications sur les options d&apos;ordonnancement ne sont pas valides. Veuillez corriger les données pour enregistrer et continuer. Les erreurs enregistrées sont :.
        /// </summary>
        public static string SchedulerTriggerConfigurationTitle {
            get {
                return ResourceManager.GetString("SchedulerTriggerConfigurationTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deuxième.
        /// </summary>
        public static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Septembre.
        /// </summary>
        public static string September {
            get {
                return ResourceManager.GetString("September", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suspendu.
        /// </summary>
        public static string Skipped {
            get {
                return ResourceManager.GetString("Skipped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suspendu et la date a été décalée.
        /// </summary>
        public static string SkippedAndDateChanged {
            get {
                return ResourceManager.GetString("SkippedAndDateChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après.
        /// </summary>
        public static string StartTimeAfter {
            get {
                return ResourceManager.GetString("StartTimeAfter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avant.
        /// </summary>
        public static string StartTimeBefore {
            get {
                return ResourceManager.GetString("StartTimeBefore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permet de définir une heure de déclanchement en fonction d&apos;un équipement.
        /// </summary>
        public static string StartTimeEphemerideConfiguration {
            get {
                return ResourceManager.GetString("StartTimeEphemerideConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heures.
        /// </summary>
        public static string StartTimeHours {
            get {
                return ResourceManager.GetString("StartTimeHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début :.
        /// </summary>
        public static string StartTimeInitialDate {
            get {
                return ResourceManager.GetString("StartTimeInitialDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Minutes.
        /// </summary>
        public static string StartTimeMinutes {
            get {
                return ResourceManager.GetString("StartTimeMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décalage d&apos;heure en fonction de l&apos;équipement selectionné :.
        /// </summary>
        public static string StartTimeTimeOffset {
            get {
                return ResourceManager.GetString("StartTimeTimeOffset", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dimanche.
        /// </summary>
        public static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lever.
        /// </summary>
        public static string Sunrise {
            get {
                return ResourceManager.GetString("Sunrise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horaire.
        /// </summary>
        public static string Sunset {
            get {
                return ResourceManager.GetString("Sunset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Troisième.
        /// </summary>
        public static string Third {
            get {
                return ResourceManager.GetString("Third", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jeudi.
        /// </summary>
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à au.
        /// </summary>
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclencheur.
        /// </summary>
        public static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le déclencheur ne sera pas enregistré.
        ///
        ///Voulez vous continuer ?.
        /// </summary>
        public static string TriggerNotSavedMessage {
            get {
                return ResourceManager.GetString("TriggerNotSavedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mardi.
        /// </summary>
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a une incohérence entre le nombre de jour entre le début et la fin de mois. Vous avez selectionné la formule &apos;le jour X de la semaine X de tous les mois&apos;, la fin de mois entéré le 31 janvier est le deuxième jour de la semaine, donc on calcul la semaine.
        ///
        ///&apos;le jour {0} de la semaine {1}&apos;, ne sera pas vérifié sur le mois de février..
        /// </summary>
        public static string WarningDayInMonthBegining {
            get {
                return ResourceManager.GetString("WarningDayInMonthBegining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a une incohérence entre le nombre de jour entre le début de mois et la fin. Vous avez selectionné la formule &apos;le dernier jour de la semaine X de tous les mois&apos;, le début de mois entéré le 31 janvier est le deuxième jour de la semaine, donc on calcul la semaine.
        ///
        ///&apos;le {0} jour de la semaine {1}&apos;, ne sera pas vérifié sur le mois de février..
        /// </summary>
        public static string WarningDayInMonthEnding {
            get {
                return ResourceManager.GetString("WarningDayInMonthEnding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mercredi.
        /// </summary>
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
    }
}
