/*
 * Prism aggregator event that publishes a single string payload to subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Camera
{
    public class SipDoorphoneStopedRingingEvent : CompositePresentationEvent<string>
    {
    }
}
