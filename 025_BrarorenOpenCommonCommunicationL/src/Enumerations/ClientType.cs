/*
 * Four client kinds, numbered 0 to 3 in the order written.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ClientType
    {
        Client,
        Configurator,
        Portal,
        Mobile
    }
}
