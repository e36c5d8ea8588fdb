/*
 * Supplies the marshaling delegate for AutomationActionDel_: an empty sealed class whose
 * remote-call behavior comes wholly from Ice.ObjectDelM_.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AutomationActionDelM_ : Ice.ObjectDelM_, AutomationActionDel_
    {
    }
}
