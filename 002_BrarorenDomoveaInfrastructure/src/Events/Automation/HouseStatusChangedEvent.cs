using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Automation
{
    /// <summary>
    ///     This event is raised whenever the status of the house changes.
    /// </summary>
    public class HouseStatusChangedEvent : CompositePresentationEvent<HouseStatus>
    {
    }
}
