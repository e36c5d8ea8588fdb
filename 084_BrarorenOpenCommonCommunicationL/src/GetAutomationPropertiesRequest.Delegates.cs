/*
 * Holds the marshaling delegates for four automation request types. Each is a sealed, stateless
 * subclass of Ice.ObjectDelM_ that also implements the type's Del_ interface. The base class does
 * the remote work, and these classes only give each interface a concrete remote implementation.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetAutomationPropertiesRequestDelM_ : Ice.ObjectDelM_, GetAutomationPropertiesRequestDel_
    {
    }

    /// <summary>
    /// GetAutomationsPropertiesRequest is a separate type from GetAutomationPropertiesRequest
    /// above, and the two names differ by one letter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetAutomationsPropertiesRequestDelM_ : Ice.ObjectDelM_, GetAutomationsPropertiesRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendAutomationActionsRequestDelM_ : Ice.ObjectDelM_, SendAutomationActionsRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendAutomationActionRequestDelM_ : Ice.ObjectDelM_, SendAutomationActionRequestDel_
    {
    }
}
