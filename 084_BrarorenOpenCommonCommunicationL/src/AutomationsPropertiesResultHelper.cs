namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AutomationsPropertiesResultHelper
    {
        
        public AutomationsPropertiesResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<AutomationsPropertiesResult>(AutomationsPropertiesResult.ice_staticId());
        }
        
        public static void write(Ice.OutputStream outS__, AutomationsPropertiesResult v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public AutomationsPropertiesResult value
        {
            get
            {
                return (AutomationsPropertiesResult)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<AutomationsPropertiesResult> _pp;
    }
}
