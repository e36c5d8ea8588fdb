/*
 * Provides four marshaling delegates, for the instance, scheduled object and result types, each an
 * empty sealed Ice.ObjectDelM_ subclass. The classes carry no fields, so one instance shares no
 * state with another, and all remote behavior comes from the base.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class InstanceDelM_ : Ice.ObjectDelM_, InstanceDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ScheduledObjectDelM_ : Ice.ObjectDelM_, ScheduledObjectDel_
    {
    }

    /// <summary>
    /// ScheduledObjectsResponse and ScheduledObjectsResult, below, are separate interfaces, and
    /// each gets its own delegate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ScheduledObjectsResponseDelM_ : Ice.ObjectDelM_, ScheduledObjectsResponseDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ScheduledObjectsResultDelM_ : Ice.ObjectDelM_, ScheduledObjectsResultDel_
    {
    }
}
