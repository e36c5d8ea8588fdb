/*
 * Pairs a DateTime with a week id, as a time program item with its own Id.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class WeekHistoryBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public DateTime HistoryDate { get; set; }

        public int WeekId { get; set; }
    }
}
