/*
 * Empty Ice marshaling delegate for this type, adding nothing to the inherited base.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileDelM_ : Ice.ObjectDelM_, ProfileDel_
    {
    }

}
