/*
 * Prism aggregator event whose payload is a single bool value.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.History
{
    public class UsagesAndGatheringsInitializedEvent : CompositePresentationEvent<bool>
    {
    }
}
