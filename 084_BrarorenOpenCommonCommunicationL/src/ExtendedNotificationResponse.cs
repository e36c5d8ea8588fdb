/*
 * Pairs three response and request types with marshaling delegates derived from Ice.ObjectDelM_,
 * which carries out their remote invocations. None adds members, so any change to the calls they
 * support belongs in Ice.ObjectDelM_ or in the Del_ interfaces, not here.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExtendedNotificationResponseDelM_ : Ice.ObjectDelM_, ExtendedNotificationResponseDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendExtendedNotificationsResponseRequestDelM_ : Ice.ObjectDelM_, SendExtendedNotificationsResponseRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendExtendedNotificationResponseRequestDelM_ : Ice.ObjectDelM_, SendExtendedNotificationResponseRequestDel_
    {
    }
}
