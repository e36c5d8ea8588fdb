namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class UpdateSchedulationDefinitionResultHelper
    {
        #region Public API
        public static void write(Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateSchedulationDefinitionResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateSchedulationDefinitionResult value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateSchedulationDefinitionResult)_pp.value;
            }
        }

        #endregion

        #region Constructor

        public UpdateSchedulationDefinitionResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateSchedulationDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionResult");
        }

        #endregion

        #region Variables

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateSchedulationDefinitionResult> _pp;

        #endregion
    }
}
