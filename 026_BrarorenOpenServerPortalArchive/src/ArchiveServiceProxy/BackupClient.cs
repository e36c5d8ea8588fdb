// The rest of the generated archive service proxy: responses, BackupData, WebServiceError, its code enum, the IBackup contract and BackupClient.
namespace Braroren.Open.Server.Portal.Archive.ArchiveServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupBackupResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupBackupResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupExportResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupExportResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupSetCommentResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupSetCommentResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupGetArchivesResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupGetArchivesResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArchiveServiceProxy.BackupData[] BackupsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArchiveServiceProxy.BackupData[] Backups {
            get {
                return this.BackupsField;
            }
            set {
                if ((object.ReferenceEquals(this.BackupsField, value) != true)) {
                    this.BackupsField = value;
                    this.RaisePropertyChanged("Backups");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupDeleteArchiveResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupDeleteArchiveResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupSetReferenceArchiveResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupSetReferenceArchiveResponse : ArchiveServiceProxy.ServiceResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupData", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract")]
    [System.SerializableAttribute()]
    public partial class BackupData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutomaticField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimeStampField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Automatic {
            get {
                return this.AutomaticField;
            }
            set {
                if ((this.AutomaticField.Equals(value) != true)) {
                    this.AutomaticField = value;
                    this.RaisePropertyChanged("Automatic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReference {
            get {
                return this.IsReferenceField;
            }
            set {
                if ((this.IsReferenceField.Equals(value) != true)) {
                    this.IsReferenceField = value;
                    this.RaisePropertyChanged("IsReference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                if ((this.TimeStampField.Equals(value) != true)) {
                    this.TimeStampField = value;
                    this.RaisePropertyChanged("TimeStamp");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebServiceError", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Contract")]
    [System.SerializableAttribute()]
    public partial class WebServiceError : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArchiveServiceProxy.WebServiceErrorCode ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArchiveServiceProxy.WebServiceErrorCode ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebServiceErrorCode", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Enumerations")]
    public enum WebServiceErrorCode {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MissingRight = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenWebServiceException = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebException = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeoutException = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SocketException = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileNotFoundException = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArchiveNameAlreadyUsed = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxArchiveReached = 9,
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ArchiveServiceProxy.IBackup")]
    public interface IBackup {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/Backup", ReplyAction="http://tempuri.org/IBackup/BackupResponse")]
        ArchiveServiceProxy.BackupBackupResponse Backup(ArchiveServiceProxy.BackupBackupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/Export", ReplyAction="http://tempuri.org/IBackup/ExportResponse")]
        ArchiveServiceProxy.BackupExportResponse Export(ArchiveServiceProxy.BackupExportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/SetComment", ReplyAction="http://tempuri.org/IBackup/SetCommentResponse")]
        ArchiveServiceProxy.BackupSetCommentResponse SetComment(ArchiveServiceProxy.BackupSetCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/GetArchives", ReplyAction="http://tempuri.org/IBackup/GetArchivesResponse")]
        ArchiveServiceProxy.BackupGetArchivesResponse GetArchives(ArchiveServiceProxy.BackupGetArchivesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/DeleteArchive", ReplyAction="http://tempuri.org/IBackup/DeleteArchiveResponse")]
        ArchiveServiceProxy.BackupDeleteArchiveResponse DeleteArchive(ArchiveServiceProxy.BackupDeleteArchiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBackup/SetReferenceArchive", ReplyAction="http://tempuri.org/IBackup/SetReferenceArchiveResponse")]
        ArchiveServiceProxy.BackupSetReferenceArchiveResponse SetReferenceArchive(ArchiveServiceProxy.BackupSetReferenceArchiveRequest request);
        
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class BackupClient : System.ServiceModel.ClientBase<ArchiveServiceProxy.IBackup>, ArchiveServiceProxy.IBackup {
        
        public BackupClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ArchiveServiceProxy.BackupBackupResponse Backup(ArchiveServiceProxy.BackupBackupRequest request) {
            return base.Channel.Backup(request);
        }
        
        public ArchiveServiceProxy.BackupExportResponse Export(ArchiveServiceProxy.BackupExportRequest request) {
            return base.Channel.Export(request);
        }
        
        public ArchiveServiceProxy.BackupSetCommentResponse SetComment(ArchiveServiceProxy.BackupSetCommentRequest request) {
            return base.Channel.SetComment(request);
        }
        
        public ArchiveServiceProxy.BackupGetArchivesResponse GetArchives(ArchiveServiceProxy.BackupGetArchivesRequest request) {
            return base.Channel.GetArchives(request);
        }
        
        public ArchiveServiceProxy.BackupDeleteArchiveResponse DeleteArchive(ArchiveServiceProxy.BackupDeleteArchiveRequest request) {
            return base.Channel.DeleteArchive(request);
        }
        
        public ArchiveServiceProxy.BackupSetReferenceArchiveResponse SetReferenceArchive(ArchiveServiceProxy.BackupSetReferenceArchiveRequest request) {
            return base.Channel.SetReferenceArchive(request);
        }
        
    }
}
