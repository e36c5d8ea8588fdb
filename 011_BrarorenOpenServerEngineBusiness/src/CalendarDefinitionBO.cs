/*
 * Holds a calendar's current and default week numbers, its state, and the lists of programs, week
 * models and exceptions it groups, as plain settable properties.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class CalendarDefinitionBO
    {
        public int CurrentWeek { get; set; }

        public int DefaultWeek { get; set; }

        public CalendarState State { get; set; }

        public List<TimeProgramBO> Programs { get; set; }

        public List<WeekModelBO> Weeks { get; set; }

        public List<ProgramExceptionBO> Exceptions { get; set; }
    }
}
