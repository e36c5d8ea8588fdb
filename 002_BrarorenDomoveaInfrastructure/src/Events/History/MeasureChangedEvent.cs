/*
 * Prism aggregator event whose payload is one Measure object.
 */
using Braroren.Domovea.Business.History.Model.History;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.History
{
    public class MeasureChangedEvent : CompositePresentationEvent<Measure>
    {
    }
}
