using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Server
{
    /// <summary>
    ///     This event is raised when the connection state with field bus changes: BusConnected, BusDisconnected.
    /// </summary>
    public class FieldBusConnectionStateChangedEvent : CompositePresentationEvent<FieldBusConnectionState>
    {
    }
}
