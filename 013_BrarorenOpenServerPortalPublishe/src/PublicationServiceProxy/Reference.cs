namespace Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy {
    
    /// <summary>
    /// WebServiceErrorCode
    /// </summary>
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
    }
    
    /// <summary>
    /// IPublication
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PublicationServiceProxy.IPublication")]
    public interface IPublication {
        
        /// <summary>
        /// IPublication/Publish
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPublication/Publish", ReplyAction="http://tempuri.org/IPublication/PublishResponse")]
        Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishResponse Publish(Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishRequest request);
    }
}
