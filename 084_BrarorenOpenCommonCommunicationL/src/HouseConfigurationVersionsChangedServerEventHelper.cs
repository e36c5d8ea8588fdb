/*
 * Provides a helper that writes a HouseConfigurationVersionsChangedServerEvent as an Ice object
 * reference and reads one back through a ParamPatcher keyed by that type's id.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsChangedServerEventHelper
    {
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseConfigurationVersionsChangedServerEvent> _pp;

        public HouseConfigurationVersionsChangedServerEventHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<HouseConfigurationVersionsChangedServerEvent>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsChangedServerEvent");
        }

        public static void write(global::Ice.OutputStream outS__, HouseConfigurationVersionsChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // value holds the object only after this call has passed _pp to the stream and the
            // stream has filled it.
            _in.readObject(_pp);
        }

        public HouseConfigurationVersionsChangedServerEvent value
        {
            get
            {
                // The cast throws if the patcher holds an object of another type.
                return (HouseConfigurationVersionsChangedServerEvent)_pp.value;
            }
        }
    }
}
