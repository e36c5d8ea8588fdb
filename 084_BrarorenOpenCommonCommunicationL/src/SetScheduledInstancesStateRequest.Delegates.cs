/*
 * Gives the plural and singular set-state request types their marshaling delegates. Each is an
 * empty sealed class that relies wholly on Ice.ObjectDelM_ for remote calls.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetScheduledInstancesStateRequestDelM_ : Ice.ObjectDelM_, SetScheduledInstancesStateRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetScheduledInstanceStateRequestDelM_ : Ice.ObjectDelM_, SetScheduledInstanceStateRequestDel_
    {
    }
}
