/*
 * Client kinds 0 to 3; USER is another name for Client (0).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ClientType
    {
        Client,
        Configurator,
        Portal,
        Mobile,
        USER = Client
    }
}
