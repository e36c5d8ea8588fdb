/*
 * Empty sealed Ice marshaling delegate for this type; it adds no operations beyond the inherited
 * base.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetProfileItemsRequestDelM_ : Ice.ObjectDelM_, GetProfileItemsRequestDel_
    {
    }

}
