// Servant interfaces in the slice2cs 3.4.2 pattern: a Slice interface is an Ice.Object with its
// operations (with and without the Current argument).
namespace Braroren.Open.Common.CommunicationLayer.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServant : Ice.Object, SessionServantOperations_, SessionServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantCallback : Ice.Object, SessionServantCallbackOperations_, SessionServantCallbackOperationsNC_
    {
    }
}
