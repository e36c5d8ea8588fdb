/*
 * Prism aggregator event whose payload is a StepUpdatedPayload struct.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public class StepUpdatedEvent : CompositePresentationEvent<StepUpdatedPayload>
    {
        
    }
}
