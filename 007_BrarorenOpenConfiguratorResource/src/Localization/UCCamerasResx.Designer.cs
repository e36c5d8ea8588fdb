namespace Braroren.Open.Configurator.Resources.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes traduites.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCCamerasResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCCamerasResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCCamerasResx", typeof(UCCamerasResx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Impossible de créer la caméra..
        /// </summary>
        public static string AddCameraError {
            get {
                return ResourceManager.GetString("AddCameraError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un preset.
        /// </summary>
        public static string AddPresetButton {
            get {
                return ResourceManager.GetString("AddPresetButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cet alias est déjà attribué à une autre caméra..
        /// </summary>
        public static string AlreadyUsed {
            get {
                return ResourceManager.GetString("AlreadyUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification.
        /// </summary>
        public static string AuthenticateTab {
            get {
                return ResourceManager.GetString("AuthenticateTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sonnerie.
        /// </summary>
        public static string Bell {
            get {
                return ResourceManager.GetString("Bell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Salon ou selon votre camera.
        /// </summary>
        public static string CameraChannel {
            get {
                return ResourceManager.GetString("CameraChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le modèle n&apos;a pas été trouvé..
        /// </summary>
        public static string CameraModelUPnPNotFound {
            get {
                return ResourceManager.GetString("CameraModelUPnPNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Positions pré-définies.
        /// </summary>
        public static string CameraPresets {
            get {
                return ResourceManager.GetString("CameraPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez atteint le nombre maximum de presets. Pour modifier un preset existant, sélectionnez-le dans la liste.
        /// </summary>
        public static string CameraPresetsMaxNumber {
            get {
                return ResourceManager.GetString("CameraPresetsMaxNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rotation.
        /// </summary>
        public static string CameraRotation {
            get {
                return ResourceManager.GetString("CameraRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Des caméras n&apos;ont pas pu être supprimées..
        /// </summary>
        public static string CamerasNotDeleted {
            get {
                return ResourceManager.GetString("CamerasNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre de canal invalide..
        /// </summary>
        public static string CameraTemplateChannelInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateChannelInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre de compression invalide..
        /// </summary>
        public static string CameraTemplateCompressionInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateCompressionInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de lecture du fichier..
        /// </summary>
        public static string CameraTemplateFileError {
            get {
                return ResourceManager.GetString("CameraTemplateFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre de FPS invalide..
        /// </summary>
        public static string CameraTemplateFramerateInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateFramerateInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fabriquant non renseigné..
        /// </summary>
        public static string CameraTemplateManufacturerError {
            get {
                return ResourceManager.GetString("CameraTemplateManufacturerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de fabriquant non défini dans le fichier..
        /// </summary>
        public static string CameraTemplateManufacturerNameInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateManufacturerNameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de modèle non défini dans le fichier..
        /// </summary>
        public static string CameraTemplateModelNameInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateModelNameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre de résolution invalide..
        /// </summary>
        public static string CameraTemplateResolutionInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateResolutionInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre de rotation invalide..
        /// </summary>
        public static string CameraTemplateRotationInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateRotationInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à URL des images fixes invalide..
        /// </summary>
        public static string CameraTemplateStillImageUrlInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateStillImageUrlInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à URL de flux vidéo invalide..
        /// </summary>
        public static string CameraTemplateStreamInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateStreamInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;ajout du modèle de caméra..
        /// </summary>
        public static string CameraTemplateTemplateError {
            get {
                return ResourceManager.GetString("CameraTemplateTemplateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modèle de caméra ajouté avec succès..
        /// </summary>
        public static string CameraTemplateUploaded {
            get {
                return ResourceManager.GetString("CameraTemplateUploaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;ajout du modèle de caméra dans le répertoire système..
        /// </summary>
        public static string CameraTemplateUploadedError {
            get {
                return ResourceManager.GetString("CameraTemplateUploadedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à URL du flux vidéo invalide..
        /// </summary>
        public static string CameraTemplateVideoUrlInvalid {
            get {
                return ResourceManager.GetString("CameraTemplateVideoUrlInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La caméra n&apos;a pas pu être atteinte..
        /// </summary>
        public static string CameraUnreachable {
            get {
                return ResourceManager.GetString("CameraUnreachable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configurer via UPnP.
        /// </summary>
        public static string ConfigureUPnP {
            get {
                return ResourceManager.GetString("ConfigureUPnP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur actuelle.
        /// </summary>
        public static string CurrentValue {
            get {
                return ResourceManager.GetString("CurrentValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous supprimer ce preset ?.
        /// </summary>
        public static string DeletePresetAsk {
            get {
                return ResourceManager.GetString("DeletePresetAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détecter des caméras.
        /// </summary>
        public static string DiscoverCameras {
            get {
                return ResourceManager.GetString("DiscoverCameras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voir la vidéo.
        /// </summary>
        public static string DisplayVideo {
            get {
                return ResourceManager.GetString("DisplayVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accès distant.
        /// </summary>
        public static string DistantAccessTab {
            get {
                return ResourceManager.GetString("DistantAccessTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres pour accéder à l&apos;enregistreur depuis l&apos;extérieur..
        /// </summary>
        public static string DistantAccessTabIndication {
            get {
                return ResourceManager.GetString("DistantAccessTabIndication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP distante.
        /// </summary>
        public static string DistantIPAddressTab {
            get {
                return ResourceManager.GetString("DistantIPAddressTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port HTTP distant.
        /// </summary>
        public static string DistantPortTab {
            get {
                return ResourceManager.GetString("DistantPortTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat de la gâche.
        /// </summary>
        public static string DoorphoneLabel {
            get {
                return ResourceManager.GetString("DoorphoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat de la gâche.
        /// </summary>
        public static string DoorphoneTab {
            get {
                return ResourceManager.GetString("DoorphoneTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Amplitude horizontale (pan).
        /// </summary>
        public static string EnablePan {
            get {
                return ResourceManager.GetString("EnablePan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer le mode de surveillance.
        /// </summary>
        public static string EnablePatrol {
            get {
                return ResourceManager.GetString("EnablePatrol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer les positions pré-définies.
        /// </summary>
        public static string EnablePresets {
            get {
                return ResourceManager.GetString("EnablePresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Amplitude verticale (tilt).
        /// </summary>
        public static string EnableTilt {
            get {
                return ResourceManager.GetString("EnableTilt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profondeur de zoom.
        /// </summary>
        public static string EnableZoom {
            get {
                return ResourceManager.GetString("EnableZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP distante du DNS DYNAMIQUE non valide !.
        /// </summary>
        public static string ErrorDistantIPAdressInvalid {
            get {
                return ResourceManager.GetString("ErrorDistantIPAdressInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de connexion distante manquante !.
        /// </summary>
        public static string ErrorDistantIPAdressMissing {
            get {
                return ResourceManager.GetString("ErrorDistantIPAdressMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP non valide !.
        /// </summary>
        public static string ErrorIPAdressInvalid {
            get {
                return ResourceManager.GetString("ErrorIPAdressInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP manquante !.
        /// </summary>
        public static string ErrorIPAdressMissing {
            get {
                return ResourceManager.GetString("ErrorIPAdressMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compression d&apos;image.
        /// </summary>
        public static string ImageCompression {
            get {
                return ResourceManager.GetString("ImageCompression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qualité d&apos;image.
        /// </summary>
        public static string ImageQuality {
            get {
                return ResourceManager.GetString("ImageQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP.
        /// </summary>
        public static string IPAddressTab {
            get {
                return ResourceManager.GetString("IPAddressTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Délai d&apos;attente maximum lors d&apos;un appel.
        /// </summary>
        public static string JumpDelayLabel {
            get {
                return ResourceManager.GetString("JumpDelayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allumage des phares.
        /// </summary>
        public static string Light {
            get {
                return ResourceManager.GetString("Light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat des phares.
        /// </summary>
        public static string LightLabel {
            get {
                return ResourceManager.GetString("LightLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre maximum de caméras a été atteint.
        ///Pour ajouter une caméra supplémentaire, veuillez enregistrer la liste actuelle..
        /// </summary>
        public static string MaxCameraNumber {
            get {
                return ResourceManager.GetString("MaxCameraNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fabricant/Modèle.
        /// </summary>
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun élément sélectionné..
        /// </summary>
        public static string NoItemSelected {
            get {
                return ResourceManager.GetString("NoItemSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non renseigné.
        /// </summary>
        public static string NotExists {
            get {
                return ResourceManager.GetString("NotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Délai entre deux notifications.
        /// </summary>
        public static string NotificationIntervalLabel {
            get {
                return ResourceManager.GetString("NotificationIntervalLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode de surveillance.
        /// </summary>
        public static string PatrolMode {
            get {
                return ResourceManager.GetString("PatrolMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vitesse de surveillance.
        /// </summary>
        public static string PatrolSpeed {
            get {
                return ResourceManager.GetString("PatrolSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de créer la position..
        /// </summary>
        public static string PresetCreateError {
            get {
                return ResourceManager.GetString("PresetCreateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création du preset ...
        /// </summary>
        public static string PresetCreatingButton {
            get {
                return ResourceManager.GetString("PresetCreatingButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer la position..
        /// </summary>
        public static string PresetDeleteError {
            get {
                return ResourceManager.GetString("PresetDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce nom existe déjà. Veuillez en choisir un autre..
        /// </summary>
        public static string PresetNameExists {
            get {
                return ResourceManager.GetString("PresetNameExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom choisi est invalide..
        /// </summary>
        public static string PresetNameInvalid {
            get {
                return ResourceManager.GetString("PresetNameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un nom est obligatoire..
        /// </summary>
        public static string PresetNameRequired {
            get {
                return ResourceManager.GetString("PresetNameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sollicitation.
        /// </summary>
        public static string PulseButton {
            get {
                return ResourceManager.GetString("PulseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le libellé de sollicitation.
        /// </summary>
        public static string PulseButtonLabel {
            get {
                return ResourceManager.GetString("PulseButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser.
        /// </summary>
        public static string ResetSettings {
            get {
                return ResourceManager.GetString("ResetSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de sauvegarder la caméra..
        /// </summary>
        public static string SaveCameraError {
            get {
                return ResourceManager.GetString("SaveCameraError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder la position actuelle.
        /// </summary>
        public static string SaveCurrentPreset {
            get {
                return ResourceManager.GetString("SaveCurrentPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à seconde(s).
        /// </summary>
        public static string SecondUnit {
            get {
                return ResourceManager.GetString("SecondUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner tout.
        /// </summary>
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner.
        /// </summary>
        public static string SelectButton {
            get {
                return ResourceManager.GetString("SelectButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner un modèle.
        /// </summary>
        public static string SelectCameraModel {
            get {
                return ResourceManager.GetString("SelectCameraModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer une notification au téléphone.
        /// </summary>
        public static string SendNotificationLabel {
            get {
                return ResourceManager.GetString("SendNotificationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;établir la connexion.
        ///.
        /// </summary>
        public static string SIPConnectionError {
            get {
                return ResourceManager.GetString("SIPConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;établir la connexion.
        ///.
        /// </summary>
        public static string SIPConnectionErrorMessage {
            get {
                return ResourceManager.GetString("SIPConnectionErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gâche.
        /// </summary>
        public static string SIPDoorphoneDoor {
            get {
                return ResourceManager.GetString("SIPDoorphoneDoor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode DTMF.
        /// </summary>
        public static string SIPDoorphoneDTMFMode {
            get {
                return ResourceManager.GetString("SIPDoorphoneDTMFMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eclairage.
        /// </summary>
        public static string SIPDoorphoneLight {
            get {
                return ResourceManager.GetString("SIPDoorphoneLight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à URL de streaming du platine.
        /// </summary>
        public static string SIPDoorphoneLiveURL {
            get {
                return ResourceManager.GetString("SIPDoorphoneLiveURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez spécifier l&apos;identifiant et le mote de passe de connexion du platine.
        /// </summary>
        public static string SIPDoorphoneLoginPassValidation {
            get {
                return ResourceManager.GetString("SIPDoorphoneLoginPassValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string SIPDoorphoneName {
            get {
                return ResourceManager.GetString("SIPDoorphoneName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro SIP.
        /// </summary>
        public static string SIPDoorphoneSipNumber {
            get {
                return ResourceManager.GetString("SIPDoorphoneSipNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à URL des images fixes du platine.
        /// </summary>
        public static string SIPDoorphoneStillImageURL {
            get {
                return ResourceManager.GetString("SIPDoorphoneStillImageURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP du téléphone.
        /// </summary>
        public static string SIPIPAddressTab {
            get {
                return ResourceManager.GetString("SIPIPAddressTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant du platine.
        /// </summary>
        public static string SIPLogin {
            get {
                return ResourceManager.GetString("SIPLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe du platine.
        /// </summary>
        public static string SIPPassword {
            get {
                return ResourceManager.GetString("SIPPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port du téléphone.
        /// </summary>
        public static string SIPPort {
            get {
                return ResourceManager.GetString("SIPPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant de connexion.
        /// </summary>
        public static string SIPServerLogin {
            get {
                return ResourceManager.GetString("SIPServerLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string SIPServerPassword {
            get {
                return ResourceManager.GetString("SIPServerPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Instantané.
        /// </summary>
        public static string SnapshotTap {
            get {
                return ResourceManager.GetString("SnapshotTap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;opération a généré une erreur..
        ///Veuillez détailler moi ce problème lors du contact support.
        ///.
        /// </summary>
        public static string StandardErrorMessage {
            get {
                return ResourceManager.GetString("StandardErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Advanced settings.
        /// </summary>
        public static string TabAdvancedSettings {
            get {
                return ResourceManager.GetString("TabAdvancedSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration.
        /// </summary>
        public static string TabConfiguration {
            get {
                return ResourceManager.GetString("TabConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle PTZ.
        /// </summary>
        public static string TabPTZ {
            get {
                return ResourceManager.GetString("TabPTZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paquet APOSCOPE n&apos;a pas pu être installé sur votre système (Universal Plug&amp;Play).
        ///Il vous appartient de valider l&apos;installation dans le centre de sécurité de Windows..
        /// </summary>
        public static string UPnPNotInstalled {
            get {
                return ResourceManager.GetString("UPnPNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recherche de caméras dans le réseau local ...
        /// </summary>
        public static string UPnPSearching {
            get {
                return ResourceManager.GetString("UPnPSearching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur choisie.
        /// </summary>
        public static string ValueCustom {
            get {
                return ResourceManager.GetString("ValueCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Elevée.
        /// </summary>
        public static string ValueHigh {
            get {
                return ResourceManager.GetString("ValueHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Faible.
        /// </summary>
        public static string ValueLow {
            get {
                return ResourceManager.GetString("ValueLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etendue maximum.
        /// </summary>
        public static string ValueMax {
            get {
                return ResourceManager.GetString("ValueMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moyenne.
        /// </summary>
        public static string ValueMedium {
            get {
                return ResourceManager.GetString("ValueMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etendue minimum.
        /// </summary>
        public static string ValueMin {
            get {
                return ResourceManager.GetString("ValueMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fluidité.
        /// </summary>
        public static string VideoFluidity {
            get {
                return ResourceManager.GetString("VideoFluidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;apercu vidéo lié à l&apos;ActiveX APOSCOPE nécessite que DirectX 9.0c soit installé sur votre machine..
        ///Veuillez vous connecter au site internet DirectX (www.microsoft.com/directx) afin de télécharger cet outil..
        ///.
        /// </summary>
        public static string VideoPreviewDirectXInstall {
            get {
                return ResourceManager.GetString("VideoPreviewDirectXInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;apercu de la vidéo n&apos;est pas disponible..
        /// </summary>
        public static string VideoPreviewError {
            get {
                return ResourceManager.GetString("VideoPreviewError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;apercu vidéo lié à l&apos;ActiveX APOSCOPE nécessite qu&apos;un filtre soit installé sur votre machine..
        ///Contactez votre administrateur afin de valider l&apos;installation du filtre..
        ///.
        /// </summary>
        public static string VideoPreviewFilterInstall {
            get {
                return ResourceManager.GetString("VideoPreviewFilterInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de démarrer le donneur de vidéo..
        /// </summary>
        public static string VideoPreviewStartError {
            get {
                return ResourceManager.GetString("VideoPreviewStartError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flux vidéo.
        /// </summary>
        public static string VideoStream {
            get {
                return ResourceManager.GetString("VideoStream", resourceCulture);
            }
        }
    }
}
