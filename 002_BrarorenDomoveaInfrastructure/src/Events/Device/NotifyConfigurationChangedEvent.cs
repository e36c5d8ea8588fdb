/*
 * Prism aggregator event carrying a HouseConfigurationChangesInfo payload to every subscriber.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Device
{
    public class NotifyConfigurationChangedEvent : CompositePresentationEvent<HouseConfigurationChangesInfo>
    {
    }
}
