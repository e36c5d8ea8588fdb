/*
 * Provides marshaling delegates for TriggerException, TriggerDefinition and
 * SchedulationDefinition. They are sealed and have no members, so whatever Ice.ObjectDelM_ already
 * provides satisfies the Del_ interface each implements, and the base performs all remote
 * invocation.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TriggerExceptionDelM_ : Ice.ObjectDelM_, TriggerExceptionDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TriggerDefinitionDelM_ : Ice.ObjectDelM_, TriggerDefinitionDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SchedulationDefinitionDelM_ : Ice.ObjectDelM_, SchedulationDefinitionDel_
    {
    }
}
