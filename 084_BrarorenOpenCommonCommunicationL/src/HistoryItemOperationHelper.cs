/*
 * Moves a HistoryItemOperation instance across Ice streams as a whole object. write sends it with
 * writeObject, and read registers a patcher whose value then yields the decoded instance once the
 * stream has supplied it.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemOperationHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<HistoryItemOperation> _pp;

    public HistoryItemOperationHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<HistoryItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemOperation");
    }

    public static void write(Ice.OutputStream outS__, HistoryItemOperation v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public HistoryItemOperation value
    {
        get
        {
            return (HistoryItemOperation)_pp.value;
        }
    }
}

}
