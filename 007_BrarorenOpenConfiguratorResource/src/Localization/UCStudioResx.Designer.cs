namespace Braroren.Open.Configurator.Resources.Localization {
    using System;
    
    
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
    public class UCStudioResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCStudioResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCStudioResx", typeof(UCStudioResx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Action sur chargement.
        /// </summary>
        public static string ActionOnLoad {
            get {
                return ResourceManager.GetString("ActionOnLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action sur déchargement.
        /// </summary>
        public static string ActionOnUnload {
            get {
                return ResourceManager.GetString("ActionOnUnload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actions.
        /// </summary>
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une nouvelle action sur appareils.
        /// </summary>
        public static string AddActionOnDevice {
            get {
                return ResourceManager.GetString("AddActionOnDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une condition.
        /// </summary>
        public static string AddCondition {
            get {
                return ResourceManager.GetString("AddCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string AddHmiContentDialogBoxName {
            get {
                return ResourceManager.GetString("AddHmiContentDialogBoxName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hmi racine :.
        /// </summary>
        public static string AddHmiContentDialogBoxParentName {
            get {
                return ResourceManager.GetString("AddHmiContentDialogBoxParentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auteur :.
        /// </summary>
        public static string AddHmiDialogBoxAuthor {
            get {
                return ResourceManager.GetString("AddHmiDialogBoxAuthor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description :.
        /// </summary>
        public static string AddHmiDialogBoxDescription {
            get {
                return ResourceManager.GetString("AddHmiDialogBoxDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hauteur :.
        /// </summary>
        public static string AddHmiDialogBoxHeight {
            get {
                return ResourceManager.GetString("AddHmiDialogBoxHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string AddHmiDialogBoxHMIName {
            get {
                return ResourceManager.GetString("AddHmiDialogBoxHMIName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur :.
        /// </summary>
        public static string AddHmiDialogBoxWidth {
            get {
                return ResourceManager.GetString("AddHmiDialogBoxWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un paquet.
        /// </summary>
        public static string AddPackage {
            get {
                return ResourceManager.GetString("AddPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alignement.
        /// </summary>
        public static string Align {
            get {
                return ResourceManager.GetString("Align", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner bas.
        /// </summary>
        public static string AlignBottom {
            get {
                return ResourceManager.GetString("AlignBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner horizontalement au centre.
        /// </summary>
        public static string AlignHorizontalCenter {
            get {
                return ResourceManager.GetString("AlignHorizontalCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;alignement.
        /// </summary>
        public static string AligningError {
            get {
                return ResourceManager.GetString("AligningError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner gauche.
        /// </summary>
        public static string AlignLeft {
            get {
                return ResourceManager.GetString("AlignLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner droite.
        /// </summary>
        public static string AlignRight {
            get {
                return ResourceManager.GetString("AlignRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner haut.
        /// </summary>
        public static string AlignTop {
            get {
                return ResourceManager.GetString("AlignTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner verticalement au centre.
        /// </summary>
        public static string AlignVerticalCenter {
            get {
                return ResourceManager.GetString("AlignVerticalCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment quitter l&apos;application?.
        /// </summary>
        public static string ApplClosing {
            get {
                return ResourceManager.GetString("ApplClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  de votre IHM à été envoyée, impossible de la sauvegarder..
        /// </summary>
        public static string ArchiveNotSent {
            get {
                return ResourceManager.GetString("ArchiveNotSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auteur.
        /// </summary>
        public static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reculer.
        /// </summary>
        public static string Backward {
            get {
                return ResourceManager.GetString("Backward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les deux.
        /// </summary>
        public static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bas.
        /// </summary>
        public static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bouton.
        /// </summary>
        public static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Google par défaut &lt;Google by default&gt;.
        /// </summary>
        public static string ByDefault {
            get {
                return ResourceManager.GetString("ByDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opération non autorisée : Impossible d&apos;ajouter le contrôle.
        /// </summary>
        public static string CannotAddAction {
            get {
                return ResourceManager.GetString("CannotAddAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opération non autorisée : Impossible d&apos;éditer l&apos;interface BRAROREN.
        /// </summary>
        public static string CannotEditBrarorenDI {
            get {
                return ResourceManager.GetString("CannotEditBrarorenDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer l&apos;image de fond.
        /// </summary>
        public static string ChangeBackgroundImage {
            get {
                return ResourceManager.GetString("ChangeBackgroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez un contrôle :.
        /// </summary>
        public static string ConditionalRuleChoiceLabel {
            get {
                return ResourceManager.GetString("ConditionalRuleChoiceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrez une valeur (format accepté : {5};{0};{1};{2};{3})
        ///{6}{4}:.
        /// </summary>
        public static string ConstantRuleChoiceLabel {
            get {
                return ResourceManager.GetString("ConstantRuleChoiceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur mémorisée.
        /// </summary>
        public static string ConstantValue {
            get {
                return ResourceManager.GetString("ConstantValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Librairie de contrôles.
        /// </summary>
        public static string ControlLibrary {
            get {
                return ResourceManager.GetString("ControlLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez sur le bouton vert pour valider la sélection :.
        /// </summary>
        public static string ControlSelectorLabel {
            get {
                return ResourceManager.GetString("ControlSelectorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélecteur de contrôles.
        /// </summary>
        public static string ControlSelectorTitle {
            get {
                return ResourceManager.GetString("ControlSelectorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copie - de.
        /// </summary>
        public static string CopyOf {
            get {
                return ResourceManager.GetString("CopyOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de pages en cours.
        /// </summary>
        public static string CreatePage {
            get {
                return ResourceManager.GetString("CreatePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de pages.
        /// </summary>
        public static string CreatePageRequestCaption {
            get {
                return ResourceManager.GetString("CreatePageRequestCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création d&apos;ensembles de pages en cours.
        /// </summary>
        public static string CreatePageSet {
            get {
                return ResourceManager.GetString("CreatePageSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création d&apos;ensembles de pages.
        /// </summary>
        public static string CreatePageSetRequestCaption {
            get {
                return ResourceManager.GetString("CreatePageSetRequestCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boutons poussoirs.
        /// </summary>
        public static string CustomClientButton {
            get {
                return ResourceManager.GetString("CustomClientButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caméra.
        /// </summary>
        public static string CustomClientCameraViewer {
            get {
                return ResourceManager.GetString("CustomClientCameraViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Case à cocher.
        /// </summary>
        public static string CustomClientCheckBox {
            get {
                return ResourceManager.GetString("CustomClientCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dock.
        /// </summary>
        public static string CustomClientDock {
            get {
                return ResourceManager.GetString("CustomClientDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cercle.
        /// </summary>
        public static string CustomClientEllipse {
            get {
                return ResourceManager.GetString("CustomClientEllipse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image.
        /// </summary>
        public static string CustomClientImage {
            get {
                return ResourceManager.GetString("CustomClientImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Barre de progression.
        /// </summary>
        public static string CustomClientProgressBar {
            get {
                return ResourceManager.GetString("CustomClientProgressBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rectangle.
        /// </summary>
        public static string CustomClientRectangle {
            get {
                return ResourceManager.GetString("CustomClientRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bascule verticale.
        /// </summary>
        public static string CustomClientRockerButtonVertical {
            get {
                return ResourceManager.GetString("CustomClientRockerButtonVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bouton rond.
        /// </summary>
        public static string CustomClientRoundPushButton {
            get {
                return ResourceManager.GetString("CustomClientRoundPushButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Slider.
        /// </summary>
        public static string CustomClientSlider {
            get {
                return ResourceManager.GetString("CustomClientSlider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Slideswitch horizontal.
        /// </summary>
        public static string CustomClientSlideswitchHorizontal {
            get {
                return ResourceManager.GetString("CustomClientSlideswitchHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloc de texte.
        /// </summary>
        public static string CustomClientTextBlock {
            get {
                return ResourceManager.GetString("CustomClientTextBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boîte de texte.
        /// </summary>
        public static string CustomClientTextBox {
            get {
                return ResourceManager.GetString("CustomClientTextBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bouton de texte.
        /// </summary>
        public static string CustomClientTextButton {
            get {
                return ResourceManager.GetString("CustomClientTextButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Togglewitch horizontal.
        /// </summary>
        public static string CustomClientTogglewitchHorizontal {
            get {
                return ResourceManager.GetString("CustomClientTogglewitchHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer un paquet.
        /// </summary>
        public static string DeletePackage {
            get {
                return ResourceManager.GetString("DeletePackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle d&apos;interface matérielle (DeviceInterface).
        /// </summary>
        public static string DeviceInterfaceControl {
            get {
                return ResourceManager.GetString("DeviceInterfaceControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Librairie des interfaces matérielles (DeviceInterface).
        /// </summary>
        public static string DeviceInterfaceLibrary {
            get {
                return ResourceManager.GetString("DeviceInterfaceLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le périphérique n&apos;existe plus.
        /// </summary>
        public static string DeviceNotExists {
            get {
                return ResourceManager.GetString("DeviceNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de
        ///l&apos;interface matérielle en cours.
        /// </summary>
        public static string DICreation {
            get {
                return ResourceManager.GetString("DICreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Circonstances éditées différentes - Aucune édition possible.
        /// </summary>
        public static string Different {
            get {
                return ResourceManager.GetString("Different", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variateur.
        /// </summary>
        public static string Dimmer {
            get {
                return ResourceManager.GetString("Dimmer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Distribuer horizontalement.
        /// </summary>
        public static string DistributeHorizontal {
            get {
                return ResourceManager.GetString("DistributeHorizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Distribuer verticalement.
        /// </summary>
        public static string DistributeVertical {
            get {
                return ResourceManager.GetString("DistributeVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bouton.
        /// </summary>
        public static string DockButton {
            get {
                return ResourceManager.GetString("DockButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dock.
        /// </summary>
        public static string DockDefaultName {
            get {
                return ResourceManager.GetString("DockDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un dock doit être ajouté au minimum sur la page.
        /// </summary>
        public static string DockError {
            get {
                return ResourceManager.GetString("DockError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe de dock.
        /// </summary>
        public static string DockGroup {
            get {
                return ResourceManager.GetString("DockGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Menu.
        /// </summary>
        public static string DockMenu {
            get {
                return ResourceManager.GetString("DockMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bouton de menu.
        /// </summary>
        public static string DockMenuItem {
            get {
                return ResourceManager.GetString("DockMenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boîte de navigation.
        /// </summary>
        public static string DockNavigationBox {
            get {
                return ResourceManager.GetString("DockNavigationBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raccourci.
        /// </summary>
        public static string DockShortcut {
            get {
                return ResourceManager.GetString("DockShortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basculement vers le bas uniquement.
        /// </summary>
        public static string DownOnly {
            get {
                return ResourceManager.GetString("DownOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relâcher.
        /// </summary>
        public static string Drop {
            get {
                return ResourceManager.GetString("Drop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Edition Dock.
        /// </summary>
        public static string EditDock {
            get {
                return ResourceManager.GetString("EditDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Objet édité.
        /// </summary>
        public static string EditedObject {
            get {
                return ResourceManager.GetString("EditedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Edition.
        /// </summary>
        public static string Edition {
            get {
                return ResourceManager.GetString("Edition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun des champs ne doit être vraiment vide..
        /// </summary>
        public static string EmptyFields {
            get {
                return ResourceManager.GetString("EmptyFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est égale à.
        /// </summary>
        public static string EqualsTo {
            get {
                return ResourceManager.GetString("EqualsTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur par défaut est erronée.
        /// </summary>
        public static string ErroneousDefaultValue {
            get {
                return ResourceManager.GetString("ErroneousDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur de référence est erronée.
        /// </summary>
        public static string ErroneousReferenceValue {
            get {
                return ResourceManager.GetString("ErroneousReferenceValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur est erronée.
        /// </summary>
        public static string ErroneousValue {
            get {
                return ResourceManager.GetString("ErroneousValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Evénnements.
        /// </summary>
        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter.
        /// </summary>
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Faux.
        /// </summary>
        public static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        /// <summary>
        /// Localized resource similar to "Fill".
        /// </summary>
        public static string Fill {
            get {
                return ResourceManager.GetString("Fill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avancer.
        /// </summary>
        public static string Forward {
            get {
                return ResourceManager.GetString("Forward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aller à la page des paramètres.
        /// </summary>
        public static string GoToSettings {
            get {
                return ResourceManager.GetString("GoToSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de grille.
        /// </summary>
        public static string GridSize {
            get {
                return ResourceManager.GetString("GridSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Grouper.
        /// </summary>
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupage.
        /// </summary>
        public static string Grouping {
            get {
                return ResourceManager.GetString("Grouping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La hauteur est trop grande.
        /// </summary>
        public static string HeightToLarge {
            get {
                return ResourceManager.GetString("HeightToLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La hauteur est trop petite.
        /// </summary>
        public static string HeightToSmall {
            get {
                return ResourceManager.GetString("HeightToSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masquer le dock sur les pages.
        /// </summary>
        public static string HideDockOnPage {
            get {
                return ResourceManager.GetString("HideDockOnPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cacher la grille.
        /// </summary>
        public static string HideGrid {
            get {
                return ResourceManager.GetString("HideGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est supérieur ou égale à.
        /// </summary>
        public static string HigherOrEquals {
            get {
                return ResourceManager.GetString("HigherOrEquals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est supérieur à.
        /// </summary>
        public static string HigherThan {
            get {
                return ResourceManager.GetString("HigherThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de l&apos;IHM en cours.
        /// </summary>
        public static string HMICreation {
            get {
                return ResourceManager.GetString("HMICreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de la création de l&apos;interface Homme-Machine.
        /// </summary>
        public static string HMICreationError {
            get {
                return ResourceManager.GetString("HMICreationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec lors de la suppression de l&apos;IHM.
        /// </summary>
        public static string HMIDeletionError {
            get {
                return ResourceManager.GetString("HMIDeletionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IHM.
        /// </summary>
        public static string HMIInfo {
            get {
                return ResourceManager.GetString("HMIInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horizontal.
        /// </summary>
        public static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout du dock en cours.
        /// </summary>
        public static string InsertDock {
            get {
                return ResourceManager.GetString("InsertDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est configuré à.
        /// </summary>
        public static string IsSetTo {
            get {
                return ResourceManager.GetString("IsSetTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saut.
        /// </summary>
        public static string Jump {
            get {
                return ResourceManager.GetString("Jump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gauche.
        /// </summary>
        public static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Librairies.
        /// </summary>
        public static string Libraries {
            get {
                return ResourceManager.GetString("Libraries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lié.
        /// </summary>
        public static string Linked {
            get {
                return ResourceManager.GetString("Linked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez un contrôle valide:.
        /// </summary>
        public static string LinkRuleChoiceLabel {
            get {
                return ResourceManager.GetString("LinkRuleChoiceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement en cours.
        /// </summary>
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le chargement de l&apos;interface a échoué.
        /// </summary>
        public static string LoadingPageError {
            get {
                return ResourceManager.GetString("LoadingPageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est inférieur ou égale à.
        /// </summary>
        public static string LowerOrEquals {
            get {
                return ResourceManager.GetString("LowerOrEquals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est inférieur à.
        /// </summary>
        public static string LowerThan {
            get {
                return ResourceManager.GetString("LowerThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Circonstances éditées différentes - Co-Edition seulement.
        /// </summary>
        public static string ManyEditedObjects {
            get {
                return ResourceManager.GetString("ManyEditedObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Média.
        /// </summary>
        public static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Divers.
        /// </summary>
        public static string Misc {
            get {
                return ResourceManager.GetString("Misc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune action n&apos;est disponible pour cet appareil.
        /// </summary>
        public static string NoAvailableAction {
            get {
                return ResourceManager.GetString("NoAvailableAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun objet édité - Aucune édition possible.
        /// </summary>
        public static string NoEditedObjects {
            get {
                return ResourceManager.GetString("NoEditedObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun.
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune page trouvée.
        /// </summary>
        public static string NoPageFound {
            get {
                return ResourceManager.GetString("NoPageFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non lié.
        /// </summary>
        public static string NotLinked {
            get {
                return ResourceManager.GetString("NotLinked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actions sur chargement.
        /// </summary>
        public static string OnLoadActions {
            get {
                return ResourceManager.GetString("OnLoadActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actions sur déchargement.
        /// </summary>
        public static string OnUnloadActions {
            get {
                return ResourceManager.GetString("OnUnloadActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ordre.
        /// </summary>
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la mise en ordre.
        /// </summary>
        public static string OrderingError {
            get {
                return ResourceManager.GetString("OrderingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Orientation.
        /// </summary>
        public static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description :.
        /// </summary>
        public static string PackageDescription {
            get {
                return ResourceManager.GetString("PackageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom :.
        /// </summary>
        public static string PackageName {
            get {
                return ResourceManager.GetString("PackageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de l&apos;ajout de la page.
        /// </summary>
        public static string PageAddingError {
            get {
                return ResourceManager.GetString("PageAddingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La page ne peut être fermée.
        /// </summary>
        public static string PageClosingError {
            get {
                return ResourceManager.GetString("PageClosingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de l&apos;interface en cours.
        /// </summary>
        public static string PageCreation {
            get {
                return ResourceManager.GetString("PageCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec d&apos;affichage de la page.
        /// </summary>
        public static string PageDisplayingError {
            get {
                return ResourceManager.GetString("PageDisplayingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conteneurs de page.
        /// </summary>
        public static string PageGroupControl {
            get {
                return ResourceManager.GetString("PageGroupControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface.
        /// </summary>
        public static string PageInfo {
            get {
                return ResourceManager.GetString("PageInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La page a déjà été ouverte ou une lecture en cours.
        /// </summary>
        public static string PageOpeningError {
            get {
                return ResourceManager.GetString("PageOpeningError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de la suppression de page.
        /// </summary>
        public static string PageRemovingError {
            get {
                return ResourceManager.GetString("PageRemovingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec de l&apos;ajout de l&apos;IHM.
        /// </summary>
        public static string PagesetAddingError {
            get {
                return ResourceManager.GetString("PagesetAddingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ensemble de pages.
        /// </summary>
        public static string PageSetInfo {
            get {
                return ResourceManager.GetString("PageSetInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;ensemble de page repérée ne peut être supprimée.
        /// </summary>
        public static string PagesetRemovingError {
            get {
                return ResourceManager.GetString("PagesetRemovingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conteneur.
        /// </summary>
        public static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification.
        /// </summary>
        public static string PDAuthentification {
            get {
                return ResourceManager.GetString("PDAuthentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrière plan.
        /// </summary>
        public static string PDBackground {
            get {
                return ResourceManager.GetString("PDBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image de fond.
        /// </summary>
        public static string PDBackgroundImage {
            get {
                return ResourceManager.GetString("PDBackgroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source de l&apos;image de fond.
        /// </summary>
        public static string PDBackGroundImageSource {
            get {
                return ResourceManager.GetString("PDBackGroundImageSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gras.
        /// </summary>
        public static string PDBold {
            get {
                return ResourceManager.GetString("PDBold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur de bordure.
        /// </summary>
        public static string PDBorderBrush {
            get {
                return ResourceManager.GetString("PDBorderBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode de boutonage.
        /// </summary>
        public static string PDButtonMode {
            get {
                return ResourceManager.GetString("PDButtonMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de la caméra.
        /// </summary>
        public static string PDCameraName {
            get {
                return ResourceManager.GetString("PDCameraName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coché.
        /// </summary>
        public static string PDChecked {
            get {
                return ResourceManager.GetString("PDChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Base de l&apos;interface.
        /// </summary>
        public static string PDDeviceBaseType {
            get {
                return ResourceManager.GetString("PDDeviceBaseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de l&apos;interface.
        /// </summary>
        public static string PDDeviceName {
            get {
                return ResourceManager.GetString("PDDeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Police.
        /// </summary>
        public static string PDFont {
            get {
                return ResourceManager.GetString("PDFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Famille de la police.
        /// </summary>
        public static string PDFontFamily {
            get {
                return ResourceManager.GetString("PDFontFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de la police.
        /// </summary>
        public static string PDFontSize {
            get {
                return ResourceManager.GetString("PDFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur du premier plan.
        /// </summary>
        public static string PDForeground {
            get {
                return ResourceManager.GetString("PDForeground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur du texte.
        /// </summary>
        public static string PDForegroundText {
            get {
                return ResourceManager.GetString("PDForegroundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fréquence d&apos;affichage.
        /// </summary>
        public static string PDFPS {
            get {
                return ResourceManager.GetString("PDFPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom externe.
        /// </summary>
        public static string PDFriendlyName {
            get {
                return ResourceManager.GetString("PDFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hauteur.
        /// </summary>
        public static string PDHeight {
            get {
                return ResourceManager.GetString("PDHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source de l&apos;image.
        /// </summary>
        public static string PDImageSource {
            get {
                return ResourceManager.GetString("PDImageSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélecteur de source d&apos;image.
        /// </summary>
        public static string PDImageSourceSelector {
            get {
                return ResourceManager.GetString("PDImageSourceSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur intérieure.
        /// </summary>
        public static string PDInnerColorBrush {
            get {
                return ResourceManager.GetString("PDInnerColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervalle.
        /// </summary>
        public static string PDInterval {
            get {
                return ResourceManager.GetString("PDInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP.
        /// </summary>
        public static string PDIP {
            get {
                return ResourceManager.GetString("PDIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visibilité du dock.
        /// </summary>
        public static string PDIsDockVisible {
            get {
                return ResourceManager.GetString("PDIsDockVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activé.
        /// </summary>
        public static string PDIsEnabled {
            get {
                return ResourceManager.GetString("PDIsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Italique.
        /// </summary>
        public static string PDItalic {
            get {
                return ResourceManager.GetString("PDItalic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur des LED allumées.
        /// </summary>
        public static string PDLEDOnColorBrush {
            get {
                return ResourceManager.GetString("PDLEDOnColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Objet lié.
        /// </summary>
        public static string PDLinkedObject {
            get {
                return ResourceManager.GetString("PDLinkedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position.
        /// </summary>
        public static string PDLocation {
            get {
                return ResourceManager.GetString("PDLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte inactif.
        /// </summary>
        public static string PDOffText {
            get {
                return ResourceManager.GetString("PDOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte actif.
        /// </summary>
        public static string PDOnText {
            get {
                return ResourceManager.GetString("PDOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opacité.
        /// </summary>
        public static string PDOpacityValue {
            get {
                return ResourceManager.GetString("PDOpacityValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Orientation.
        /// </summary>
        public static string PDOrientationWay {
            get {
                return ResourceManager.GetString("PDOrientationWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur extérieure.
        /// </summary>
        public static string PDOuterColorBrush {
            get {
                return ResourceManager.GetString("PDOuterColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string PDPassword {
            get {
                return ResourceManager.GetString("PDPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port.
        /// </summary>
        public static string PDPort {
            get {
                return ResourceManager.GetString("PDPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position X.
        /// </summary>
        public static string PDPosX {
            get {
                return ResourceManager.GetString("PDPosX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Y.
        /// </summary>
        public static string PDPosY {
            get {
                return ResourceManager.GetString("PDPosY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille.
        /// </summary>
        public static string PDSize {
            get {
                return ResourceManager.GetString("PDSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Étirement.
        /// </summary>
        public static string PDStretch {
            get {
                return ResourceManager.GetString("PDStretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Direction de l&apos;étirement.
        /// </summary>
        public static string PDStretchDirection {
            get {
                return ResourceManager.GetString("PDStretchDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trait.
        /// </summary>
        public static string PDStroke {
            get {
                return ResourceManager.GetString("PDStroke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épaisseur du trait.
        /// </summary>
        public static string PDStrokeThickness {
            get {
                return ResourceManager.GetString("PDStrokeThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte.
        /// </summary>
        public static string PDText {
            get {
                return ResourceManager.GetString("PDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alignement du texte.
        /// </summary>
        public static string PDTextAlignement {
            get {
                return ResourceManager.GetString("PDTextAlignement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souligné.
        /// </summary>
        public static string PDUnderlined {
            get {
                return ResourceManager.GetString("PDUnderlined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string PDUserName {
            get {
                return ResourceManager.GetString("PDUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur du slider.
        /// </summary>
        public static string PDValue {
            get {
                return ResourceManager.GetString("PDValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visibilité.
        /// </summary>
        public static string PDVisible {
            get {
                return ResourceManager.GetString("PDVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur.
        /// </summary>
        public static string PDWidth {
            get {
                return ResourceManager.GetString("PDWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification.
        /// </summary>
        public static string PNAuthentification {
            get {
                return ResourceManager.GetString("PNAuthentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrière-plan.
        /// </summary>
        public static string PNBackground {
            get {
                return ResourceManager.GetString("PNBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image de fond.
        /// </summary>
        public static string PNBackgroundImage {
            get {
                return ResourceManager.GetString("PNBackgroundImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source de l&apos;image de fond.
        /// </summary>
        public static string PNBackGroundImageSource {
            get {
                return ResourceManager.GetString("PNBackGroundImageSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gras.
        /// </summary>
        public static string PNBold {
            get {
                return ResourceManager.GetString("PNBold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur du cadre.
        /// </summary>
        public static string PNBorderBrush {
            get {
                return ResourceManager.GetString("PNBorderBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode de bouton.
        /// </summary>
        public static string PNButtonMode {
            get {
                return ResourceManager.GetString("PNButtonMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de la caméra.
        /// </summary>
        public static string PNCameraName {
            get {
                return ResourceManager.GetString("PNCameraName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coché.
        /// </summary>
        public static string PNChecked {
            get {
                return ResourceManager.GetString("PNChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Base de l&apos;interface.
        /// </summary>
        public static string PNDeviceBaseType {
            get {
                return ResourceManager.GetString("PNDeviceBaseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de l&apos;interface.
        /// </summary>
        public static string PNDeviceName {
            get {
                return ResourceManager.GetString("PNDeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Police.
        /// </summary>
        public static string PNFont {
            get {
                return ResourceManager.GetString("PNFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Famille de la police.
        /// </summary>
        public static string PNFontFamily {
            get {
                return ResourceManager.GetString("PNFontFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de la police.
        /// </summary>
        public static string PNFontSize {
            get {
                return ResourceManager.GetString("PNFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur du premier plan.
        /// </summary>
        public static string PNForeground {
            get {
                return ResourceManager.GetString("PNForeground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur du texte.
        /// </summary>
        public static string PNForegroundText {
            get {
                return ResourceManager.GetString("PNForegroundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fréquence d&apos;affichage.
        /// </summary>
        public static string PNFPS {
            get {
                return ResourceManager.GetString("PNFPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom externe.
        /// </summary>
        public static string PNFriendlyName {
            get {
                return ResourceManager.GetString("PNFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hauteur.
        /// </summary>
        public static string PNHeight {
            get {
                return ResourceManager.GetString("PNHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source de l&apos;image.
        /// </summary>
        public static string PNImageSource {
            get {
                return ResourceManager.GetString("PNImageSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélecteur de source d&apos;image.
        /// </summary>
        public static string PNImageSourceSelector {
            get {
                return ResourceManager.GetString("PNImageSourceSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur de fond.
        /// </summary>
        public static string PNInnerColorBrush {
            get {
                return ResourceManager.GetString("PNInnerColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervalle.
        /// </summary>
        public static string PNInterval {
            get {
                return ResourceManager.GetString("PNInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP.
        /// </summary>
        public static string PNIP {
            get {
                return ResourceManager.GetString("PNIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visibilité du dock.
        /// </summary>
        public static string PNIsDockVisible {
            get {
                return ResourceManager.GetString("PNIsDockVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activé.
        /// </summary>
        public static string PNIsEnabled {
            get {
                return ResourceManager.GetString("PNIsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Italique.
        /// </summary>
        public static string PNItalic {
            get {
                return ResourceManager.GetString("PNItalic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur des LED allumées.
        /// </summary>
        public static string PNLEDOnColorBrush {
            get {
                return ResourceManager.GetString("PNLEDOnColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Objet lié.
        /// </summary>
        public static string PNLinkedObject {
            get {
                return ResourceManager.GetString("PNLinkedObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position.
        /// </summary>
        public static string PNLocation {
            get {
                return ResourceManager.GetString("PNLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte inactif.
        /// </summary>
        public static string PNOffText {
            get {
                return ResourceManager.GetString("PNOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte actif.
        /// </summary>
        public static string PNOnText {
            get {
                return ResourceManager.GetString("PNOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opacité.
        /// </summary>
        public static string PNOpacityValue {
            get {
                return ResourceManager.GetString("PNOpacityValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horizontal ou vertical.
        /// </summary>
        public static string PNOrientationWay {
            get {
                return ResourceManager.GetString("PNOrientationWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur extérieure.
        /// </summary>
        public static string PNOuterColorBrush {
            get {
                return ResourceManager.GetString("PNOuterColorBrush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string PNPassword {
            get {
                return ResourceManager.GetString("PNPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port.
        /// </summary>
        public static string PNPort {
            get {
                return ResourceManager.GetString("PNPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position X.
        /// </summary>
        public static string PNPosX {
            get {
                return ResourceManager.GetString("PNPosX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position Y.
        /// </summary>
        public static string PNPosY {
            get {
                return ResourceManager.GetString("PNPosY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille.
        /// </summary>
        public static string PNSize {
            get {
                return ResourceManager.GetString("PNSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Étirement.
        /// </summary>
        public static string PNStretch {
            get {
                return ResourceManager.GetString("PNStretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Direction de l&apos;étirement.
        /// </summary>
        public static string PNStretchDirection {
            get {
                return ResourceManager.GetString("PNStretchDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trait.
        /// </summary>
        public static string PNStroke {
            get {
                return ResourceManager.GetString("PNStroke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épaisseur du trait.
        /// </summary>
        public static string PNStrokeThickness {
            get {
                return ResourceManager.GetString("PNStrokeThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte.
        /// </summary>
        public static string PNText {
            get {
                return ResourceManager.GetString("PNText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alignement du texte.
        /// </summary>
        public static string PNTextAlignment {
            get {
                return ResourceManager.GetString("PNTextAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souligné.
        /// </summary>
        public static string PNUnderlined {
            get {
                return ResourceManager.GetString("PNUnderlined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur.
        /// </summary>
        public static string PNUserName {
            get {
                return ResourceManager.GetString("PNUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur du slider.
        /// </summary>
        public static string PNValue {
            get {
                return ResourceManager.GetString("PNValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visibilité.
        /// </summary>
        public static string PNVisible {
            get {
                return ResourceManager.GetString("PNVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur.
        /// </summary>
        public static string PNWidth {
            get {
                return ResourceManager.GetString("PNWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le Dock.
        /// </summary>
        public static string RemoveDock {
            get {
                return ResourceManager.GetString("RemoveDock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string RemoveHmi {
            get {
                return ResourceManager.GetString("RemoveHmi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de l&apos;interface &quot;.
        /// </summary>
        public static string RemoveHMIRequestBegin {
            get {
                return ResourceManager.GetString("RemoveHMIRequestBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression d&apos;interface.
        /// </summary>
        public static string RemoveHMIRequestCaption {
            get {
                return ResourceManager.GetString("RemoveHMIRequestCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot; ?.
        /// </summary>
        public static string RemoveHMIRequestEnd {
            get {
                return ResourceManager.GetString("RemoveHMIRequestEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le(s) page(s).
        /// </summary>
        public static string RemovePage {
            get {
                return ResourceManager.GetString("RemovePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de la page &quot;.
        /// </summary>
        public static string RemovePageRequestBegin {
            get {
                return ResourceManager.GetString("RemovePageRequestBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de page.
        /// </summary>
        public static string RemovePageRequestCaption {
            get {
                return ResourceManager.GetString("RemovePageRequestCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot; ?.
        /// </summary>
        public static string RemovePageRequestEnd {
            get {
                return ResourceManager.GetString("RemovePageRequestEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le(s) ensemble(s) de page(s).
        /// </summary>
        public static string RemovePageSet {
            get {
                return ResourceManager.GetString("RemovePageSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression d&apos;un ensemble de page &quot;.
        /// </summary>
        public static string RemovePageSetRequestBegin {
            get {
                return ResourceManager.GetString("RemovePageSetRequestBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de jeu de page.
        /// </summary>
        public static string RemovePageSetRequestCaption {
            get {
                return ResourceManager.GetString("RemovePageSetRequestCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot; ?.
        /// </summary>
        public static string RemovePageSetRequestEnd {
            get {
                return ResourceManager.GetString("RemovePageSetRequestEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du redimensionnement.
        /// </summary>
        public static string ResizingError {
            get {
                return ResourceManager.GetString("ResizingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Droite.
        /// </summary>
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Evénements.
        /// </summary>
        public static string RootEventNode {
            get {
                return ResourceManager.GetString("RootEventNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder ?.
        /// </summary>
        public static string SaveRequest {
            get {
                return ResourceManager.GetString("SaveRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le contrôle doit être sélectionné au préalable.
        /// </summary>
        public static string SelectTreeNodeMsg {
            get {
                return ResourceManager.GetString("SelectTreeNodeMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séquence.
        /// </summary>
        public static string SequenceName {
            get {
                return ResourceManager.GetString("SequenceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Définir comme la page principale.
        /// </summary>
        public static string SetAsDefaultPage {
            get {
                return ResourceManager.GetString("SetAsDefaultPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dessin.
        /// </summary>
        public static string Shape {
            get {
                return ResourceManager.GetString("Shape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher le dock sur les pages.
        /// </summary>
        public static string ShowDockOnPage {
            get {
                return ResourceManager.GetString("ShowDockOnPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher la grille.
        /// </summary>
        public static string ShowGrid {
            get {
                return ResourceManager.GetString("ShowGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Redimensionnement.
        /// </summary>
        public static string Sizing {
            get {
                return ResourceManager.GetString("Sizing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La page sera fermée.
        /// </summary>
        public static string TabClosing {
            get {
                return ResourceManager.GetString("TabClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec &quot; &quot; de fermeture des onglets.
        /// </summary>
        public static string TabClosingError {
            get {
                return ResourceManager.GetString("TabClosingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cible.
        /// </summary>
        public static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cible de page.
        /// </summary>
        public static string TargetType {
            get {
                return ResourceManager.GetString("TargetType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Localized resource similar to "Text".
        /// </summary>
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps d&apos;attente en ms.
        /// </summary>
        public static string Timeout {
            get {
                return ResourceManager.GetString("Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrière plan.
        /// </summary>
        public static string ToBack {
            get {
                return ResourceManager.GetString("ToBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Premier plan.
        /// </summary>
        public static string ToFront {
            get {
                return ResourceManager.GetString("ToFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bascule.
        /// </summary>
        public static string Toggle {
            get {
                return ResourceManager.GetString("Toggle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Haut.
        /// </summary>
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vrai.
        /// </summary>
        public static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à .
        /// </summary>
        public static string UCStudioAddHMI {
            get {
                return ResourceManager.GetString("UCStudioAddHMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter la page.
        /// </summary>
        public static string UCStudioAddPage {
            get {
                return ResourceManager.GetString("UCStudioAddPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un ensemble de page.
        /// </summary>
        public static string UCStudioAddPageSet {
            get {
                return ResourceManager.GetString("UCStudioAddPageSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer une interface.
        /// </summary>
        public static string UCStudioRemoveHMI {
            get {
                return ResourceManager.GetString("UCStudioRemoveHMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer la page.
        /// </summary>
        public static string UCStudioRemovePage {
            get {
                return ResourceManager.GetString("UCStudioRemovePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer cet ensemble de pages.
        /// </summary>
        public static string UCStudioRemovePageSet {
            get {
                return ResourceManager.GetString("UCStudioRemovePageSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder une interface.
        /// </summary>
        public static string UCStudioSaveHMI {
            get {
                return ResourceManager.GetString("UCStudioSaveHMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dégrouper.
        /// </summary>
        public static string Ungroup {
            get {
                return ResourceManager.GetString("Ungroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uniforme.
        /// </summary>
        public static string Uniform {
            get {
                return ResourceManager.GetString("Uniform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uniforme au remplissage.
        /// </summary>
        public static string UniformToFill {
            get {
                return ResourceManager.GetString("UniformToFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer une interface BRAROREN.
        /// </summary>
        public static string UnremovableDI {
            get {
                return ResourceManager.GetString("UnremovableDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer une interface d&apos;une interface origine.
        /// </summary>
        public static string UnremovableHMI {
            get {
                return ResourceManager.GetString("UnremovableHMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basculement vers le haut uniquement.
        /// </summary>
        public static string UpOnly {
            get {
                return ResourceManager.GetString("UpOnly", resourceCulture);
            }
        }
        
        /// <summary>
        /// Localized resource similar to "Valider".
        /// </summary>
        public static string Validate {
            get {
                return ResourceManager.GetString("Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vertical.
        /// </summary>
        public static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La largeur est trop grande.
        /// </summary>
        public static string WidthToLarge {
            get {
                return ResourceManager.GetString("WidthToLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La largeur est trop petite.
        /// </summary>
        public static string WidthToSmall {
            get {
                return ResourceManager.GetString("WidthToSmall", resourceCulture);
            }
        }
    }
}
