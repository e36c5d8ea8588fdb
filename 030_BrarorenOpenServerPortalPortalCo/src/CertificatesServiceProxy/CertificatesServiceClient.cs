using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ComponentModel;
using System;

namespace Braroren.Open.Server.Portal.PortalConnection.CertificatesServiceProxy
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="ServiceResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Contract")]
    [KnownTypeAttribute(typeof(CertificatesStateResponse))]
    [KnownTypeAttribute(typeof(CertificatesCreateCertResponse))]
    [KnownTypeAttribute(typeof(CertificatesRenewCertResponse))]
    [DebuggerStepThroughAttribute()]
    [Serializable()]
    public class ServiceResponse : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private WebServiceError ErrorField;
        
        [OptionalFieldAttribute()]
        private ServiceResponseStatus ResponseStatusField;
        
        [BrowsableAttribute(false)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public WebServiceError Error {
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
        
        [DataMemberAttribute()]
        public ServiceResponseStatus ResponseStatus {
            get {
                return this.ResponseStatusField;
            }
            set {
                if ((this.ResponseStatusField.Equals(value) != true)) {
                    this.ResponseStatusField = value;
                    this.RaisePropertyChanged("ResponseStatus");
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
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="WebServiceError", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Contract"
        )]
    [DebuggerStepThroughAttribute()]
    [Serializable()]
    public class WebServiceError : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private WebServiceErrorCode ErrorCodeField;
        
        [OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [BrowsableAttribute(false)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public WebServiceErrorCode ErrorCode {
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
        
        [DataMemberAttribute()]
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
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="CertificatesStateResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Con" +
        "tract")]
    [DebuggerStepThroughAttribute()]
    [Serializable()]
    public class CertificatesStateResponse : ServiceResponse {
        
        private bool CertificateToRemoveField;
        
        private CertificateDeleteCause DeleteCauseField;
        
        [OptionalFieldAttribute()]
        private bool HouseDeletedField;
        
        [DataMemberAttribute(IsRequired=true)]
        public bool CertificateToRemove {
            get {
                return this.CertificateToRemoveField;
            }
            set {
                if ((this.CertificateToRemoveField.Equals(value) != true)) {
                    this.CertificateToRemoveField = value;
                    this.RaisePropertyChanged("CertificateToRemove");
                }
            }
        }
        
        [DataMemberAttribute(IsRequired=true)]
        public CertificateDeleteCause DeleteCause {
            get {
                return this.DeleteCauseField;
            }
            set {
                if ((this.DeleteCauseField.Equals(value) != true)) {
                    this.DeleteCauseField = value;
                    this.RaisePropertyChanged("DeleteCause");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool HouseDeleted {
            get {
                return this.HouseDeletedField;
            }
            set {
                if ((this.HouseDeletedField.Equals(value) != true)) {
                    this.HouseDeletedField = value;
                    this.RaisePropertyChanged("HouseDeleted");
                }
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="CertificatesRenewCertResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.C" +
        "ontract")]
    [DebuggerStepThroughAttribute()]
    [Serializable()]
    public class CertificatesRenewCertResponse : ServiceResponse {
        
        [OptionalFieldAttribute()]
        private byte[] PfxField;
        
        [OptionalFieldAttribute()]
        private string PfxPasswordField;
        
        [OptionalFieldAttribute()]
        private CertificateState StateField;
        
        [DataMemberAttribute()]
        public byte[] Pfx {
            get {
                return this.PfxField;
            }
            set {
                if ((object.ReferenceEquals(this.PfxField, value) != true)) {
                    this.PfxField = value;
                    this.RaisePropertyChanged("Pfx");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string PfxPassword {
            get {
                return this.PfxPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PfxPasswordField, value) != true)) {
                    this.PfxPasswordField = value;
                    this.RaisePropertyChanged("PfxPassword");
                }
            }
        }
        
        [DataMemberAttribute()]
        public CertificateState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="CertificatesCreateCertResponse", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.C" +
        "ontract")]
    [DebuggerStepThroughAttribute()]
    [Serializable()]
    public class CertificatesCreateCertResponse : ServiceResponse {
        
        [OptionalFieldAttribute()]
        private byte[] PfxField;
        
        [OptionalFieldAttribute()]
        private string PfxPasswordField;
        
        [OptionalFieldAttribute()]
        private CertificateState StateField;
        
        [DataMemberAttribute()]
        public byte[] Pfx {
            get {
                return this.PfxField;
            }
            set {
                if ((object.ReferenceEquals(this.PfxField, value) != true)) {
                    this.PfxField = value;
                    this.RaisePropertyChanged("Pfx");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string PfxPassword {
            get {
                return this.PfxPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PfxPasswordField, value) != true)) {
                    this.PfxPasswordField = value;
                    this.RaisePropertyChanged("PfxPassword");
                }
            }
        }
        
        [DataMemberAttribute()]
        public CertificateState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class CertificatesClient : System.ServiceModel.ClientBase<ICertificates>, ICertificates {
        
        public CertificatesClient() {
        }
        
        public CertificatesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CertificatesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificatesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CertificatesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public CertificatesCreateCertResponse CreateCert(string serialNumber) {
            return base.Channel.CreateCert(serialNumber);
        }
        
        public CertificatesRenewCertResponse RenewCert(string serialNumber) {
            return base.Channel.RenewCert(serialNumber);
        }
        
        public CertificatesStateResponse GetCertificateState(string serialNumber) {
            return base.Channel.GetCertificateState(serialNumber);
        }
    }
}
