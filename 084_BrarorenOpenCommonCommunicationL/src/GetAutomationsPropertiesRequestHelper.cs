namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetAutomationsPropertiesRequestHelper
    {
        
        public GetAutomationsPropertiesRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetAutomationsPropertiesRequest>(GetAutomationsPropertiesRequest.ice_staticId());
        }
        
        public static void write(Ice.OutputStream outS__, GetAutomationsPropertiesRequest v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public GetAutomationsPropertiesRequest value
        {
            get
            {
                return (GetAutomationsPropertiesRequest)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetAutomationsPropertiesRequest> _pp;
    }
}
