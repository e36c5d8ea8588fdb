// Servant interfaces in the slice2cs 3.4.2 pattern: a Slice interface is an Ice.Object with its
// operations (with and without the Current argument).
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// AutomationServant joins Ice.Object with both operation sets, so an implementing class must
    /// supply each operation twice, once in the Operations_ form and once in the NC_ form, and can
    /// then be handed to Ice as a servant object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationServant : Ice.Object, AutomationServantOperations_, AutomationServantOperationsNC_
    {
    }

    /// <summary>
    /// DataAccessServant is built the same way: an implementer writes both the Operations_ and the
    /// NC_ forms of every operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DataAccessServant : Ice.Object, DataAccessServantOperations_, DataAccessServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceServant : Ice.Object, DeviceServantOperations_, DeviceServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryServant : Ice.Object, HistoryServantOperations_, HistoryServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileServant : Ice.Object, ProfileServantOperations_, ProfileServantOperationsNC_
    {
    }

    /// <summary>
    /// ResourceTransferServant follows the same two-set pattern, with no members of its own beyond
    /// the inherited interfaces.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceTransferServant : Ice.Object, ResourceTransferServantOperations_, ResourceTransferServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerServant : Ice.Object, ServerServantOperations_, ServerServantOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface Session : Ice.Object, SessionOperations_, SessionOperationsNC_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionCallback : Ice.Object, SessionCallbackOperations_, SessionCallbackOperationsNC_
    {
    }

    /// <summary>
    /// SessionServantV2 also inherits SessionServant from the Contracts namespace, so an
    /// implementer must also write all of that interface's operations, and an instance can be
    /// passed wherever that older SessionServant type is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantV2 : Ice.Object, SessionServantV2Operations_, SessionServantV2OperationsNC_, global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServant
    {
    }
}
