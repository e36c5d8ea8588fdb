/*
 * Reads or writes one SessionData class instance on the public Ice stream API. write sends it as a
 * class reference, so null is allowed. read only registers a patcher, so value returns the
 * instance only after the stream has resolved it, and null before that or when a nil reference was
 * sent.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionDataHelper
{

    public SessionDataHelper(global::Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData.ice_staticId());
    }

    public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // Decoding may finish after this call; value is not reliable until the instance has been
        // patched in.
        _in.readObject(_pp);
    }

    public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData value
    {
        get
        {
            return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData)_pp.value;
        }
    }

    private global::Ice.InputStream _in;
    private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionData> _pp;
}

}
