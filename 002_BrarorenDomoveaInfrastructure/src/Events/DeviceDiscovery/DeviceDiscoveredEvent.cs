using Braroren.Domovea.Business.UPnP;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.DeviceDiscovery
{
    /// <summary>
    ///     Event raised when a generic device is discovered.
    /// </summary>
    /// <seealso cref="CompositePresentationEvent{T}" />
    public class DeviceDiscoveredEvent : CompositePresentationEvent<GenericServer>
    {
    }
}
