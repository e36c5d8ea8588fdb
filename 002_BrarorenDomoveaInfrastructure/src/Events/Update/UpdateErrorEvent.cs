/*
 * Prism aggregator event whose payload is an UpdatePayload object.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Update
{
    public class UpdateErrorEvent : CompositePresentationEvent<UpdatePayload>
    {
    }
}
