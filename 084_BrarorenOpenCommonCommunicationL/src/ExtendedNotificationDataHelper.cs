/*
 * Writes an ExtendedNotificationData instance to an Ice output stream as an object reference, and
 * reads one back through a patcher, because class instances arrive as references that are resolved
 * after the read call rather than during it.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ExtendedNotificationDataHelper
{
    public static void write(Ice.OutputStream outS__, ExtendedNotificationData v__)
    {
        outS__.writeObject(v__);
    }
    public void read()
    {
        _in.readObject(_pp);
    }

    public ExtendedNotificationData value
    {
        get
        {
            // Cast of whatever the patcher has received, so read it only after the stream has
            // resolved the instance.
            return (ExtendedNotificationData)_pp.value;
        }
    }
    
    public ExtendedNotificationDataHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ExtendedNotificationData>(Braroren.Open.Common.CommunicationLayer.ContractsV2.ExtendedNotificationData.ice_staticId());
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ExtendedNotificationData> _pp;

}
}
