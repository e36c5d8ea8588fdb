/*
 * Holds a calendar's current and default week numbers and its state as a time program item with an
 * Id.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class ProgramCalendarBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public int CurrentWeek { get; set; }

        public int DefaultWeek { get; set; }

        public CalendarState State { get; set; }
    }
}
