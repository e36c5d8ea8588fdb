using Braroren.Domovea.Business.HouseConfig.Models;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Device
{
    /// <summary>
    ///     This event is raised when the house configuration changes.
    /// </summary>
    public class HouseConfigurationChangedEvent : CompositePresentationEvent<HouseConfigurationChangesInfo>
    {
    }
}
