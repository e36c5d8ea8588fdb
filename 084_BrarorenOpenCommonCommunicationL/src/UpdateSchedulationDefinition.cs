/*
 * Declares marshaling delegates for the schedulation definition operation and its singular and
 * plural update requests. None holds state or overrides anything, so every call through them
 * follows Ice.ObjectDelM_ unchanged. ComVisible(false) also keeps each type out of COM.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SchedulationDefinitionOperationDelM_ : Ice.ObjectDelM_, SchedulationDefinitionOperationDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionRequestDelM_ : Ice.ObjectDelM_, UpdateSchedulationDefinitionRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionsRequestDelM_ : Ice.ObjectDelM_, UpdateSchedulationDefinitionsRequestDel_
    {
    }
}
