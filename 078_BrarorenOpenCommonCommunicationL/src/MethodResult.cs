/*
 * Empty abstract base for the change-code, check-code and code-status results, letting
 * SendActionsResult hold them in one list.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public abstract class MethodResult
    {
    }
}
