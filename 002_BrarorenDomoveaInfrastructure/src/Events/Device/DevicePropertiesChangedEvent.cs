using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Device
{
    /// <summary>
    ///     This event is raised when a device's property changes.
    /// </summary>
    public class DevicePropertiesChangedEvent : CompositePresentationEvent<List<DeviceProperties>>
    {
    }
}
