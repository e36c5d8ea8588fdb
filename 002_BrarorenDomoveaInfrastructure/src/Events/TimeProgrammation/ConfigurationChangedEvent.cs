/*
 * Prism aggregator event whose payload is a ConfigurationChangedPayload struct.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public class ConfigurationChangedEvent : CompositePresentationEvent<ConfigurationChangedPayload>
    {
    }
}
