/*
 * Empty Ice marshaling delegate for this type; it only carries the inherited base members.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetProfileItemDelM_ : Ice.ObjectDelM_, GetProfileItemDel_
    {
    }

}
