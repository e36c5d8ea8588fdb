/*
 * Holds one year's summer window and an offset in minutes. ApplyDelta removes the local zone's own
 * daylight shift from a date, then adds the offset if the date falls inside the window.
 */
using System;

namespace Braroren.Domovea.Infrastructure.Common.Services
{
    public class DaylightInformation
    {
        public DaylightInformation(int year, DateTime start, DateTime end, int delta)
        {
            Delta = delta;
            End = end;
            Start = start;
            Year = year;
        }

        public int Year { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public int Delta { get; private set; }

        public bool IsInSummerPeriod(DateTime date)
        {
            // When Start is after End, the window wraps past the year end. For Start Oct 1 and End
            // Mar 31, Jan 5 is inside and Jun 1 is outside.
            if (Start > End)
            {
                return date < End || date > Start;
            }

            return date >= Start && date <= End;
        }

        public DateTime ApplyDelta(DateTime date, TimeZoneInfo localTimeZoneInfo)
        {
            TimeZoneInfo.AdjustmentRule[] adjustments = localTimeZoneInfo.GetAdjustmentRules();

            if (localTimeZoneInfo.IsDaylightSavingTime(date) && adjustments.Length > 0)
            {
                // Only the first adjustment rule's DaylightDelta is used. A one-hour delta turns
                // 14:00 into 13:00.
                TimeZoneInfo.AdjustmentRule adj = localTimeZoneInfo.GetAdjustmentRules()[0];
                date -= adj.DaylightDelta;
            }
            if (IsInSummerPeriod(date))
            {
                return date.AddMinutes(Delta);
            }

            return date;
        }

        public DateTime UnApplyDelta(DateTime date, TimeZoneInfo localTimeZoneInfo)
        {
            return date;
        }
    }
}
