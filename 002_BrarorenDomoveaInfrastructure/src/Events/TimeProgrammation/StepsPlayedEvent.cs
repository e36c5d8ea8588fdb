/*
 * Prism aggregator event whose payload is a StepsPlayedPayload struct.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public class StepsPlayedEvent : CompositePresentationEvent<StepsPlayedPayload>
    {
    }
}
