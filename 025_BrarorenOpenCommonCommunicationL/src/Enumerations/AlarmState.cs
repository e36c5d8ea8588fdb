/*
 * Five alarm states, numbered 0 to 4 in the order written.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum AlarmState
    {
        Disabled,
        Enabled,
        Partial,
        Activated,
        Desactivated
    }
}
