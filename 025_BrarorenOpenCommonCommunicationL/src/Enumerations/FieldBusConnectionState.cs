/*
 * Five field bus connection states, 0 to 4, with NotConnected at 0.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum FieldBusConnectionState
    {
        NotConnected, Connected, Disconnected, BusError, Unknown
    }
}
