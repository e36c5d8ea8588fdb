namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetAutomationPropertiesRequestHelper
    {
        
        public GetAutomationPropertiesRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetAutomationPropertiesRequest>(GetAutomationPropertiesRequest.ice_staticId());
        }
        
        public static void write(Ice.OutputStream outS__, GetAutomationPropertiesRequest v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public GetAutomationPropertiesRequest value
        {
            get
            {
                return (GetAutomationPropertiesRequest)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetAutomationPropertiesRequest> _pp;
    }
}
