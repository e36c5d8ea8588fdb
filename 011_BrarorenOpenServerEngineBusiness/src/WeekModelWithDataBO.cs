/*
 * Adds, per day key, the full TimeProgramBO objects; the copy constructor fills only the base
 * fields, leaving ProgramsByDays null.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class WeekModelWithDataBO : WeekModelBO
    {
        public Dictionary<int, List<TimeProgramBO>> ProgramsByDays { get; set; }

        public WeekModelWithDataBO()
        { }

        public WeekModelWithDataBO(WeekModelBO weekModel)
            : base(weekModel)
        { }
    }
}
