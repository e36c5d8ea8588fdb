namespace Braroren.Open.Server.Portal.Archive.ArchiveServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupDeleteArchiveRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupDeleteArchiveRequest : ArchiveServiceProxy.ServiceRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Cont" +
        "ract")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupBackupRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupSetCommentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupExportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupGetArchivesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupDeleteArchiveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupSetReferenceArchiveRequest))]
    public partial class ServiceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HBoxAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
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
        public string HBoxAddress {
            get {
                return this.HBoxAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.HBoxAddressField, value) != true)) {
                    this.HBoxAddressField = value;
                    this.RaisePropertyChanged("HBoxAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Con" +
        "tract")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupBackupResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupExportResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupSetCommentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupGetArchivesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupDeleteArchiveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ArchiveServiceProxy.BackupSetReferenceArchiveResponse))]
    public partial class ServiceResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArchiveServiceProxy.WebServiceError ErrorField;
        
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
        public ArchiveServiceProxy.WebServiceError Error {
            get {
                return this.ErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorField, value) != true)) {
                    this.ErrorField = value;
                    this.RaisePropertyChanged("Error");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupBackupRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupBackupRequest : ArchiveServiceProxy.ServiceRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutomaticField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimeStampField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupExportRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupExportRequest : ArchiveServiceProxy.ServiceRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupGetArchivesRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupGetArchivesRequest : ArchiveServiceProxy.ServiceRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupSetCommentRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupSetCommentRequest : ArchiveServiceProxy.ServiceRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BackupSetReferenceArchiveRequest", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [System.SerializableAttribute()]
    public partial class BackupSetReferenceArchiveRequest : ArchiveServiceProxy.ServiceRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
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
    }
}
