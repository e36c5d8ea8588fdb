/*
 * Two connection states: Connected is 0 and Disconnected is 1.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ConnectionState
    {
        Connected, Disconnected
    }
}
