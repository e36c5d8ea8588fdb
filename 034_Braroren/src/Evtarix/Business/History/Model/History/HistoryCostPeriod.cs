/*
 * Holds one cost amount that is valid over a date range, and checks whether a given day falls
 * inside that range.
 */
using System;

namespace Braroren.Evtarix.Business.History.Model.History
{
    public class HistoryCostPeriod
    {
        public DateTime Begin { get; set; }

        public DateTime End { get; set; }

        public double Cost { get; set; }

        /// <summary>
        /// Both ends are inclusive, and the time of day is ignored on all three dates.
        /// </summary>
        public bool IsForDay(DateTime day)
        {
            return Begin.Date <= day.Date && day.Date <= End.Date;
        }

        public override string ToString()
        {
            return string.Format("Cost of {0} - Period {1} to {2}", Cost, Begin, End);
        }
    }

}
