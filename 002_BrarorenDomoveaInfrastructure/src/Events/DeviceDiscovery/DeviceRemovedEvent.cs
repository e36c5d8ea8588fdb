using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.DeviceDiscovery
{
    /// <summary>
    ///     Event raised when a discovered device is no more present on the network.
    /// </summary>
    /// <seealso cref="CompositePresentationEvent{T}" />
    public class DeviceRemovedEvent : CompositePresentationEvent<string>
    {
    }
}
