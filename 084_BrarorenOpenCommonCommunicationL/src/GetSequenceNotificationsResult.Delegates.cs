/*
 * Backs the three notification result types with marshaling delegates. Each inherits every detail
 * of remote invocation from Ice.ObjectDelM_ and adds nothing, so the Del_ interface it implements
 * can require no member that Ice.ObjectDelM_ lacks.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExtendedNotificationDataDelM_ : Ice.ObjectDelM_, ExtendedNotificationDataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SequenceNotificationsDelM_ : Ice.ObjectDelM_, SequenceNotificationsDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetSequenceNotificationsResultDelM_ : Ice.ObjectDelM_, GetSequenceNotificationsResultDel_
    {
    }
}
