/*
 * Prism aggregator event that carries a plain object as its payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Device
{
    public class HouseConfigurationLoadedEvent: CompositePresentationEvent<object>
    {
        
    }
}
