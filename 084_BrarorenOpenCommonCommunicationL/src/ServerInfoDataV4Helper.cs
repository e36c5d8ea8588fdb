#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataV4Helper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerInfoDataV4> _pp;

        public ServerInfoDataV4Helper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoDataV4>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV4");
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataV4 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ServerInfoDataV4 value
        {
            get
            {
                return (ServerInfoDataV4)_pp.value;
            }
        }
    }

}
#pragma warning restore 1591
