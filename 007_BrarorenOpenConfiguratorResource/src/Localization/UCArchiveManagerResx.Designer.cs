namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée permettant de consulter les chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCArchiveManagerResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCArchiveManagerResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCArchiveManagerResx", typeof(UCArchiveManagerResx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Tous les portails.
        /// </summary>
        public static string AllPortalArchives {
            get {
                return ResourceManager.GetString("AllPortalArchives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les archives serveur.
        /// </summary>
        public static string AllServerArchives {
            get {
                return ResourceManager.GetString("AllServerArchives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom de l&apos;archive existe déjà. Veuillez en choisir un nouveau.
        /// </summary>
        public static string ArchiveAlreadyExists {
            get {
                return ResourceManager.GetString("ArchiveAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette archive est déjà en cours de traitement par le serveur.
        /// </summary>
        public static string ArchiveAlreadyProcessing {
            get {
                return ResourceManager.GetString("ArchiveAlreadyProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive ne sera pas sauvegardé automatiquement.
        /// </summary>
        public static string ArchiveAutomaticFalse {
            get {
                return ResourceManager.GetString("ArchiveAutomaticFalse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de charger l&apos;archive. Le tampon d&apos;attente d&apos;échange avec le serveur est rempli.
        /// </summary>
        public static string ArchiveBufferIsFull {
            get {
                return ResourceManager.GetString("ArchiveBufferIsFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire de l&apos;archive.
        /// </summary>
        public static string ArchiveComment {
            get {
                return ResourceManager.GetString("ArchiveComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de modifier le commentaire de l&apos;archive.
        /// </summary>
        public static string ArchiveCommentFailed {
            get {
                return ResourceManager.GetString("ArchiveCommentFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le commentaire a été modifié.
        /// </summary>
        public static string ArchiveCommentSucceeded {
            get {
                return ResourceManager.GetString("ArchiveCommentSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archivages des portails.
        /// </summary>
        public static string ArchiveContent_CameraArchives {
            get {
                return ResourceManager.GetString("ArchiveContent_CameraArchives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prise de vue.
        /// </summary>
        public static string ArchiveContent_CameraPresets {
            get {
                return ResourceManager.GetString("ArchiveContent_CameraPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données de configuration.
        /// </summary>
        public static string ArchiveContent_ConfigurationData {
            get {
                return ResourceManager.GetString("ArchiveContent_ConfigurationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journaux d&apos;évènements.
        /// </summary>
        public static string ArchiveContent_Journal {
            get {
                return ResourceManager.GetString("ArchiveContent_Journal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures.
        /// </summary>
        public static string ArchiveContent_Measures {
            get {
                return ResourceManager.GetString("ArchiveContent_Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ressources.
        /// </summary>
        public static string ArchiveContent_Resources {
            get {
                return ResourceManager.GetString("ArchiveContent_Resources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données d&apos;abonnements.
        /// </summary>
        public static string ArchiveContent_Subscriptions {
            get {
                return ResourceManager.GetString("ArchiveContent_Subscriptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données de tarifs.
        /// </summary>
        public static string ArchiveContent_Tariffs {
            get {
                return ResourceManager.GetString("ArchiveContent_Tariffs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archive du {0}.
        /// </summary>
        public static string ArchiveDefaultName {
            get {
                return ResourceManager.GetString("ArchiveDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment supprimer l&apos;archive ?.
        /// </summary>
        public static string ArchiveDeletionPrompt {
            get {
                return ResourceManager.GetString("ArchiveDeletionPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archives (*.hac, *.sdf)|*.hac;*.sdf.
        /// </summary>
        public static string ArchiveFileDialogFilter {
            get {
                return ResourceManager.GetString("ArchiveFileDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de l&apos;archive.
        /// </summary>
        public static string ArchiveFileName {
            get {
                return ResourceManager.GetString("ArchiveFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archives (*.hac)|*.hac.
        /// </summary>
        public static string ArchiveFileSaveDialogFilter {
            get {
                return ResourceManager.GetString("ArchiveFileSaveDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe Archives.
        /// </summary>
        public static string ArchiveListCurrentGroup {
            get {
                return ResourceManager.GetString("ArchiveListCurrentGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe Retours ascenseurs.
        /// </summary>
        public static string ArchiveListOtherGroup {
            get {
                return ResourceManager.GetString("ArchiveListOtherGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portail.
        /// </summary>
        public static string ArchiveListPortalGroup {
            get {
                return ResourceManager.GetString("ArchiveListPortalGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe Référence.
        /// </summary>
        public static string ArchiveListReferenceGroup {
            get {
                return ResourceManager.GetString("ArchiveListReferenceGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur.
        /// </summary>
        public static string ArchiveListServeurGroup {
            get {
                return ResourceManager.GetString("ArchiveListServeurGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger une archive.
        /// </summary>
        public static string ArchiveLoadArchiveMenu {
            get {
                return ResourceManager.GetString("ArchiveLoadArchiveMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger une archive en dehors du script OpenCFG...
        /// </summary>
        public static string ArchiveLoadFileMenu {
            get {
                return ResourceManager.GetString("ArchiveLoadFileMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger l&apos;archive.
        /// </summary>
        public static string ArchiveLoadMenu {
            get {
                return ResourceManager.GetString("ArchiveLoadMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Emplacement.
        /// </summary>
        public static string ArchiveLocation {
            get {
                return ResourceManager.GetString("ArchiveLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les archives de sauvegarde.
        /// </summary>
        public static string ArchiveManagerWindow {
            get {
                return ResourceManager.GetString("ArchiveManagerWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive est introuvable.
        /// </summary>
        public static string ArchiveNotFound {
            get {
                return ResourceManager.GetString("ArchiveNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Charger une archive.
        /// </summary>
        public static string ArchiveOpenFileDialogTitle {
            get {
                return ResourceManager.GetString("ArchiveOpenFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier le commentaire...
        /// </summary>
        public static string ArchiveOtherCommentMenu {
            get {
                return ResourceManager.GetString("ArchiveOtherCommentMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer l&apos;archive
        /// </summary>
        public static string ArchiveOtherDeleteMenu {
            get {
                return ResourceManager.GetString("ArchiveOtherDeleteMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autres...
        /// </summary>
        public static string ArchiveOtherMenu {
            get {
                return ResourceManager.GetString("ArchiveOtherMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Définir comme référence.
        /// </summary>
        public static string ArchiveOtherReferenceMenu {
            get {
                return ResourceManager.GetString("ArchiveOtherReferenceMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visualiser les propriétés
        /// </summary>
        public static string ArchiveOtherViewInfosMenu {
            get {
                return ResourceManager.GetString("ArchiveOtherViewInfosMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propriétés de l&apos;archive.
        /// </summary>
        public static string ArchivePropertiesWindowTitle {
            get {
                return ResourceManager.GetString("ArchivePropertiesWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder l&apos;archive dans la base de données.
        /// </summary>
        public static string ArchiveSaveArchiveMenu {
            get {
                return ResourceManager.GetString("ArchiveSaveArchiveMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer une archive.
        /// </summary>
        public static string ArchiveSaveFileDialogTitle {
            get {
                return ResourceManager.GetString("ArchiveSaveFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder l&apos;archive dans un fichier...
        /// </summary>
        public static string ArchiveSaveFileMenu {
            get {
                return ResourceManager.GetString("ArchiveSaveFileMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder une archive.
        /// </summary>
        public static string ArchiveSaveMenu {
            get {
                return ResourceManager.GetString("ArchiveSaveMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder une archive de l&apos;utilisateur courant.
        /// </summary>
        public static string ArchiveSavePortalMenu {
            get {
                return ResourceManager.GetString("ArchiveSavePortalMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder une archive du serveur.
        /// </summary>
        public static string ArchiveSaveServerMenu {
            get {
                return ResourceManager.GetString("ArchiveSaveServerMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation automatique.
        /// </summary>
        public static string AutomaticImportComment {
            get {
                return ResourceManager.GetString("AutomaticImportComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation Automatique.
        /// </summary>
        public static string AutomaticImportLabel {
            get {
                return ResourceManager.GetString("AutomaticImportLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde automatique.
        /// </summary>
        public static string AutomaticRestoreComment {
            get {
                return ResourceManager.GetString("AutomaticRestoreComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde Automatique.
        /// </summary>
        public static string AutomaticRestoreLabel {
            get {
                return ResourceManager.GetString("AutomaticRestoreLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archivage.
        /// </summary>
        public static string BackupAction {
            get {
                return ResourceManager.GetString("BackupAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde des ressources.
        /// </summary>
        public static string BackupArchiveProgressInfo {
            get {
                return ResourceManager.GetString("BackupArchiveProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les archives contiennent désormais l&apos;ensemble des données des ressources.
        /// </summary>
        public static string BackupResources {
            get {
                return ResourceManager.GetString("BackupResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier corrompu.
        /// </summary>
        public static string BadArchive {
            get {
                return ResourceManager.GetString("BadArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix de l&apos;emplacement.
        /// </summary>
        public static string ChosePlace {
            get {
                return ResourceManager.GetString("ChosePlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse du client.
        /// </summary>
        public static string ClientAddress {
            get {
                return ResourceManager.GetString("ClientAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées de l&apos;utilisateur.
        /// </summary>
        public static string ClientInfos {
            get {
                return ResourceManager.GetString("ClientInfos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de contact.
        /// </summary>
        public static string ContactName {
            get {
                return ResourceManager.GetString("ContactName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à configuration courante.
        /// </summary>
        public static string CurrentConfiguration {
            get {
                return ResourceManager.GetString("CurrentConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La sauvegarde des données en cours n&apos;a pas aboutie.
        /// </summary>
        public static string DatabaseBackupFailed {
            get {
                return ResourceManager.GetString("DatabaseBackupFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La sauvegarde des données en cours à été réalisée avec succès.
        /// </summary>
        public static string DatabaseBackupSucceeded {
            get {
                return ResourceManager.GetString("DatabaseBackupSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation de la nouvelle configuration n&apos;a pas aboutie.
        /// </summary>
        public static string DatabaseExportFailed {
            get {
                return ResourceManager.GetString("DatabaseExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation de la nouvelle configuration s&apos;est acheminée avec succès.
        /// </summary>
        public static string DatabaseExportSucceeded {
            get {
                return ResourceManager.GetString("DatabaseExportSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archivage de la base de données.
        /// </summary>
        public static string DatabaseFileBacukp {
            get {
                return ResourceManager.GetString("DatabaseFileBacukp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de sauvegarder la base de données en cours.
        /// </summary>
        public static string DatabaseFileBacukpFailed {
            get {
                return ResourceManager.GetString("DatabaseFileBacukpFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La base de données en cours a été sauvegardée avec succès.
        /// </summary>
        public static string DatabaseFileBacukpSucced {
            get {
                return ResourceManager.GetString("DatabaseFileBacukpSucced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation.
        /// </summary>
        public static string DatabaseImport {
            get {
                return ResourceManager.GetString("DatabaseImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;importation de la nouvelle configuration n&apos;a pas aboutie.
        /// </summary>
        public static string DatabaseImportFailed {
            get {
                return ResourceManager.GetString("DatabaseImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation de la nouvelle configuration s&apos;est acheminée avec succès.
        /// </summary>
        public static string DatabaseImportSucceeded {
            get {
                return ResourceManager.GetString("DatabaseImportSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde de la base de données.
        /// </summary>
        public static string DatabaseRestoreFailed {
            get {
                return ResourceManager.GetString("DatabaseRestoreFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La sauvegarde des données en cours n&apos;a pas aboutie.
        /// </summary>
        public static string DatabaseRestoreSucceeded {
            get {
                return ResourceManager.GetString("DatabaseRestoreSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression.
        /// </summary>
        public static string DeleteArchiveAction {
            get {
                return ResourceManager.GetString("DeleteArchiveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer l&apos;archive.
        /// </summary>
        public static string DeleteArchiveFailed {
            get {
                return ResourceManager.GetString("DeleteArchiveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression en cours de l&apos;archive.
        /// </summary>
        public static string DeleteArchiveProgressInfo {
            get {
                return ResourceManager.GetString("DeleteArchiveProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive a été supprimée.
        /// </summary>
        public static string DeleteArchiveSucceeded {
            get {
                return ResourceManager.GetString("DeleteArchiveSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier les coordonnées de l&apos;utilisateur.
        /// </summary>
        public static string EditDetailsButton {
            get {
                return ResourceManager.GetString("EditDetailsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier les coordonnées de l&apos;installateur.
        /// </summary>
        public static string EditInstallerDetailsButton {
            get {
                return ResourceManager.GetString("EditInstallerDetailsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin de session.
        /// </summary>
        public static string EndSession {
            get {
                return ResourceManager.GetString("EndSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter vers fichier.
        /// </summary>
        public static string ExportAction {
            get {
                return ResourceManager.GetString("ExportAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exportation vers fichier en cours.
        /// </summary>
        public static string ExportFileProgressInfo {
            get {
                return ResourceManager.GetString("ExportFileProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exportation.
        /// </summary>
        public static string ExportResource {
            get {
                return ResourceManager.GetString("ExportResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation des données du serveur n&apos;a pas aboutie.
        /// </summary>
        public static string ExportResourceFailed {
            get {
                return ResourceManager.GetString("ExportResourceFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation des données du serveur s&apos;est acheminée avec succès.
        /// </summary>
        public static string ExportResourceSucceeded {
            get {
                return ResourceManager.GetString("ExportResourceSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter les ressources suivantes.
        /// </summary>
        public static string ExportResourceWith {
            get {
                return ResourceManager.GetString("ExportResourceWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de fax.
        /// </summary>
        public static string FaxNumber {
            get {
                return ResourceManager.GetString("FaxNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur à la création du fichier.
        /// </summary>
        public static string FileCreationError {
            get {
                return ResourceManager.GetString("FileCreationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur à la lecture du fichier.
        /// </summary>
        public static string FileReadError {
            get {
                return ResourceManager.GetString("FileReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur disque.
        /// </summary>
        public static string FileSystemError {
            get {
                return ResourceManager.GetString("FileSystemError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de récupéré l&apos;élément demandé depuis le serveur
        /// </summary>
        public static string GetFilleFromServerFail {
            get {
                return ResourceManager.GetString("GetFilleFromServerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer depuis le fichier.
        /// </summary>
        public static string ImportAction {
            get {
                return ResourceManager.GetString("ImportAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation depuis fichier en cours.
        /// </summary>
        public static string ImportFileProgressInfo {
            get {
                return ResourceManager.GetString("ImportFileProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation.
        /// </summary>
        public static string ImportResource {
            get {
                return ResourceManager.GetString("ImportResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation des données du serveur n&apos;a pas aboutie.
        /// </summary>
        public static string ImportResourceFailed {
            get {
                return ResourceManager.GetString("ImportResourceFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;exportation des données du serveur s&apos;est acheminée avec succès.
        /// </summary>
        public static string ImportResourceSucceeded {
            get {
                return ResourceManager.GetString("ImportResourceSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer les ressources suivantes.
        /// </summary>
        public static string ImportResourceWith {
            get {
                return ResourceManager.GetString("ImportResourceWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention, {0}&quot; va être importé sur un portier configuré en version 1. Toutes les informations de configuration seront définitivement perdues.
        /// </summary>
        public static string ImportV1ResetDB {
            get {
                return ResourceManager.GetString("ImportV1ResetDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installateur.
        /// </summary>
        public static string Installer {
            get {
                return ResourceManager.GetString("Installer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées de l&apos;installateur non renseignées.
        /// </summary>
        public static string InstallerDetailsNotProvided {
            get {
                return ResourceManager.GetString("InstallerDetailsNotProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées de l&apos;installateur.
        /// </summary>
        public static string InstallerInfos {
            get {
                return ResourceManager.GetString("InstallerInfos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier utilisé n&apos;est pas un fichier SDF valide...
        /// </summary>
        public static string InvalidDatabaseFile {
            get {
                return ResourceManager.GetString("InvalidDatabaseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce fichier n&apos;est pas un fichier SDF.
        /// </summary>
        public static string InvalidSDFFile {
            get {
                return ResourceManager.GetString("InvalidSDFFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier le commentaire de l&apos;archive.
        /// </summary>
        public static string ModifyCommentAction {
            get {
                return ResourceManager.GetString("ModifyCommentAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun utilisateur connecté.
        /// </summary>
        public static string NoSession {
            get {
                return ResourceManager.GetString("NoSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive est trop grosse pour être transférée sur le poste du client.
        /// </summary>
        public static string PortalArchiveTooBig {
            get {
                return ResourceManager.GetString("PortalArchiveTooBig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde de l&apos;archive de l&apos;utilisateur.
        /// </summary>
        public static string PortalBackupArchiveAction {
            get {
                return ResourceManager.GetString("PortalBackupArchiveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde de l&apos;archive de référence de l&apos;utilisateur.
        /// </summary>
        public static string PortalBackupReferenceAction {
            get {
                return ResourceManager.GetString("PortalBackupReferenceAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le poste du client n&apos;a pas répondu suffisemment vite pour effectuer une sauvegarde de son archive.
        /// </summary>
        public static string PortalNotResponding {
            get {
                return ResourceManager.GetString("PortalNotResponding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préliminaire.
        /// </summary>
        public static string PreliminaryBackup {
            get {
                return ResourceManager.GetString("PreliminaryBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier l&apos;archive de référence.
        /// </summary>
        public static string ReferenceArchiveAction {
            get {
                return ResourceManager.GetString("ReferenceArchiveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de modifier l&apos;archive de référence.
        /// </summary>
        public static string ReferenceArchiveFailed {
            get {
                return ResourceManager.GetString("ReferenceArchiveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette archive a été définie en tant qu&apos;archive de référence.
        /// </summary>
        public static string ReferenceArchiveSucceeded {
            get {
                return ResourceManager.GetString("ReferenceArchiveSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les ressources ne contiennent pas l&apos;ensemble des données de l&apos;archive actuellement chargé en mémoire.
        /// </summary>
        public static string ResourcesNotBackuped {
            get {
                return ResourceManager.GetString("ResourcesNotBackuped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déploiement.
        /// </summary>
        public static string RestoreAction {
            get {
                return ResourceManager.GetString("RestoreAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déploiement de l&apos;archive en cours.
        /// </summary>
        public static string RestoreArchiveProgressInfo {
            get {
                return ResourceManager.GetString("RestoreArchiveProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner un élément.
        /// </summary>
        public static string SelectItemCategory {
            get {
                return ResourceManager.GetString("SelectItemCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde de l&apos;archive du serveur.
        /// </summary>
        public static string ServerBackupArchiveAction {
            get {
                return ResourceManager.GetString("ServerBackupArchiveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde de l&apos;archive de référence du serveur.
        /// </summary>
        public static string ServerBackupReferenceAction {
            get {
                return ResourceManager.GetString("ServerBackupReferenceAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur n&apos;a plus assez de mémoire disponible pour charger ces données.
        /// </summary>
        public static string ServerOutOfMemory {
            get {
                return ResourceManager.GetString("ServerOutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez redémarrer le serveur afin de finaliser l&apos;importation de la sauvegarde.
        /// </summary>
        public static string ServerRestartAfterImport {
            get {
                return ResourceManager.GetString("ServerRestartAfterImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une session est déjà en cours.
        /// </summary>
        public static string SessionRunning {
            get {
                return ResourceManager.GetString("SessionRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Écriture du commentaire dans l&apos;archive en cours.
        /// </summary>
        public static string SetArchiveCommentProgressInfo {
            get {
                return ResourceManager.GetString("SetArchiveCommentProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification de l&apos;archive de référence en cours.
        /// </summary>
        public static string SetReferenceArchiveProgressInfo {
            get {
                return ResourceManager.GetString("SetReferenceArchiveProgressInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir une session.
        /// </summary>
        public static string StartSession {
            get {
                return ResourceManager.GetString("StartSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visualisation en tuiles.
        /// </summary>
        public static string TileViewMode {
            get {
                return ResourceManager.GetString("TileViewMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logiciel d&apos;exploitation.
        /// </summary>
        public static string ToLocal {
            get {
                return ResourceManager.GetString("ToLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portails.
        /// </summary>
        public static string ToPortal {
            get {
                return ResourceManager.GetString("ToPortal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur.
        /// </summary>
        public static string ToServer {
            get {
                return ResourceManager.GetString("ToServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NTVA.
        /// </summary>
        public static string TVAnumber {
            get {
                return ResourceManager.GetString("TVAnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un échange avec un portail a été perdu. Veuillez ré-enregistrer le portail.
        /// </summary>
        public static string Txa100ImportDisconnection {
            get {
                return ResourceManager.GetString("Txa100ImportDisconnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un échange avec un portail a échoué. Les données de ce portail auront peut-être pris du retard. Veuillez redémarrer le serveur afin de limiter les reprises d&apos;échange.
        /// </summary>
        public static string Txa100ImportFailure {
            get {
                return ResourceManager.GetString("Txa100ImportFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt; Retour.
        /// </summary>
        public static string WizzardBack {
            get {
                return ResourceManager.GetString("WizzardBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string WizzardCancel {
            get {
                return ResourceManager.GetString("WizzardCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant d&apos;exportation.
        /// </summary>
        public static string WizzardExportationTitle {
            get {
                return ResourceManager.GetString("WizzardExportationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant d&apos;importation.
        /// </summary>
        public static string WizzardImportationTitle {
            get {
                return ResourceManager.GetString("WizzardImportationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant &gt;.
        /// </summary>
        public static string WizzardNext {
            get {
                return ResourceManager.GetString("WizzardNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout sélectionner.
        /// </summary>
        public static string WizzardSelectAll {
            get {
                return ResourceManager.GetString("WizzardSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminer.
        /// </summary>
        public static string WizzardTerminate {
            get {
                return ResourceManager.GetString("WizzardTerminate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout désélectionner.
        /// </summary>
        public static string WizzardUnselectAll {
            get {
                return ResourceManager.GetString("WizzardUnselectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées de l&apos;utilisateur non renseignées.
        /// </summary>
        public static string YourDetailsNotProvided {
            get {
                return ResourceManager.GetString("YourDetailsNotProvided", resourceCulture);
            }
        }
    }
}
