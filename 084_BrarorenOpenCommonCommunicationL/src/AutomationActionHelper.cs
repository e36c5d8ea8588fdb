namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AutomationActionHelper
    {
        
        public AutomationActionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<AutomationAction>(AutomationAction.ice_staticId());
        }
        
        public static void write(Ice.OutputStream outS__, AutomationAction v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public AutomationAction value
        {
            get
            {
                return (AutomationAction)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<AutomationAction> _pp;
    }
}
