// Proxy and delegate types of the Slice classes (classes without operations), in the slice2cs 3.4.2
// pattern of their siblings: the typed proxy and delegate interfaces and the empty remote (DelM_) and
// collocated (DelD_) delegates the PrxHelpers create.
namespace Braroren.Open.Common.CommunicationLayer.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscribeToEventsRequestPrx : Ice.ObjectPrx
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscribeToEventsRequestDel_ : Ice.ObjectDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscribeToEventsRequestDelM_ : Ice.ObjectDelM_, SubscribeToEventsRequestDel_
    {
    }
}
