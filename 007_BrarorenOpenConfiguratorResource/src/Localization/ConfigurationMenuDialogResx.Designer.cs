namespace Braroren.Open.Configurator.Resources.Localization {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConfigurationMenuDialogResx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigurationMenuDialogResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.ConfigurationMenuDialogResx", typeof(ConfigurationMenuDialogResx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Code d&apos;activation .
        /// </summary>
        public static string ActivationCode {
            get {
                return ResourceManager.GetString("ActivationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;activation du portail.
        ///Vérifiez vos paramètres..
        /// </summary>
        public static string ActivationCodeError {
            get {
                return ResourceManager.GetString("ActivationCodeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation du portail réussie..
        /// </summary>
        public static string ActivationDoneMsg {
            get {
                return ResourceManager.GetString("ActivationDoneMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez paramètres d&apos;ACTIVATION du portail..
        /// </summary>
        public static string ActivationParameters {
            get {
                return ResourceManager.GetString("ActivationParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter .
        /// </summary>
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un contact.
        /// </summary>
        public static string AddContact {
            get {
                return ResourceManager.GetString("AddContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP.
        /// </summary>
        public static string AddressConfiguration {
            get {
                return ResourceManager.GetString("AddressConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DNS. auxiliaire :.
        /// </summary>
        public static string AlternateDNS {
            get {
                return ResourceManager.GetString("AlternateDNS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour automatique.
        /// </summary>
        public static string AutoUpdate {
            get {
                return ResourceManager.GetString("AutoUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boot.
        /// </summary>
        public static string BootVersion {
            get {
                return ResourceManager.GetString("BootVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez l&apos;adresse, le port, le code d&apos;accès.
        /// </summary>
        public static string CheckAddressPort {
            get {
                return ResourceManager.GetString("CheckAddressPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez le login et le mot de passe du serveur SMTP..
        /// </summary>
        public static string CheckLoginPwd {
            get {
                return ResourceManager.GetString("CheckLoginPwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez les paramètres..
        /// </summary>
        public static string CheckParameters {
            get {
                return ResourceManager.GetString("CheckParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez l&apos;adresse SMTP d&apos;émission..
        /// </summary>
        public static string CheckSenderAddress {
            get {
                return ResourceManager.GetString("CheckSenderAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse.
        /// </summary>
        public static string ClockAddress {
            get {
                return ResourceManager.GetString("ClockAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse date.
        /// </summary>
        public static string ClockAddressDate {
            get {
                return ResourceManager.GetString("ClockAddressDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse heure.
        /// </summary>
        public static string ClockAddressTime {
            get {
                return ResourceManager.GetString("ClockAddressTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horloge domotique.
        /// </summary>
        public static string ClockConfiguration {
            get {
                return ResourceManager.GetString("ClockConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fréquence d&apos;émission.
        /// </summary>
        public static string ClockFrequency {
            get {
                return ResourceManager.GetString("ClockFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de Groupes adresse date et heure.
        /// </summary>
        public static string ClockSendingFormatOneAddress {
            get {
                return ResourceManager.GetString("ClockSendingFormatOneAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de Groupes adresse date et adresse heure.
        /// </summary>
        public static string ClockSendingFormatTwoAddresses {
            get {
                return ResourceManager.GetString("ClockSendingFormatTwoAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode d&apos;émission.
        /// </summary>
        public static string ClockSendingMode {
            get {
                return ResourceManager.GetString("ClockSendingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi de la date et de l&apos;heure vers le réseau EIB / KNX.
        /// </summary>
        public static string ClockSettingsDescription {
            get {
                return ResourceManager.GetString("ClockSettingsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages du serveur.
        /// </summary>
        public static string ConfigurationOfServer {
            get {
                return ResourceManager.GetString("ConfigurationOfServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresses IP du serveur.
        /// </summary>
        public static string ConfigureAddress {
            get {
                return ResourceManager.GetString("ConfigureAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horloge EIB / KNX.
        /// </summary>
        public static string ConfigureClock {
            get {
                return ResourceManager.GetString("ConfigureClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actions.
        /// </summary>
        public static string ConfigureConnection {
            get {
                return ResourceManager.GetString("ConfigureConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté.
        /// </summary>
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de connexion.
        /// </summary>
        public static string ConnectionDate {
            get {
                return ResourceManager.GetString("ConnectionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information de connexion.
        /// </summary>
        public static string ConnectionInformation {
            get {
                return ResourceManager.GetString("ConnectionInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contact .
        /// </summary>
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contacts.
        /// </summary>
        public static string ContactConfiguration {
            get {
                return ResourceManager.GetString("ContactConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carnet d&apos;adresse.
        /// </summary>
        public static string ContactConfigurationTitle {
            get {
                return ResourceManager.GetString("ContactConfigurationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contacts.
        ///.
        /// </summary>
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Symbole de la devise.
        /// </summary>
        public static string CurrencySymbol {
            get {
                return ResourceManager.GetString("CurrencySymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur actuelle.
        /// </summary>
        public static string CurrentValueColumn {
            get {
                return ResourceManager.GetString("CurrentValueColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espace disque occupé.
        /// </summary>
        public static string DataBaseSize {
            get {
                return ResourceManager.GetString("DataBaseSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateAndTime {
            get {
                return ResourceManager.GetString("DateAndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date et heure.
        /// </summary>
        public static string DateConfiguration {
            get {
                return ResourceManager.GetString("DateConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Éphémérides.
        /// </summary>
        public static string DateEphemeridesConfiguration {
            get {
                return ResourceManager.GetString("DateEphemeridesConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages de l&apos;échéancier.
        /// </summary>
        public static string DateEphemeridesConfigurationDescription {
            get {
                return ResourceManager.GetString("DateEphemeridesConfigurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date et heure.
        /// </summary>
        public static string DateTimeFormTitle {
            get {
                return ResourceManager.GetString("DateTimeFormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Passerelle par défaut:.
        /// </summary>
        public static string DefaultGateway {
            get {
                return ResourceManager.GetString("DefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer un contact.
        /// </summary>
        public static string DeleteContact {
            get {
                return ResourceManager.GetString("DeleteContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez saisir une unité monétaire..
        /// </summary>
        public static string EmptyCurrencyError {
            get {
                return ResourceManager.GetString("EmptyCurrencyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez saisir un coefficient de conversion..
        /// </summary>
        public static string EmptyGasCoefError {
            get {
                return ResourceManager.GetString("EmptyGasCoefError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez saisir un serveur SNTP..
        /// </summary>
        public static string EmptySNTPError {
            get {
                return ResourceManager.GetString("EmptySNTPError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Protocole de chiffrement.
        /// </summary>
        public static string EncryptionProtocol {
            get {
                return ResourceManager.GetString("EncryptionProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Automatique.
        /// </summary>
        public static string EncryptionProtocol_Automatic {
            get {
                return ResourceManager.GetString("EncryptionProtocol_Automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun.
        /// </summary>
        public static string EncryptionProtocol_None {
            get {
                return ResourceManager.GetString("EncryptionProtocol_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SSL.
        /// </summary>
        public static string EncryptionProtocol_SSL {
            get {
                return ResourceManager.GetString("EncryptionProtocol_SSL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TLS.
        /// </summary>
        public static string EncryptionProtocol_TLS {
            get {
                return ResourceManager.GetString("EncryptionProtocol_TLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tester la connexion au serveur SMTP.
        /// </summary>
        public static string EndSmtpTest {
            get {
                return ResourceManager.GetString("EndSmtpTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échéancier.
        /// </summary>
        public static string EphemerideConfiguration {
            get {
                return ResourceManager.GetString("EphemerideConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;envoi du mail de test..
        /// </summary>
        public static string ErrorDuringSendingMail {
            get {
                return ResourceManager.GetString("ErrorDuringSendingMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création du mail..
        /// </summary>
        public static string ErrorMessageCreation {
            get {
                return ResourceManager.GetString("ErrorMessageCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreurs.
        /// </summary>
        public static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à .### (24 chiffres après la virgule).
        /// </summary>
        public static string GasCoefFormat {
            get {
                return ResourceManager.GetString("GasCoefFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coefficient de conversion du gaz .
        /// </summary>
        public static string GasConversionFactor {
            get {
                return ResourceManager.GetString("GasConversionFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information Horaire.
        /// </summary>
        public static string InternetTimeLabel {
            get {
                return ResourceManager.GetString("InternetTimeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP non valide.
        /// </summary>
        public static string InvalidIPAddress {
            get {
                return ResourceManager.GetString("InvalidIPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse mail non valide:.
        /// </summary>
        public static string InvalidMailAddress {
            get {
                return ResourceManager.GetString("InvalidMailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse IP.
        /// </summary>
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à KNX.
        /// </summary>
        public static string KNXClock {
            get {
                return ResourceManager.GetString("KNXClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer l&apos;horloge.
        /// </summary>
        public static string KNXClockEnable {
            get {
                return ResourceManager.GetString("KNXClockEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion KNX.
        /// </summary>
        public static string KNXConnection {
            get {
                return ResourceManager.GetString("KNXConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configure l&apos;interface domotique KNX.
        /// </summary>
        public static string KNXDescription {
            get {
                return ResourceManager.GetString("KNXDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exploration locale.
        /// </summary>
        public static string LANConnection {
            get {
                return ResourceManager.GetString("LANConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages de la détection d&apos;adresses IP.
        /// </summary>
        public static string LANDescription {
            get {
                return ResourceManager.GetString("LANDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Limitations.
        /// </summary>
        public static string Limitations {
            get {
                return ResourceManager.GetString("Limitations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur limite.
        /// </summary>
        public static string LimitColumn {
            get {
                return ResourceManager.GetString("LimitColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse MAC.
        /// </summary>
        public static string MacAddress {
            get {
                return ResourceManager.GetString("MacAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration des mails.
        /// </summary>
        public static string MailConfiguration {
            get {
                return ResourceManager.GetString("MailConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de contacts.
        /// </summary>
        public static string MailContacts {
            get {
                return ResourceManager.GetString("MailContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de contacts destinaires.
        /// </summary>
        public static string MailContactsDescription {
            get {
                return ResourceManager.GetString("MailContactsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse Mail du destinataire:.
        /// </summary>
        public static string MailSendTo {
            get {
                return ResourceManager.GetString("MailSendTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse Mail de l&apos;émetteur:.
        /// </summary>
        public static string MailSendToSender {
            get {
                return ResourceManager.GetString("MailSendToSender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce Mail a pour but de tester la connexion au serveur SMTP..
        /// </summary>
        public static string MailTestBody {
            get {
                return ResourceManager.GetString("MailTestBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mail de test.
        /// </summary>
        public static string MailTestSubject {
            get {
                return ResourceManager.GetString("MailTestSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi d&apos;un mail de test..
        /// </summary>
        public static string MailTitle {
            get {
                return ResourceManager.GetString("MailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour manuelle.
        /// </summary>
        public static string ManualUpdate {
            get {
                return ResourceManager.GetString("ManualUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de contacts maximum a été atteint..
        /// </summary>
        public static string MaxContactReached {
            get {
                return ResourceManager.GetString("MaxContactReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archives max.
        /// </summary>
        public static string MaxNumberOfArchives {
            get {
                return ResourceManager.GetString("MaxNumberOfArchives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caméras max.
        /// </summary>
        public static string MaxNumberOfCameras {
            get {
                return ResourceManager.GetString("MaxNumberOfCameras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clients max.
        /// </summary>
        public static string MaxNumberOfClients {
            get {
                return ResourceManager.GetString("MaxNumberOfClients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contacts max.
        /// </summary>
        public static string MaxNumberOfContacts {
            get {
                return ResourceManager.GetString("MaxNumberOfContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appareils max.
        /// </summary>
        public static string MaxNumberOfDevices {
            get {
                return ResourceManager.GetString("MaxNumberOfDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes max.
        /// </summary>
        public static string MaxNumberOfGroups {
            get {
                return ResourceManager.GetString("MaxNumberOfGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures max.
        /// </summary>
        public static string MaxNumberOfMeasures {
            get {
                return ResourceManager.GetString("MaxNumberOfMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profils max.
        /// </summary>
        public static string MaxNumberOfProfiles {
            get {
                return ResourceManager.GetString("MaxNumberOfProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séquences max.
        /// </summary>
        public static string MaxNumberOfSequences {
            get {
                return ResourceManager.GetString("MaxNumberOfSequences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier .
        /// </summary>
        public static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier un contact.
        /// </summary>
        public static string ModifyContact {
            get {
                return ResourceManager.GetString("ModifyContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Netbios.
        /// </summary>
        public static string NetbiosConfiguration {
            get {
                return ResourceManager.GetString("NetbiosConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre nom a déjà été enregistré sur le réseau.
        ///Veuillez choisir un autre nom..
        /// </summary>
        public static string NetbiosErrorAlreadyExists {
            get {
                return ResourceManager.GetString("NetbiosErrorAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce nom n&apos;est pas autorisé.
        ///Veuillez en choisir un autre.
        ///
        ///Limitation:
        ///Les caractères suivants ne sont pas autorisés:
        ///~@ *+=:|/\&lt;&gt;.?&apos;&quot;Espace      [&apos;~&apos; = Alt-Gr 2]
        ///.
        /// </summary>
        public static string NetbiosErrorInvalid {
            get {
                return ResourceManager.GetString("NetbiosErrorInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous sommes désolés.
        ///Votre nom n&apos;est pas pris en charge dans ce réseau..
        /// </summary>
        public static string NetbiosErrorNotImplementedBSP {
            get {
                return ResourceManager.GetString("NetbiosErrorNotImplementedBSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous sommes désolés.
        ///Votre nom ne peut pas être enregistré sur le réseau..
        /// </summary>
        public static string NetbiosErrorNotImplementedPC {
            get {
                return ResourceManager.GetString("NetbiosErrorNotImplementedPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre nom a été enregistré sur le réseau mais ne peut pas
        ///être configuré automatiquement.
        ///
        ///Veuillez redémarrer votre PC pour pouvoir communiquer sur le réseau..
        /// </summary>
        public static string NetbiosErrorRegistryUpdate {
            get {
                return ResourceManager.GetString("NetbiosErrorRegistryUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue est survenue lors de l&apos;enregistrement de votre nom..
        /// </summary>
        public static string NetbiosErrorUnknown {
            get {
                return ResourceManager.GetString("NetbiosErrorUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Netbios.
        /// </summary>
        public static string NetbiosName {
            get {
                return ResourceManager.GetString("NetbiosName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom Netbios n&apos;est pas valide..
        /// </summary>
        public static string NetBIOSNameInvalid {
            get {
                return ResourceManager.GetString("NetBIOSNameInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages du nom NETBIOS.
        /// </summary>
        public static string NetbiosNamesConfigurationAction {
            get {
                return ResourceManager.GetString("NetbiosNamesConfigurationAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réseau.
        /// </summary>
        public static string NetworkConfiguration {
            get {
                return ResourceManager.GetString("NetworkConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglages du réseau.
        /// </summary>
        public static string NetworkConfigurationAction {
            get {
                return ResourceManager.GetString("NetworkConfigurationAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des propriétés du réseau.
        /// </summary>
        public static string NetworkConfigurationDescription {
            get {
                return ResourceManager.GetString("NetworkConfigurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez activé l&apos;envoi de mails mais aucune adresse d&apos;émetteur n&apos;a été configurée. Souhaitez-vous continuer ?.
        /// </summary>
        public static string NoConfiguredSenderAddress {
            get {
                return ResourceManager.GetString("NoConfiguredSenderAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez activé l&apos;envoi de mails mais aucune adresse SMTP n&apos;a été configurée. Souhaitez-vous continuer ?.
        /// </summary>
        public static string NoConfiguredSmtpAddress {
            get {
                return ResourceManager.GetString("NoConfiguredSmtpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnecté.
        /// </summary>
        public static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de mise à jour disponible.
        /// </summary>
        public static string NoUpdate {
            get {
                return ResourceManager.GetString("NoUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obtenir une adresse DNS automatiquement.
        /// </summary>
        public static string ObtainDNSAutomatically {
            get {
                return ResourceManager.GetString("ObtainDNSAutomatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obtenir une adresse IP automatiquement.
        /// </summary>
        public static string ObtainIPAutomatically {
            get {
                return ResourceManager.GetString("ObtainIPAutomatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux d&apos;occupation.
        /// </summary>
        public static string OccupationRateTitle {
            get {
                return ResourceManager.GetString("OccupationRateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options.
        /// </summary>
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Système d&apos;exploitation.
        /// </summary>
        public static string OSVersion {
            get {
                return ResourceManager.GetString("OSVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à % de la ressource utilisée .
        /// </summary>
        public static string PercentageTakenOfResources {
            get {
                return ResourceManager.GetString("PercentageTakenOfResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse physique.
        /// </summary>
        public static string PhysicAddress {
            get {
                return ResourceManager.GetString("PhysicAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ethernet.
        /// </summary>
        public static string PhysicalAddressTitle {
            get {
                return ResourceManager.GetString("PhysicalAddressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer le portail.
        /// </summary>
        public static string PortalActivate {
            get {
                return ResourceManager.GetString("PortalActivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation du portail.
        /// </summary>
        public static string PortalActivation {
            get {
                return ResourceManager.GetString("PortalActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portail.
        /// </summary>
        public static string PortalActivationTitle {
            get {
                return ResourceManager.GetString("PortalActivationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configurer l&apos;interface de communication avec le portail.
        /// </summary>
        public static string PortalConfiguration {
            get {
                return ResourceManager.GetString("PortalConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des propriétés.
        /// </summary>
        public static string PortalConfigurationDescription {
            get {
                return ResourceManager.GetString("PortalConfigurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecter.
        /// </summary>
        public static string PortalConnect {
            get {
                return ResourceManager.GetString("PortalConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion portail.
        /// </summary>
        public static string PortalConnection {
            get {
                return ResourceManager.GetString("PortalConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Publication des données.
        /// </summary>
        public static string PortalDataPublication {
            get {
                return ResourceManager.GetString("PortalDataPublication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnecter.
        /// </summary>
        public static string PortalDisconnect {
            get {
                return ResourceManager.GetString("PortalDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat du portail.
        /// </summary>
        public static string PortalStatus {
            get {
                return ResourceManager.GetString("PortalStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DNS. préféré :.
        /// </summary>
        public static string PreferredDNS {
            get {
                return ResourceManager.GetString("PreferredDNS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Qui peut recevoir votre publication? .
        /// </summary>
        public static string PublicationAnswer {
            get {
                return ResourceManager.GetString("PublicationAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Publication.
        /// </summary>
        public static string Publish {
            get {
                return ResourceManager.GetString("Publish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options régionales.
        /// </summary>
        public static string RegionalOptions {
            get {
                return ResourceManager.GetString("RegionalOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sécurité.
        /// </summary>
        public static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configurer les codes secrets du serveur.
        /// </summary>
        public static string SecurityDescription {
            get {
                return ResourceManager.GetString("SecurityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code d&apos;accès.
        /// </summary>
        public static string SecurityGlobalCode {
            get {
                return ResourceManager.GetString("SecurityGlobalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau Code d&apos;accès client..
        /// </summary>
        public static string SecurityGlobalCodeLabel {
            get {
                return ResourceManager.GetString("SecurityGlobalCodeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Global.
        /// </summary>
        public static string SecurityGlobalCodeParameter {
            get {
                return ResourceManager.GetString("SecurityGlobalCodeParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de série.
        /// </summary>
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;activation du portail.
        ///Vérifiez vos paramètres..
        ///
        ///Serveur de mise à jour non atteignable.
        ///.
        /// </summary>
        public static string SerialNumberActivationCodeError {
            get {
                return ResourceManager.GetString("SerialNumberActivationCodeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;activation du portail.
        ///Vérifiez vos paramètres..
        ///
        ///Erreur lors de la connexion au serveur
        ///Vérifiez le numéro de série..
        /// </summary>
        public static string SerialNumberError {
            get {
                return ResourceManager.GetString("SerialNumberError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur.
        /// </summary>
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de se connecter au serveur.
        /// </summary>
        public static string ServerConnectionError {
            get {
                return ResourceManager.GetString("ServerConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version de la base.
        /// </summary>
        public static string ServerDatabaseVersion {
            get {
                return ResourceManager.GetString("ServerDatabaseVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;écriture.
        /// </summary>
        public static string ServerErrorLog {
            get {
                return ResourceManager.GetString("ServerErrorLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations serveur.
        /// </summary>
        public static string ServerInformation {
            get {
                return ResourceManager.GetString("ServerInformation", resourceCulture);
            }
        }
        
        public static string ServerLogError {
            get {
                return ResourceManager.GetString("ServerLogError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des fichiers erreurs et logs du serveur.
        /// </summary>
        public static string ServerLogTitle {
            get {
                return ResourceManager.GetString("ServerLogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Occupation de la base.
        /// </summary>
        public static string ServerOccupationRate {
            get {
                return ResourceManager.GetString("ServerOccupationRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version du système.
        /// </summary>
        public static string ServerOSVersion {
            get {
                return ResourceManager.GetString("ServerOSVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de démarrage.
        /// </summary>
        public static string ServerStartDate {
            get {
                return ResourceManager.GetString("ServerStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version du serveur.
        /// </summary>
        public static string ServerVersion {
            get {
                return ResourceManager.GetString("ServerVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régler la date et l&apos;heure du serveur.
        /// </summary>
        public static string SetDateTime {
            get {
                return ResourceManager.GetString("SetDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régler l&apos;adresse physique.
        /// </summary>
        public static string SetPhysicAddress {
            get {
                return ResourceManager.GetString("SetPhysicAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régler le fuseau horaire.
        /// </summary>
        public static string SetTimeZone {
            get {
                return ResourceManager.GetString("SetTimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SMTP.
        /// </summary>
        public static string SMTP {
            get {
                return ResourceManager.GetString("SMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;authentification. Vérifiez le login et le mot de passe du serveur SMTP..
        /// </summary>
        public static string SMTPAuthenticationError {
            get {
                return ResourceManager.GetString("SMTPAuthenticationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de communication avec le serveur SMTP..
        /// </summary>
        public static string SMTPCommunicationError {
            get {
                return ResourceManager.GetString("SMTPCommunicationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configurer l&apos;interface de communication avec le server SNTP.
        /// </summary>
        public static string SNDescription {
            get {
                return ResourceManager.GetString("SNDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logiciel.
        /// </summary>
        public static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifier la configuration et envoyer un mail test.
        /// </summary>
        public static string StartSmtpTest {
            get {
                return ResourceManager.GetString("StartSmtpTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masque de réseau:.
        /// </summary>
        public static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure d&apos;été.
        /// </summary>
        public static string SummerTimeLabel {
            get {
                return ResourceManager.GetString("SummerTimeLabel", resourceCulture);
            }
        }
        
        public static string TestSmtpConfiguration {
            get {
                return ResourceManager.GetString("TestSmtpConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure.
        /// </summary>
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur horaire.
        /// </summary>
        public static string TimerServer {
            get {
                return ResourceManager.GetString("TimerServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher les mises à jour au démarrage.
        /// </summary>
        public static string UpdateCheckAtStartup {
            get {
                return ResourceManager.GetString("UpdateCheckAtStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version a été trouvée sur le portail ERBEUS.
        ///%s
        ///Aucune clé USB détectée..
        /// </summary>
        public static string UpdateDowngradeFound {
            get {
                return ResourceManager.GetString("UpdateDowngradeFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version a été trouvée sur le portail ERBEUS.
        /// </summary>
        public static string UpdateFound {
            get {
                return ResourceManager.GetString("UpdateFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version a été trouvée sur le portail ERBEUS.
        ///Aucune clé USB détectée..
        /// </summary>
        public static string UpdateFoundNoUSBKey {
            get {
                return ResourceManager.GetString("UpdateFoundNoUSBKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version obligatoire a été trouvée sur le portail ERBEUS.
        ///L&apos;application va vérifier la connexion USB. La mise à jour sera ensuite téléchargée par cette connexion..
        /// </summary>
        public static string UpdateMandatory {
            get {
                return ResourceManager.GetString("UpdateMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version obligatoire a été trouvée sur le portail ERBEUS.
        ///Aucune clé USB détectée..
        /// </summary>
        public static string UpdateMandatoryFoundNoUSBKey {
            get {
                return ResourceManager.GetString("UpdateMandatoryFoundNoUSBKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez la dernière version disponible de l&apos;application..
        /// </summary>
        public static string UpdateNotAvailable {
            get {
                return ResourceManager.GetString("UpdateNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher une mise à jour.
        /// </summary>
        public static string UpdateNowBt {
            get {
                return ResourceManager.GetString("UpdateNowBt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mises à jour.
        /// </summary>
        public static string Updates {
            get {
                return ResourceManager.GetString("Updates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configurer les mises à jour de l&apos;application.
        /// </summary>
        public static string UpdatesConfiguration {
            get {
                return ResourceManager.GetString("UpdatesConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choix de la méthode de recherche des mises à jour.
        /// </summary>
        public static string UpdatesDescription {
            get {
                return ResourceManager.GetString("UpdatesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour de l&apos;application.
        /// </summary>
        public static string UpdateTitle {
            get {
                return ResourceManager.GetString("UpdateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser l&apos;adresse DNS suivante:.
        /// </summary>
        public static string UseFollowingDNS {
            get {
                return ResourceManager.GetString("UseFollowingDNS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser l&apos;adresse IP suivante:.
        /// </summary>
        public static string UseFollowingIP {
            get {
                return ResourceManager.GetString("UseFollowingIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur.
        /// </summary>
        public static string UserInformation {
            get {
                return ResourceManager.GetString("UserInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion échouée. Le portail ERBEUS est déjà enregistré .
        /// </summary>
        public static string VPNAlreadyRegistered {
            get {
                return ResourceManager.GetString("VPNAlreadyRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté.
        /// </summary>
        public static string VPNConnected {
            get {
                return ResourceManager.GetString("VPNConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le portail ERBEUS  a été désactivé par le serveur.
        /// </summary>
        public static string VPNDisabledByUser {
            get {
                return ResourceManager.GetString("VPNDisabledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnecté.
        /// </summary>
        public static string VPNDisconnected {
            get {
                return ResourceManager.GetString("VPNDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de communication avec le serveur.
        /// </summary>
        public static string VPNError {
            get {
                return ResourceManager.GetString("VPNError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion échouée. Le ping n&apos;a pas répondu .
        /// </summary>
        public static string VPNPingError {
            get {
                return ResourceManager.GetString("VPNPingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string VPNStateGB {
            get {
                return ResourceManager.GetString("VPNStateGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Offline.
        /// </summary>
        public static string VPNStateL {
            get {
                return ResourceManager.GetString("VPNStateL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string YourName {
            get {
                return ResourceManager.GetString("YourName", resourceCulture);
            }
        }
    }
}
