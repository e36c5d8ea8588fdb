namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProgramsByDayHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProgramsByDay> _pp;

        public ProgramsByDayHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProgramsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay");
        }

        public static void write(Ice.OutputStream outS__, ProgramsByDay v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ProgramsByDay value
        {
            get
            {
                return (ProgramsByDay)_pp.value;
            }
        }
    }
}
