using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.DeviceDiscovery
{
    /// <summary>
    ///     This event is raised when the search for device is finished.
    /// </summary>
    public class DeviceSearchCompletedEvent : CompositePresentationEvent<object>
    {
    }
}
