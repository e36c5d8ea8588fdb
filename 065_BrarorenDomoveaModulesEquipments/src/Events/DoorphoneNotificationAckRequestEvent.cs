/*
 * Declares a Prism event-aggregator event whose subscribers receive a single string payload when
 * it is published.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    public class DoorphoneNotificationAckRequestEvent : CompositePresentationEvent<string>
    {
    }
}
