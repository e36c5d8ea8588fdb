namespace Braroren.Open.Configurator.Resources.Localization {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes traduites.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class OthersResx {
        
        /// <summary>
        /// Created on the first read of ResourceManager and then reused for every lookup in this
        /// class. It stays null until that first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. Each getter passes this value to GetString, and a null
        /// culture makes ResourceManager use the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only the generator calls this constructor. Every member is static, so no code needs an
        /// instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OthersResx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Built lazily, so the resource lookup is not set up until the first string is asked
            // for.
            get {
                // A reference check, not ==, so a user-defined equality operator can never affect
                // the test.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match this class's full namespace plus the embedded .resx
                    // name exactly. If the file or namespace is renamed without regenerating,
                    // every getter fails at lookup time, not at compile time. Satellite assemblies
                    // for other cultures are found next to the assembly of OthersResx.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.OthersResx", typeof(OthersResx).Assembly);
                    // The instance is built in a local and only then stored in the field. Other
                    // readers therefore see either null or a finished manager, never a partly set
                    // one.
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
            // Returns null unless a culture was set. Null means "follow the thread's UI culture"
            // rather than "no culture".
            get {
                return resourceCulture;
            }
            // This setting is static and shared by every caller in the process. Setting it pins
            // all later lookups in this class to that culture, whatever each thread's UI culture
            // is. Assigning null goes back to following the thread.
            set {
                // Only OthersResx reads this field. UCDeviceResx keeps its own culture, so both
                // classes must be set to switch the whole tool's language.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  All rights reserved.
        /// </summary>
        public static string AboutBoxAllrights {
            get {
                // The leading space in the stored text lets it follow other text directly. Keep it
                // when translating.
                return ResourceManager.GetString("AboutBoxAllrights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Domovea - Configurator.
        /// </summary>
        public static string AboutBoxApplicationName {
            get {
                // Like every getter here, this looks up the key by its literal name. GetString
                // falls back through parent cultures to the neutral resources, and returns null if
                // the key is in none of them.
                return ResourceManager.GetString("AboutBoxApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copyright (C) .
        /// </summary>
        public static string AboutBoxCopyright {
            get {
                // The stored text ends with a space, so whatever is appended reads correctly after
                // it.
                return ResourceManager.GetString("AboutBoxCopyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche la chaîne localisée du texte de copyright.
        /// </summary>
        public static string AboutBoxCopyrightText {
            get {
                // Read separately from AboutBoxCopyright, so the two can be put together or shown
                // apart.
                return ResourceManager.GetString("AboutBoxCopyrightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Address.
        /// </summary>
        public static string Address {
            get {
                // A field label. Callers use the returned text as-is, without formatting.
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cellphone.
        /// </summary>
        public static string CellPhone {
            get {
                // A field label. The key is spelled "CellPhone", and any edit must keep this exact
                // case.
                return ResourceManager.GetString("CellPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Checking For Updates.
        /// </summary>
        public static string CheckingForUpdates {
            get {
                // Status text. The key differs from CheckUpdates only in wording, so renaming
                // either one needs care.
                return ResourceManager.GetString("CheckingForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check Updates.
        /// </summary>
        public static string CheckUpdates {
            get {
                return ResourceManager.GetString("CheckUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Company.
        /// </summary>
        public static string Company {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez supprimer au préalable les contacts lié au groupe que vous souhaitez supprimer.
        /// </summary>
        public static string ContactsNotDeleted {
            get {
                // The text tells the user that contacts must be removed before their group can be.
                // The string only reports this rule; it does not enforce it.
                return ResourceManager.GetString("ContactsNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data management.
        /// </summary>
        public static string DataManagementMenu {
            get {
                // Menu text. It has no placeholders.
                return ResourceManager.GetString("DataManagementMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Default group.
        /// </summary>
        public static string DefaultGroupSelector {
            get {
                // The text is distinct from GroupSelector. The two keys differ only by the
                // "Default" prefix.
                return ResourceManager.GetString("DefaultGroupSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import / Export for domovea server.
        /// </summary>
        public static string DomoveaImportExport {
            get {
                // Menu text. The key name holds a product word, and any renamed key must stay
                // identical to the .resx entry.
                return ResourceManager.GetString("DomoveaImportExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email adress.
        /// </summary>
        public static string EMail {
            get {
                // A field label. The key uses a capital M, "EMail", and lookups are by exact name.
                return ResourceManager.GetString("EMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The first name can&apos;t be empty.
        /// </summary>
        public static string EmptyFirstName {
            get {
                // A validation message. It has no placeholders, so it can be shown without
                // string.Format.
                return ResourceManager.GetString("EmptyFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The last name can&apos;t be empty.
        /// </summary>
        public static string EmptyLastName {
            get {
                // A validation message. It has no placeholders.
                return ResourceManager.GetString("EmptyLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A parameter called &apos;{0}&apos; can&apos;t be null.
        /// </summary>
        public static string ErrorArgumentNull {
            get {
                // A composite format string with one placeholder, {0}, for the parameter name.
                // Pass it through string.Format with exactly one argument. Fewer arguments throw
                // FormatException.
                return ResourceManager.GetString("ErrorArgumentNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An argument called &apos;{0}&apos; is out of range.
        /// </summary>
        public static string ErrorArgumentOutOfRange {
            get {
                // A composite format with one placeholder, {0}, for the argument name. It needs
                // one argument in string.Format.
                return ResourceManager.GetString("ErrorArgumentOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An internal error has occurred in the Data Access Layer. See the inner exception for more details.
        /// </summary>
        public static string ErrorDAL {
            get {
                // Meant as an exception message that points to the inner exception. It has no
                // placeholders.
                return ResourceManager.GetString("ErrorDAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while trying to access the data base.
        /// </summary>
        public static string ErrorDALAccess {
            get {
                // It has no placeholders and can be used as-is.
                return ResourceManager.GetString("ErrorDALAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The argument &apos;dividend&apos; could not be divided by zero.
        /// </summary>
        public static string ErrorDivideByZero {
            get {
                // It has no placeholders. The parameter name appears inside the text, not through
                // {0}.
                return ResourceManager.GetString("ErrorDivideByZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The value {0} of the parameter that caused the exception would cause a duplicate key in the database.
        /// </summary>
        public static string ErrorDuplicateValueDAL {
            get {
                // A composite format with one placeholder, {0}, for the value that would duplicate
                // a key. It needs one argument.
                return ResourceManager.GetString("ErrorDuplicateValueDAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The state of the underlying object do not allow the method to be called.
        /// </summary>
        public static string ErrorInvalidOperation {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("ErrorInvalidOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The parameter {0} is out of range. See the inner exception for more details.
        /// </summary>
        public static string ErrorInvalidParameterDAL {
            get {
                // A composite format with one placeholder, {0}, for the parameter name. It needs
                // one argument.
                return ResourceManager.GetString("ErrorInvalidParameterDAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An argument is null.
        /// </summary>
        public static string ErrorNullReference {
            get {
                // It has no placeholders, unlike ErrorArgumentNull, which takes a name.
                return ResourceManager.GetString("ErrorNullReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The object has already been disposed, you can&apos;t use it anymore.
        /// </summary>
        public static string ErrorObjectDisposed {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("ErrorObjectDisposed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The database request failed. See the inner exception for more details.
        /// </summary>
        public static string ErrorRequestFailedDAL {
            get {
                // It has no placeholders. It refers to the inner exception.
                return ResourceManager.GetString("ErrorRequestFailedDAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connection to the server failed. The version of the server &apos;{0}.{1}.{2}.{3}&apos; is not compatible with the one of the client, you have to upgrade your client.
        /// </summary>
        public static string ErrorServerTooOld {
            get {
                return ResourceManager.GetString("ErrorServerTooOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An internal error has occurred. See the inner exception for more details.
        /// </summary>
        public static string ErrorSystem {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("ErrorSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The value of parameter {0} is too long.
        /// </summary>
        public static string ErrorTooLongParameterDAL {
            get {
                // A composite format with one placeholder, {0}, for the parameter name. It needs
                // one argument.
                return ResourceManager.GetString("ErrorTooLongParameterDAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An unknown error has occurred.
        /// </summary>
        public static string ErrorUnknown {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("ErrorUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error when using the distant server. See the inner exception for more details.
        /// </summary>
        public static string ErrorWCFCommunication {
            get {
                // It has no placeholders. It refers to the inner exception.
                return ResourceManager.GetString("ErrorWCFCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à First Name.
        /// </summary>
        public static string FirstName {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Generate Devices Icons.
        /// </summary>
        public static string GenerateIcons {
            get {
                // Menu or button text. It has no placeholders.
                return ResourceManager.GetString("GenerateIcons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of cameras.
        /// </summary>
        public static string GettingCameras {
            get {
                // Progress text for one loading step. The Getting* keys share this pattern and
                // differ only by their suffix.
                return ResourceManager.GetString("GettingCameras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of contacts.
        /// </summary>
        public static string GettingContacts {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of devices.
        /// </summary>
        public static string GettingDevices {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of groups.
        /// </summary>
        public static string GettingGroups {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of measures.
        /// </summary>
        public static string GettingMeasures {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of notifications.
        /// </summary>
        public static string GettingNotifications {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingNotifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of profiles.
        /// </summary>
        public static string GettingProfiles {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of ressources.
        /// </summary>
        public static string GettingResources {
            get {
                // Progress text. The key is spelled "GettingResources", while
                // RessourceInitialization uses a double s. Lookups need each exact spelling.
                return ResourceManager.GetString("GettingResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of sequences.
        /// </summary>
        public static string GettingSequences {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingSequences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrieval of studio.
        /// </summary>
        public static string GettingStudio {
            get {
                // Progress text for a loading step. It has no placeholders.
                return ResourceManager.GetString("GettingStudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assign group settings.
        /// </summary>
        public static string GroupSelector {
            get {
                // Text for assigning group settings. It is separate from DefaultGroupSelector.
                return ResourceManager.GetString("GroupSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à , agenda and emails.
        /// </summary>
        public static string HBOX {
            get {
                // The stored text begins with a comma and a space, so it is meant to be appended
                // to other text rather than shown alone.
                return ResourceManager.GetString("HBOX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Host can&apos;t be found. Please select one then retry.
        /// </summary>
        public static string HostError {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("HostError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Icon's creator.
        /// </summary>
        public static string IconCreatorFormTitle {
            get {
                // A window title. It has no placeholders.
                return ResourceManager.GetString("IconCreatorFormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your own icon.
        /// </summary>
        public static string IconSelectorCustomItem {
            get {
                // A list item label. It has no placeholders.
                return ResourceManager.GetString("IconSelectorCustomItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Language update.
        /// </summary>
        public static string LanguageUpdate {
            get {
                // Status text. It has no placeholders.
                return ResourceManager.GetString("LanguageUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Name.
        /// </summary>
        public static string LastName {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Latitude has to be between -90 and 90.
        /// </summary>
        public static string LatitudeOutOfBounds {
            get {
                // The bounds of -90 and 90 are written inside the text. If the checked range
                // changes, this text does not follow it.
                return ResourceManager.GetString("LatitudeOutOfBounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The license is not authentificated or expired: If you have recently installed an older version of P.A.R.L.E. contact us.
        /// </summary>
        public static string LicenceNotAuthenticatedBusDisable {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("LicenceNotAuthenticatedBusDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à en.
        /// </summary>
        public static string LocalizationCulture {
            get {
                // The value is a culture name, not display text. Each localized .resx holds its
                // own name here, so reading it through the current culture shows which resource
                // set was actually found. If no satellite matches, the neutral value comes back.
                return ResourceManager.GetString("LocalizationCulture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à English.
        /// </summary>
        public static string LocalizationFriendlyName {
            get {
                // A display name that matches LocalizationCulture in the same resource set.
                // Translate both together.
                return ResourceManager.GetString("LocalizationFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longitude has to be between -180 and 180.
        /// </summary>
        public static string LongitudeOutOfBounds {
            get {
                // The bounds of -180 and 180 are written inside the text, the same way as
                // LatitudeOutOfBounds.
                return ResourceManager.GetString("LongitudeOutOfBounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mail from.
        /// </summary>
        public static string MailFrom {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("MailFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum number of elements reached, keep in mind that professional version offers unlimited elements.
        /// </summary>
        public static string MaxElementReached {
            get {
                // It has the same text as UCDeviceResx.MaxDeviceNumber but is stored apart, so a
                // change to one does not reach the other.
                return ResourceManager.GetString("MaxElementReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à About.
        /// </summary>
        public static string MenuBarAbout {
            get {
                // Top-level menu text. It has no placeholders.
                return ResourceManager.GetString("MenuBarAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à About Doméa.
        /// </summary>
        public static string MenuBarAboutAbout {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarAboutAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Licence.
        /// </summary>
        public static string MenuBarAboutLicense {
            get {
                // Menu item text. The key is spelled "License" and the text "Licence". Lookup uses
                // the key.
                return ResourceManager.GetString("MenuBarAboutLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filter Cameras.
        /// </summary>
        public static string MenuBarCameraFilter {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarCameraFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to reset the database ?.
        /// </summary>
        public static string MenuBarDataBaseResetMessage {
            get {
                // A confirmation question. It has no placeholders.
                return ResourceManager.GetString("MenuBarDataBaseResetMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à General.
        /// </summary>
        public static string MenuBarGeneral {
            get {
                // Menu text. It has no placeholders.
                return ResourceManager.GetString("MenuBarGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import TX100 XML.
        /// </summary>
        public static string MenuBarImportCam {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarImportCam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hexadecimal.
        /// </summary>
        public static string MenuBarKNXAddressesHexadecimal {
            get {
                // One of three address display choices, along with the two- and three-level ones.
                return ResourceManager.GetString("MenuBarKNXAddressesHexadecimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Three Levels (x/x/255).
        /// </summary>
        public static string MenuBarKNXAddressesThreeLevels {
            get {
                // The "x/x/255" pattern is only a label for the user. Nothing here parses or
                // checks it.
                return ResourceManager.GetString("MenuBarKNXAddressesThreeLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Two Levels (x/255).
        /// </summary>
        public static string MenuBarKNXAddressesTwoLevels {
            get {
                // The "x/255" pattern is only a label for the user.
                return ResourceManager.GetString("MenuBarKNXAddressesTwoLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation Popup.
        /// </summary>
        public static string MenuBarKNXConfirmationPopup {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarKNXConfirmationPopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server Parameters.
        /// </summary>
        public static string MenuBarKNXServerSettings {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarKNXServerSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quit.
        /// </summary>
        public static string MenuBarQuit {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarQuit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to exit the application ?.
        /// </summary>
        public static string MenuBarQuitMsg {
            get {
                // A confirmation question. It has no placeholders.
                return ResourceManager.GetString("MenuBarQuitMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Restart server.
        /// </summary>
        public static string MenuBarRestartServer {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarRestartServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server Configuration.
        /// </summary>
        public static string MenuBarServerConfigure {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("MenuBarServerConfigure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bi-Directional Gateway Configuration.
        /// </summary>
        public static string MenuBarTapkoConfigure {
            get {
                // Its wording differs slightly from TapkoConfig. The two are separate keys, and
                // both need translating.
                return ResourceManager.GetString("MenuBarTapkoConfigure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Initialization of the nodes.
        /// </summary>
        public static string NodesInitialization {
            get {
                // Progress text. It has no placeholders.
                return ResourceManager.GetString("NodesInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No items selected.
        /// </summary>
        public static string NoItemSelected {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("NoItemSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phone.
        /// </summary>
        public static string Phone {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attempt to publish an already published application.
        /// </summary>
        public static string PublicationAlreadyDone {
            get {
                // The five Publication* strings are separate keys, one for each publication state.
                // Each is looked up on its own.
                return ResourceManager.GetString("PublicationAlreadyDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application publication failed.
        /// </summary>
        public static string PublicationFailed {
            get {
                // A publication status message. It has no placeholders.
                return ResourceManager.GetString("PublicationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application publication is pending.
        /// </summary>
        public static string PublicationPending {
            get {
                // A publication status message. It has no placeholders.
                return ResourceManager.GetString("PublicationPending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application publication is running.
        /// </summary>
        public static string PublicationRunning {
            get {
                // A publication status message. It has no placeholders.
                return ResourceManager.GetString("PublicationRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application successfully published.
        /// </summary>
        public static string PublicationSucceed {
            get {
                // A publication status message. The key ends in "Succeed", and lookups need that
                // exact spelling.
                return ResourceManager.GetString("PublicationSucceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Publish.
        /// </summary>
        public static string PublishMenu {
            get {
                // Menu text. It has no placeholders.
                return ResourceManager.GetString("PublishMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Initialization of the ressources.
        /// </summary>
        public static string RessourceInitialization {
            get {
                // Progress text. The key is spelled with a double s, "Ressource".
                return ResourceManager.GetString("RessourceInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifications saved. It is hence required to restart theapplication.\nWould you like to restart it now?.
        /// </summary>
        public static string RestartServer {
            get {
                // The stored text holds an escaped line break, "\n". Keep it when translating so
                // the question stays on its own line.
                return ResourceManager.GetString("RestartServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Result.
        /// </summary>
        public static string Result {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server background.
        /// </summary>
        public static string SelectBackground {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("SelectBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Device icon.
        /// </summary>
        public static string SelectIcon {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("SelectIcon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serial number.
        /// </summary>
        public static string SerialNumber {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connect.
        /// </summary>
        public static string ServerSeekerConnect {
            get {
                // Button text. It has no placeholders.
                return ResourceManager.GetString("ServerSeekerConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HostName.
        /// </summary>
        public static string ServerSeekerHostNameTab {
            get {
                // Tab title. It has no placeholders.
                return ResourceManager.GetString("ServerSeekerHostNameTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adress input.
        /// </summary>
        public static string ServerSeekerManualGB {
            get {
                // Group box title. It has no placeholders.
                return ResourceManager.GetString("ServerSeekerManualGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select your server&apos;s type.
        /// </summary>
        public static string ServerSeekerManualLabel {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("ServerSeekerManualLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ServerGUID.
        /// </summary>
        public static string ServerSeekerserverUrnTab {
            get {
                // Tab title. The key has a lower-case "server" in the middle, and lookups need
                // that exact spelling.
                return ResourceManager.GetString("ServerSeekerserverUrnTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Web Services Discovery.
        /// </summary>
        public static string ServerSeekerWSDGB {
            get {
                // Group box title. It has no placeholders.
                return ResourceManager.GetString("ServerSeekerWSDGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select server.
        /// </summary>
        public static string ServerSeerkerTitle {
            get {
                // A window title. The key is spelled "ServerSeerkerTitle", unlike the other
                // ServerSeeker keys, and lookups need that exact spelling.
                return ResourceManager.GetString("ServerSeerkerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove background (this will take the value of the device icon).
        /// </summary>
        public static string SetNullBackground {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("SetNullBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SMTP.
        /// </summary>
        public static string SMTP {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("SMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SMTP Mail.
        /// </summary>
        public static string SMTPMail {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("SMTPMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible to reach server.
        /// </summary>
        public static string SocketErrorOrTimeout {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("SocketErrorOrTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sorting.
        /// </summary>
        public static string Sorting {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("Sorting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BiDirectional Gateway Configuration.
        /// </summary>
        public static string TapkoConfig {
            get {
                // A title. It has no placeholders.
                return ResourceManager.GetString("TapkoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bus error.
        /// </summary>
        public static string TapkoConfigBusError {
            get {
                // Gateway status text. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigBusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Available COM ports.
        /// </summary>
        public static string TapkoConfigCOMPorts {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigCOMPorts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connected.
        /// </summary>
        public static string TapkoConfigConnected {
            get {
                // One of three connection states, along with Disconnected and Unknown.
                return ResourceManager.GetString("TapkoConfigConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Current port.
        /// </summary>
        public static string TapkoConfigCurrentPort {
            get {
                // A label. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigCurrentPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test bench.
        /// </summary>
        public static string TapkoConfigDiagnose {
            get {
                // It has the same text as UCDeviceResx.UseDeviceCodeLabel, but the two are
                // separate keys.
                return ResourceManager.GetString("TapkoConfigDiagnose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occurred during the test !.
        /// </summary>
        public static string TapkoConfigDiagnoseError {
            get {
                // A test result message. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigDiagnoseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test may be under pending configuration or install. Please be patient!.
        /// </summary>
        public static string TapkoConfigDiagnosePendingError {
            get {
                // A test result message. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigDiagnosePendingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test succeeded.
        /// </summary>
        public static string TapkoConfigDiagnoseSuccess {
            get {
                // A test result message. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigDiagnoseSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Domovea not validated, please go to Publish menu and check.
        /// </summary>
        public static string TapkoConfigDiagnoseValidation {
            get {
                // A test result message. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigDiagnoseValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disconnect.
        /// </summary>
        public static string TapkoConfigDisconnect {
            get {
                // Button text. The key differs from TapkoConfigDisconnected only by a final "ed".
                return ResourceManager.GetString("TapkoConfigDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disconnected.
        /// </summary>
        public static string TapkoConfigDisconnected {
            get {
                // A connection state. It has no placeholders.
                return ResourceManager.GetString("TapkoConfigDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not connected, limited graphic diagnosis available.
        /// </summary>
        public static string TapkoConfigNotConnected {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("TapkoConfigNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occurred while searching gateway on selected COM port !.
        /// </summary>
        public static string TapkoConfigSearchError {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("TapkoConfigSearchError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Search on port {0} succeeded !.
        /// </summary>
        public static string TapkoConfigSearchSuccess1 {
            get {
                // A composite format with one placeholder, {0}, for the port. It needs one
                // argument. TapkoConfigSearchSuccess2 is written to follow it directly.
                return ResourceManager.GetString("TapkoConfigSearchSuccess1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à . \nDo you want to automatically connect to the found gateway?.
        /// </summary>
        public static string TapkoConfigSearchSuccess2 {
            get {
                // The stored text starts with ". " and a "\n" line break, so it reads as the tail
                // of TapkoConfigSearchSuccess1. Keep both parts in step when translating.
                return ResourceManager.GetString("TapkoConfigSearchSuccess2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown.
        /// </summary>
        public static string TapkoConfigUnknown {
            get {
                // A connection state shown when the state is neither connected nor disconnected.
                return ResourceManager.GetString("TapkoConfigUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Token.
        /// </summary>
        public static string Token {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("Token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import TP100 XML-File.
        /// </summary>
        public static string Txa100Import {
            get {
                // Menu item text. It has no placeholders.
                return ResourceManager.GetString("Txa100Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à City Name.
        /// </summary>
        public static string UCSettingsCityName {
            get {
                // A settings label. It has no placeholders.
                return ResourceManager.GetString("UCSettingsCityName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DataBase Version.
        /// </summary>
        public static string UCSettingsClientSettingsDataBaseVersionL {
            get {
                // A settings label. The key ends in "L".
                return ResourceManager.GetString("UCSettingsClientSettingsDataBaseVersionL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Last Start.
        /// </summary>
        public static string UCSettingsLastStart {
            get {
                // A settings label. It has no placeholders.
                return ResourceManager.GetString("UCSettingsLastStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Latitude.
        /// </summary>
        public static string UCSettingsLatitude {
            get {
                // A settings label. It has no placeholders.
                return ResourceManager.GetString("UCSettingsLatitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longitude.
        /// </summary>
        public static string UCSettingsLongitude {
            get {
                // A settings label. It has no placeholders.
                return ResourceManager.GetString("UCSettingsLongitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Latitude and longitude must be decimal numbers.
        /// </summary>
        public static string UCSettingsLongitudeLatitudeFormatError {
            get {
                // A validation message for both coordinates. It has no placeholders.
                return ResourceManager.GetString("UCSettingsLongitudeLatitudeFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IMPORTANT: By default, selection is limited to 8 cameras but you can upgrade your version.
        /// </summary>
        public static string UCSettingsMaxCamMsg {
            get {
                // The count of 8 is written inside the text. If the camera limit changes, this
                // text does not follow it.
                return ResourceManager.GetString("UCSettingsMaxCamMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum number of cameras to display:.
        /// </summary>
        public static string UCSettingsMaxCamNum {
            get {
                // The stored text ends with a colon, so a value follows it.
                return ResourceManager.GetString("UCSettingsMaxCamNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No city found! Try to change the configuration settings.
        /// </summary>
        public static string UCSettingsNoCityFound {
            get {
                // It has no placeholders.
                return ResourceManager.GetString("UCSettingsNoCityFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server informations.
        /// </summary>
        public static string UCSettingsServerInformations {
            get {
                // A settings label. It has no placeholders.
                return ResourceManager.GetString("UCSettingsServerInformations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Username or Mail.
        /// </summary>
        public static string Username {
            get {
                // A field label. It has no placeholders.
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wrong email.
        /// </summary>
        public static string WrongEmail {
            get {
                // A validation message. It has no placeholders.
                return ResourceManager.GetString("WrongEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Initialization of the dictionaries.
        /// </summary>
        public static string XmlDictionaryInitialization {
            get {
                // Progress text. It has no placeholders.
                return ResourceManager.GetString("XmlDictionaryInitialization", resourceCulture);
            }
        }
    }
}
