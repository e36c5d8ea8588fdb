/*
 * Prism aggregator event carrying an AppSizeInfo payload to subscribers.
 */
using Braroren.Domovea.Business.Sizing;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Sizing
{
    public class SizeChangedEvent : CompositePresentationEvent<AppSizeInfo>
    {
        
    }
}
