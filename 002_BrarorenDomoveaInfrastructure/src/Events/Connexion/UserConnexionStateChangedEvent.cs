/*
 * Prism aggregator event class whose payload is a single boolean value.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Connexion
{
    public class UserConnexionStateChangedEvent: CompositePresentationEvent<bool>
    {
    }
}
