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
    public class UCTX100Resx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCTX100Resx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Open.Configurator.Resources.Localization.UCTX100Resx", typeof(UCTX100Resx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à {0} is an EasyTP device.\n\nSome of its settings are not in the EasyDB. Should the EasyDB by cleared and repopulated with all the devices of your installation? \n\nCareful: The previous EasyDB will be lost.
        /// </summary>
        public static string BackupEasyDBPopupMessage {
            get {
                return ResourceManager.GetString("BackupEasyDBPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot select database path.
        /// </summary>
        public static string CannotSetDB {
            get {
                return ResourceManager.GetString("CannotSetDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} is an EasyTP device.\n\nThe EasyDB is not up to date. Should the EasyDB by cleared and repopulated with all the devices of your installation? \n\nCareful: The previous EasyDB will be lost.
        /// </summary>
        public static string CatalogIsNotUpToDate {
            get {
                return ResourceManager.GetString("CatalogIsNotUpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channel.
        /// </summary>
        public static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channel Addresses.
        /// </summary>
        public static string ChannelAddresses {
            get {
                return ResourceManager.GetString("ChannelAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channel Information.
        /// </summary>
        public static string ChannelInfo {
            get {
                return ResourceManager.GetString("ChannelInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channel name.
        /// </summary>
        public static string ChannelName {
            get {
                return ResourceManager.GetString("ChannelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channels.
        /// </summary>
        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} channels loaded.
        /// </summary>
        public static string ChannelsLoaded {
            get {
                return ResourceManager.GetString("ChannelsLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client.
        /// </summary>
        public static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client address.
        /// </summary>
        public static string ClientAddress {
            get {
                return ResourceManager.GetString("ClientAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client name.
        /// </summary>
        public static string ClientName {
            get {
                return ResourceManager.GetString("ClientName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coherant.
        /// </summary>
        public static string Coherant {
            get {
                return ResourceManager.GetString("Coherant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compatible types.
        /// </summary>
        public static string CompatibleTypes {
            get {
                return ResourceManager.GetString("CompatibleTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        public static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create.
        /// </summary>
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create all.
        /// </summary>
        public static string CreateAll {
            get {
                return ResourceManager.GetString("CreateAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create device.
        /// </summary>
        public static string CreateDevice {
            get {
                return ResourceManager.GetString("CreateDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create devices.
        /// </summary>
        public static string CreateDevices {
            get {
                return ResourceManager.GetString("CreateDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation date.
        /// </summary>
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation failed.
        /// </summary>
        public static string CreationFailed {
            get {
                return ResourceManager.GetString("CreationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à contains.
        /// </summary>
        public static string CriteriaContains {
            get {
                return ResourceManager.GetString("CriteriaContains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à begins with.
        /// </summary>
        public static string CriteriaStartsWith {
            get {
                return ResourceManager.GetString("CriteriaStartsWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There was an issue while creating the devices in the table. Maybe you could empty the table and retry..
        /// </summary>
        public static string DeviceCreationIssue {
            get {
                return ResourceManager.GetString("DeviceCreationIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Devices update.
        /// </summary>
        public static string DevicesUpdate {
            get {
                return ResourceManager.GetString("DevicesUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Device update.
        /// </summary>
        public static string DeviceUpdate {
            get {
                return ResourceManager.GetString("DeviceUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disable Easy.
        /// </summary>
        public static string DisableEasy {
            get {
                return ResourceManager.GetString("DisableEasy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Displaying {0}/{1} channels.
        /// </summary>
        public static string DisplayingChannels {
            get {
                return ResourceManager.GetString("DisplayingChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Easy data sending.
        /// </summary>
        public static string EasyDataSending {
            get {
                return ResourceManager.GetString("EasyDataSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} is an EasyTP device.\n\nThe devices setup in Easy will not be automatically set up in the EasyDB.\n\nYou need to create them yourself.
        /// </summary>
        public static string EasyDBNotSavedPopupMessage {
            get {
                return ResourceManager.GetString("EasyDBNotSavedPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Easy sort.
        /// </summary>
        public static string EasySort {
            get {
                return ResourceManager.GetString("EasySort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enable to receive Easy data.
        /// </summary>
        public static string EnableTX100 {
            get {
                return ResourceManager.GetString("EnableTX100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RF devices.
        /// </summary>
        public static string EraseCaption {
            get {
                return ResourceManager.GetString("EraseCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erase.
        /// </summary>
        public static string EraseLabel {
            get {
                return ResourceManager.GetString("EraseLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erasing data.
        /// </summary>
        public static string ErasingData {
            get {
                return ResourceManager.GetString("ErasingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export failed.
        /// </summary>
        public static string ExportFailed {
            get {
                return ResourceManager.GetString("ExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporting data.
        /// </summary>
        public static string ExportingData {
            get {
                return ResourceManager.GetString("ExportingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export TP.
        /// </summary>
        public static string ExportLabel {
            get {
                return ResourceManager.GetString("ExportLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Issue while exporting data.
        /// </summary>
        public static string FileTransfertIssueExport {
            get {
                return ResourceManager.GetString("FileTransfertIssueExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Issue while importing data.
        /// </summary>
        public static string FileTransfertIssueImport {
            get {
                return ResourceManager.GetString("FileTransfertIssueImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There are some issues while validating data..
        /// </summary>
        public static string FileValidationIssue {
            get {
                return ResourceManager.GetString("FileValidationIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function.
        /// </summary>
        public static string FindCriteriaFunction {
            get {
                return ResourceManager.GetString("FindCriteriaFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Media.
        /// </summary>
        public static string FindCriteriaMedia {
            get {
                return ResourceManager.GetString("FindCriteriaMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Product type.
        /// </summary>
        public static string FindCriteriaProductType {
            get {
                return ResourceManager.GetString("FindCriteriaProductType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Finished.
        /// </summary>
        public static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        public static string GenericError {
            get {
                return ResourceManager.GetString("GenericError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting channels.
        /// </summary>
        public static string GettingChannels {
            get {
                return ResourceManager.GetString("GettingChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting channels links.
        /// </summary>
        public static string GettingChannelsLinks {
            get {
                return ResourceManager.GetString("GettingChannelsLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting datapoints links.
        /// </summary>
        public static string GettingDatapointLinks {
            get {
                return ResourceManager.GetString("GettingDatapointLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting datapoints.
        /// </summary>
        public static string GettingDatapoints {
            get {
                return ResourceManager.GetString("GettingDatapoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting group addresses.
        /// </summary>
        public static string GettingGroupAddresses {
            get {
                return ResourceManager.GetString("GettingGroupAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting products links.
        /// </summary>
        public static string GettingProductLinks {
            get {
                return ResourceManager.GetString("GettingProductLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Getting products.
        /// </summary>
        public static string GettingProducts {
            get {
                return ResourceManager.GetString("GettingProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hide details.
        /// </summary>
        public static string HideDetails {
            get {
                return ResourceManager.GetString("HideDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identity.
        /// </summary>
        public static string Identity {
            get {
                return ResourceManager.GetString("Identity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ignore.
        /// </summary>
        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import failed.
        /// </summary>
        public static string ImportFailed {
            get {
                return ResourceManager.GetString("ImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import TP.
        /// </summary>
        public static string ImportLabel {
            get {
                return ResourceManager.GetString("ImportLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TX100 Files|XDB_RAM.*.
        /// </summary>
        public static string ImportTX100FileDialogFilter {
            get {
                return ResourceManager.GetString("ImportTX100FileDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inputs.
        /// </summary>
        public static string InputLabel {
            get {
                return ResourceManager.GetString("InputLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inputs.
        /// </summary>
        public static string Inputs {
            get {
                return ResourceManager.GetString("Inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation info.
        /// </summary>
        public static string Installation {
            get {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installer.
        /// </summary>
        public static string Installer {
            get {
                return ResourceManager.GetString("Installer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installer address.
        /// </summary>
        public static string InstallerAddress {
            get {
                return ResourceManager.GetString("InstallerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installer name.
        /// </summary>
        public static string InstallerName {
            get {
                return ResourceManager.GetString("InstallerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Install name.
        /// </summary>
        public static string InstallName {
            get {
                return ResourceManager.GetString("InstallName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Link.
        /// </summary>
        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Linked.
        /// </summary>
        public static string Linked {
            get {
                return ResourceManager.GetString("Linked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Linking channels.
        /// </summary>
        public static string LinkingChannels {
            get {
                return ResourceManager.GetString("LinkingChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading data.
        /// </summary>
        public static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading installation.
        /// </summary>
        public static string LoadingInstallation {
            get {
                return ResourceManager.GetString("LoadingInstallation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading update info.
        /// </summary>
        public static string LoadingUpdateInfo {
            get {
                return ResourceManager.GetString("LoadingUpdateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of input channels computed.
        /// </summary>
        public static string NbOfInputChannels {
            get {
                return ResourceManager.GetString("NbOfInputChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of output channels computed.
        /// </summary>
        public static string NbOfOutputChannels {
            get {
                return ResourceManager.GetString("NbOfOutputChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of RF products.
        /// </summary>
        public static string NbOfRFProducts {
            get {
                return ResourceManager.GetString("NbOfRFProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of TP products.
        /// </summary>
        public static string NbOfTPProducts {
            get {
                return ResourceManager.GetString("NbOfTPProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New Installation.
        /// </summary>
        public static string NewInstallation {
            get {
                return ResourceManager.GetString("NewInstallation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New version.
        /// </summary>
        public static string NewVersion {
            get {
                return ResourceManager.GetString("NewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No commands.
        /// </summary>
        public static string NoCommands {
            get {
                return ResourceManager.GetString("NoCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No device created.
        /// </summary>
        public static string NoDeviceCreated {
            get {
                return ResourceManager.GetString("NoDeviceCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No individual commands.
        /// </summary>
        public static string NoIndividualCommands {
            get {
                return ResourceManager.GetString("NoIndividualCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No installation loaded.
        /// </summary>
        public static string NoInstallation {
            get {
                return ResourceManager.GetString("NoInstallation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No type selected.
        /// </summary>
        public static string NoPossibleType {
            get {
                return ResourceManager.GetString("NoPossibleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not coherent.
        /// </summary>
        public static string NotCoherent {
            get {
                return ResourceManager.GetString("NotCoherent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No type.
        /// </summary>
        public static string NoType {
            get {
                return ResourceManager.GetString("NoType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à you did not select any type..
        /// </summary>
        public static string NoTypeSelected {
            get {
                return ResourceManager.GetString("NoTypeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Old version.
        /// </summary>
        public static string OldVersion {
            get {
                return ResourceManager.GetString("OldVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outputs.
        /// </summary>
        public static string OutputLabel {
            get {
                return ResourceManager.GetString("OutputLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outputs.
        /// </summary>
        public static string Outputs {
            get {
                return ResourceManager.GetString("Outputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Overwrite?
        ///Any existing project data will be lost..
        /// </summary>
        public static string OverwriteConfirmation {
            get {
                return ResourceManager.GetString("OverwriteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Product.
        /// </summary>
        public static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Product name.
        /// </summary>
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TP Radio.
        /// </summary>
        public static string Radio {
            get {
                return ResourceManager.GetString("Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Related devices.
        /// </summary>
        public static string RelatedDevices {
            get {
                return ResourceManager.GetString("RelatedDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove device”.
        /// </summary>
        public static string RemoveDevice {
            get {
                return ResourceManager.GetString("RemoveDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove device?.
        /// </summary>
        public static string RemoveDeviceAsk {
            get {
                return ResourceManager.GetString("RemoveDeviceAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The device will be removed from the table when there won’t be anymore links to it..
        /// </summary>
        public static string RemoveDeviceError {
            get {
                return ResourceManager.GetString("RemoveDeviceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove devices.
        /// </summary>
        public static string RemoveDevices {
            get {
                return ResourceManager.GetString("RemoveDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove devices?.
        /// </summary>
        public static string RemoveDevicesAsk {
            get {
                return ResourceManager.GetString("RemoveDevicesAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove devices and their preconfiguration ?.
        /// </summary>
        public static string RemoveObsoleteDevicesQuestion {
            get {
                return ResourceManager.GetString("RemoveObsoleteDevicesQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rename channel.
        /// </summary>
        public static string RenameChannel {
            get {
                return ResourceManager.GetString("RenameChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rename product.
        /// </summary>
        public static string RenameProduct {
            get {
                return ResourceManager.GetString("RenameProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à See details.
        /// </summary>
        public static string SeeDetails {
            get {
                return ResourceManager.GetString("SeeDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add reposit_eas directory.
        /// </summary>
        public static string SelectTX100DirectoryDescription {
            get {
                return ResourceManager.GetString("SelectTX100DirectoryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sort by.
        /// </summary>
        public static string SortBy {
            get {
                return ResourceManager.GetString("SortBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transferring files.
        /// </summary>
        public static string TransferingFiles {
            get {
                return ResourceManager.GetString("TransferingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TX100 Addresses.
        /// </summary>
        public static string TX100Addresses {
            get {
                return ResourceManager.GetString("TX100Addresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TX100 unavailable.
        /// </summary>
        public static string TX100Unavailable {
            get {
                return ResourceManager.GetString("TX100Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create device for input channel.
        /// </summary>
        public static string TypeSelectionCreateInput {
            get {
                return ResourceManager.GetString("TypeSelectionCreateInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create device for output response channel.
        /// </summary>
        public static string TypeSelectionCreateOutputBoth {
            get {
                return ResourceManager.GetString("TypeSelectionCreateOutputBoth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create device for group output response channel.
        /// </summary>
        public static string TypeSelectionCreateOutputGroup {
            get {
                return ResourceManager.GetString("TypeSelectionCreateOutputGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create device for individual output response channel.
        /// </summary>
        public static string TypeSelectionCreateOutputIndiv {
            get {
                return ResourceManager.GetString("TypeSelectionCreateOutputIndiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update Device for input channel.
        /// </summary>
        public static string TypeSelectionUpdateInput {
            get {
                return ResourceManager.GetString("TypeSelectionUpdateInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update Device for output response channel.
        /// </summary>
        public static string TypeSelectionUpdateOutputBoth {
            get {
                return ResourceManager.GetString("TypeSelectionUpdateOutputBoth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update Device for group output response channel.
        /// </summary>
        public static string TypeSelectionUpdateOutputGroup {
            get {
                return ResourceManager.GetString("TypeSelectionUpdateOutputGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update Device for individual output response channel.
        /// </summary>
        public static string TypeSelectionUpdateOutputIndiv {
            get {
                return ResourceManager.GetString("TypeSelectionUpdateOutputIndiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unlink.
        /// </summary>
        public static string Unlink {
            get {
                return ResourceManager.GetString("Unlink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unlinked.
        /// </summary>
        public static string Unlinked {
            get {
                return ResourceManager.GetString("Unlinked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Would you like to create the group address {0} in the next available output channel ({1}) with channel name {2} ?.
        /// </summary>
        public static string UpdateCreateMessageBegin {
            get {
                return ResourceManager.GetString("UpdateCreateMessageBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There will be no action or link done..
        /// </summary>
        public static string UpdateCreateMessageEnd {
            get {
                return ResourceManager.GetString("UpdateCreateMessageEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update or create channel?.
        /// </summary>
        public static string UpdateCreateTitle {
            get {
                return ResourceManager.GetString("UpdateCreateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update device?.
        /// </summary>
        public static string UpdateDeviceQuestion {
            get {
                return ResourceManager.GetString("UpdateDeviceQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Updating channels.
        /// </summary>
        public static string UpdatingChannels {
            get {
                return ResourceManager.GetString("UpdatingChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use for time setting.
        /// </summary>
        public static string UseAsClockConfig {
            get {
                return ResourceManager.GetString("UseAsClockConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validating files.
        /// </summary>
        public static string ValidatingFiles {
            get {
                return ResourceManager.GetString("ValidatingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version number.
        /// </summary>
        public static string VersionNumber {
            get {
                return ResourceManager.GetString("VersionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TP Wired.
        /// </summary>
        public static string Wired {
            get {
                return ResourceManager.GetString("Wired", resourceCulture);
            }
        }
    }
}
