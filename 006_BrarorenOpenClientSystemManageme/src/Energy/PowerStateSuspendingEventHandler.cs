/*
 * Handler signature for suspend notifications; it passes only the sender.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public delegate void PowerStateSuspendingEventHandler(object sender);
}
