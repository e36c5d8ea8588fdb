/*
 * Five states, Disconnected (0) through DisabledByUser (4).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum VPNState
    {
        Disconnected,
        Connected,
        ConnectionError,
        AlreadyRegistered,
        DisabledByUser
    }
}
