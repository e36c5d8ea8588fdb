/*
 * Declares marshaling delegates for three schedulation definition result types and one server
 * event. Each is a sealed Ice.ObjectDelM_ subclass with no members of its own, so a proxy using it
 * gets exactly the base class's marshaled remote invocation.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetSchedulationDefinitionsResultDelM_ : Ice.ObjectDelM_, GetSchedulationDefinitionsResultDel_
    {
    }

    /// <summary>
    /// UpdateSchedulationDefinitionResult and the next class, UpdateSchedulationDefinitionsResult,
    /// implement separate Del_ interfaces, and each gets its own delegate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionResultDelM_ : Ice.ObjectDelM_, UpdateSchedulationDefinitionResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionsResultDelM_ : Ice.ObjectDelM_, UpdateSchedulationDefinitionsResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SchedulationDefinitionChangedServerEventDelM_ : Ice.ObjectDelM_, SchedulationDefinitionChangedServerEventDel_
    {
    }
}
