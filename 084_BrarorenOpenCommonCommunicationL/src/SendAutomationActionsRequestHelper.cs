namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendAutomationActionsRequestHelper
    {
        
        public SendAutomationActionsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendAutomationActionsRequest>(SendAutomationActionsRequest.ice_staticId());
        }
        
        public static void write(Ice.OutputStream outS__, SendAutomationActionsRequest v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public SendAutomationActionsRequest value
        {
            get
            {
                return (SendAutomationActionsRequest)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendAutomationActionsRequest> _pp;
    }
}
