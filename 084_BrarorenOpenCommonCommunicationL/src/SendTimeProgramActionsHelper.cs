/*
 * Reads and writes a SendTimeProgramActions instance as a top-level object on an Ice stream.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SendTimeProgramActionsHelper
{
    public static void write(Ice.OutputStream outS__, SendTimeProgramActions v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // read only hands the ParamPatcher to the stream; value returns the instance once the
        // stream has patched it.
        _in.readObject(_pp);
    }

    public SendTimeProgramActions value
    {
        get
        {
            return (SendTimeProgramActions)_pp.value;
        }
    }

    public SendTimeProgramActionsHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SendTimeProgramActions>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramActions");
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SendTimeProgramActions> _pp;
}

}
