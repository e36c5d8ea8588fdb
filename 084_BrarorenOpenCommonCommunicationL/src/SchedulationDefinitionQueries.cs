/*
 * Supplies marshaling delegates for the two schedulation definition queries: empty sealed classes,
 * hidden from COM, that leave remote invocation entirely to Ice.ObjectDelM_.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetSchedulationDefinitionDelM_ : Ice.ObjectDelM_, GetSchedulationDefinitionDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetSchedulationDefinitionsRequestDelM_ : Ice.ObjectDelM_, GetSchedulationDefinitionsRequestDel_
    {
    }
}
