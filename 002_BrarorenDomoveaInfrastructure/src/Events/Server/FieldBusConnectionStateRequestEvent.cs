/*
 * Prism aggregator event whose payload is a FieldBusConnectionState value sent to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Infrastructure.Events.Server
{
    public class FieldBusConnectionStateRequestEvent : CompositePresentationEvent<FieldBusConnectionState>
    {
    }
}
