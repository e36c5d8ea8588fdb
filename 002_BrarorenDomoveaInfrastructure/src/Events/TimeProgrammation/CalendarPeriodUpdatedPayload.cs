/*
 * Value-type pair of begin and end dates, with no ordering enforced.
 */
using System;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public struct CalendarPeriodUpdatedPayload
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
