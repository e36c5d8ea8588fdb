/*
 * Five states, NotConnected (0) through Unknown (4).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum FieldBusConnectionState
    {
        NotConnected,
        Connected,
        Disconnected,
        BusError,
        Unknown
    }
}
