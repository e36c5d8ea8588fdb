// The rest of the generated publication service proxy: the wrapped Publish messages and the client class.
namespace Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Publish", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PublishRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string content;
        
        public PublishRequest() {
        }
        
        public PublishRequest(string content) {
            this.content = content;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PublishResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PublishResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PublishResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.WebServiceErrorCode errorCode;
        
        public PublishResponse() {
        }
        
        public PublishResponse(bool PublishResult, Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.WebServiceErrorCode errorCode) {
            this.PublishResult = PublishResult;
            this.errorCode = errorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class PublicationClient : System.ServiceModel.ClientBase<Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.IPublication>, Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.IPublication {
        
        public PublicationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishResponse Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.IPublication.Publish(Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishRequest request) {
            return base.Channel.Publish(request);
        }
        
        public bool Publish(string content, out Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.WebServiceErrorCode errorCode) {
            Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishRequest inValue = new Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishRequest(content);
            Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.PublishResponse retVal = ((Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy.IPublication)(this)).Publish(inValue);
            errorCode = retVal.errorCode;
            return retVal.PublishResult;
        }
    }
}
