/*
 * Prism aggregator event whose payload is a CalendarPeriodUpdatedPayload struct.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public class CalendarPeriodUpdatedEvent : CompositePresentationEvent<CalendarPeriodUpdatedPayload>
    {
        
    }
}
