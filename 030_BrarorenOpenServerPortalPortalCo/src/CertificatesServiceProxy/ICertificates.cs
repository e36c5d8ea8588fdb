// The rest of the generated certificates service proxy: its contract and enumerations.
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Braroren.Open.Server.Portal.PortalConnection.CertificatesServiceProxy
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="ServiceResponseStatus", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Contract")]
    public enum ServiceResponseStatus {
        
        [EnumMemberAttribute()]
        Success = 0,
        
        [EnumMemberAttribute()]
        Error = 1,
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="WebServiceErrorCode", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Enumerations")]
    public enum WebServiceErrorCode {
        
        [EnumMemberAttribute()]
        NoError = 0,
        
        [EnumMemberAttribute()]
        MissingRight = 1,
        
        [EnumMemberAttribute()]
        OpenWebServiceException = 2,
        
        [EnumMemberAttribute()]
        WebException = 3,
        
        [EnumMemberAttribute()]
        TimeoutException = 4,
        
        [EnumMemberAttribute()]
        SocketException = 5,
        
        [EnumMemberAttribute()]
        Exception = 6,
        
        [EnumMemberAttribute()]
        FileNotFoundException = 7,
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="CertificateState", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Enumerations")]
    public enum CertificateState {
        
        [EnumMemberAttribute()]
        Done = 0,
        
        [EnumMemberAttribute()]
        AlreadyRegistered = 1,
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="CertificateDeleteCause", Namespace="http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Enumerations")]
    public enum CertificateDeleteCause {
        
        [EnumMemberAttribute()]
        None = 0,
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="CertificatesServiceProxy.ICertificates")]
    public interface ICertificates {
        
        [OperationContractAttribute(Action="http://tempuri.org/ICertificates/CreateCert", ReplyAction="http://tempuri.org/ICertificates/CreateCertResponse")]
        CertificatesCreateCertResponse CreateCert(string serialNumber);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICertificates/RenewCert", ReplyAction="http://tempuri.org/ICertificates/RenewCertResponse")]
        CertificatesRenewCertResponse RenewCert(string serialNumber);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICertificates/GetCertificateState", ReplyAction="http://tempuri.org/ICertificates/GetCertificateStateResponse")]
        CertificatesStateResponse GetCertificateState(string serialNumber);
    }
}
