/*
 * Maps a HistoryPeriod and a reference instant to period bounds: where a period starts, where it
 * ends, where the preceding period of the same kind starts, and how far apart items inside it are.
 * GetBeginDate and GetEndDate work as a pair: the first snaps a date to the period's start, and
 * the second adds one period length and steps back a second. CheckDateInPeriod chains them to
 * classify a date as before, inside or after a period. GetBeginDateFromEndDate and
 * GetEndDateFromBeginDate build inclusive ranges that end on the last second of an hour or day.
 * The class holds no fields.
 */
using System;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Helpers.Calendar;

namespace Braroren.Domovea.Business.History.Utils
{
    public static class HistoryPeriodHelper
    {
        #region Methods

        public static DateTime GetBeginDate(DateTime currentDate, HistoryPeriod period)
        {
            // Stays MinValue when the period matches no case, so callers get the earliest possible
            // date rather than an exception.
            DateTime date = DateTime.MinValue;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    // Truncates to the hour: 14:37:12 becomes 14:00:00 of the same day.
                    date = currentDate.Date.AddHours(currentDate.Hour);
                    break;

                case HistoryPeriod.Day:
                    date = currentDate.Date;
                    break;

                // Rolling periods start at midnight of the given day here, so with GetEndDate they
                // cover the 7 or 30 days from that day forward, unlike GetBeginDateFromEndDate,
                // which counts back.
                case HistoryPeriod.Last7Days:
                case HistoryPeriod.Last30Days:
                    date = currentDate.Date;
                    break;

                case HistoryPeriod.Week:
                    date = CalendarHelper.StartOfWeek(currentDate);
                    break;

                case HistoryPeriod.Month:
                    date = new DateTime(currentDate.Year, currentDate.Month, 1);
                    break;

                case HistoryPeriod.Year:
                    date = new DateTime(currentDate.Year, 1, 1);
                    break;
            }

            return date;
        }

        public static DateTime GetBeginDateFromEndDate(DateTime date, HistoryPeriod period)
        {
            DateTime beginDate = DateTime.MinValue;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    beginDate = date;
                    // Removes minutes and then seconds: 14:37:12 becomes 14:00:00.
                    beginDate = beginDate.AddMinutes(-date.Minute);
                    beginDate = beginDate.AddSeconds(-date.Second);
                    break;

                case HistoryPeriod.Day:
                    beginDate = date.Date;
                    break;

                case HistoryPeriod.Last7Days:
                    // Steps back 6 days, not 7, because the end day itself counts: an end on the
                    // 10th begins at midnight of the 4th, seven calendar days in all. Last30Days
                    // uses 29 for the same reason.
                    beginDate = date.AddDays(-6).Date;
                    break;

                case HistoryPeriod.Last30Days:
                    beginDate = date.AddDays(-29).Date;
                    break;

                case HistoryPeriod.Week:
                    beginDate = CalendarHelper.StartOfWeek(date).Date;
                    break;

                case HistoryPeriod.Month:
                    beginDate = new DateTime(date.Year, date.Month, 1).Date;
                    break;

                case HistoryPeriod.Year:
                    beginDate = new DateTime(date.Year, 1, 1).Date;
                    break;
            }

            return beginDate;
        }

        public static DateTime GetEndDateFromBeginDate(DateTime beginDate, HistoryPeriod period)
        {
            DateTime endDate = beginDate;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    // Returns early so the shared 23:59:59 addition below is skipped: 14:37:12
                    // gives 14:59:59.
                    return beginDate.Date.AddHours(beginDate.Hour).AddMinutes(59).AddSeconds(59);

                case HistoryPeriod.Day:
                    endDate = beginDate.Date;
                    break;

                case HistoryPeriod.Last7Days:
                    endDate = beginDate.AddDays(6).Date;
                    break;

                case HistoryPeriod.Last30Days:
                    endDate = beginDate.AddDays(29).Date;
                    break;

                case HistoryPeriod.Week:
                    // Adds six days, so the range ends on the seventh day counted from beginDate,
                    // whatever weekday that is.
                    endDate = beginDate.AddDays(6).Date;
                    break;

                case HistoryPeriod.Month:
                    endDate = new DateTime(beginDate.Year, beginDate.Month, DateTime.DaysInMonth(beginDate.Year, beginDate.Month));
                    break;

                case HistoryPeriod.Year:
                    endDate = new DateTime(beginDate.Year, 12, 31).Date;
                    break;
            }

            // Every other branch lands on midnight of the last day, and this makes the end the last
            // second of that day. Month uses DaysInMonth so 28 to 31 day months all end correctly.
            return endDate.AddHours(23).AddMinutes(59).AddSeconds(59);
        }

        /// <summary>
        /// Gives the start of the preceding period of the same kind. Hour, Day and the rolling
        /// periods subtract a fixed span from endDateTime and keep its time of day. Week, Month and
        /// Year snap to a calendar start.
        /// </summary>
        public static DateTime GetBeginReferenceDate(DateTime endDateTime, HistoryPeriod period)
        {
            DateTime referenceBeginDateTime = DateTime.MinValue;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    referenceBeginDateTime = endDateTime.AddHours(-1);
                    break;

                case HistoryPeriod.Day:
                    referenceBeginDateTime = endDateTime.AddDays(-1);
                    break;

                case HistoryPeriod.Last7Days:
                    referenceBeginDateTime = endDateTime.AddDays(-7);
                    break;

                case HistoryPeriod.Last30Days:
                    referenceBeginDateTime = endDateTime.AddDays(-30);
                    break;

                case HistoryPeriod.Week:
                    referenceBeginDateTime = CalendarHelper.StartOfWeek(endDateTime.AddDays(-7));
                    break;

                case HistoryPeriod.Month:
                    // Shifting back a month first means a 31st clamps to the previous month's last
                    // day and January rolls back into the prior year. Only the year and month are
                    // used afterwards.
                    endDateTime = endDateTime.AddMonths(-1);
                    referenceBeginDateTime = new DateTime(endDateTime.Year, endDateTime.Month, 1);
                    break;

                case HistoryPeriod.Year:
                    // January 1 of the year before endDateTime.
                    referenceBeginDateTime = new DateTime(endDateTime.Year - 1, 1, 1);
                    break;
            }

            return referenceBeginDateTime;
        }

        public static DateTime GetEndDate(DateTime beginDate, HistoryPeriod period)
        {
            // MaxValue is the default for unmatched periods, and the final AddSeconds(-1) still
            // stays in range.
            DateTime date = DateTime.MaxValue;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    date = beginDate.AddHours(1);
                    break;

                case HistoryPeriod.Day:
                    date = beginDate.AddDays(1);
                    break;

                case HistoryPeriod.Week:
                    date = beginDate.AddDays(7);
                    break;

                case HistoryPeriod.Last7Days:
                    date = beginDate.AddDays(7);
                    break;

                case HistoryPeriod.Last30Days:
                    date = beginDate.AddDays(30);
                    break;

                case HistoryPeriod.Month:
                    date = beginDate.AddMonths(1);
                    break;

                case HistoryPeriod.Year:
                    date = beginDate.AddYears(1);
                    break;
            }

            // Makes the end inclusive: a Day starting at midnight ends at 23:59:59, the last
            // second before the next period begins.
            return date.AddSeconds(-1);
        }

        /// <summary>
        /// Returns the spacing between consecutive history items: seconds within an hour, hours
        /// within a day, and days for week, month and the rolling periods. A year uses 30-day
        /// steps, roughly one per month. Unmatched periods give TimeSpan.Zero.
        /// </summary>
        public static TimeSpan GetItemInterval(HistoryPeriod period)
        {
            TimeSpan interval = TimeSpan.Zero;

            switch (period)
            {
                case HistoryPeriod.Hour:
                    interval = TimeSpan.FromSeconds(1);
                    break;

                case HistoryPeriod.Day:
                    interval = TimeSpan.FromHours(1);
                    break;

                case HistoryPeriod.Week:
                case HistoryPeriod.Month:
                case HistoryPeriod.Last7Days:
                case HistoryPeriod.Last30Days:
                    interval = TimeSpan.FromDays(1);
                    break;

                case HistoryPeriod.Year:
                    interval = TimeSpan.FromDays(30);
                    break;
            }

            return interval;
        }

        /// <summary>
        /// Check date as part of period
        /// </summary>
        /// <returns>-1:before period; 0:in period; 1:after period</returns>
        public static int CheckDateInPeriod(HistoryPeriod period, DateTime beginDate, DateTime testDate)
        {
            // The begin date is normalized first, so any instant inside the period identifies it,
            // not only its exact start.
            DateTime realBeginDate = GetBeginDate(beginDate, period);
            DateTime endDate = GetEndDate(realBeginDate, period);

            int beingDateComparison = testDate.CompareTo(realBeginDate);
            int endDateComparison = testDate.CompareTo(endDate);

            // Equal comparisons mean testDate lies on the same side of both bounds: both -1 is
            // before the start, and both 1 is after the end. Mixed results mean it is inside the
            // inclusive range, and that includes testDate being equal to either bound.
            if (beingDateComparison == endDateComparison)
            {
                return endDateComparison >= 0 ? 1 : -1;
            }

            return 0;
        }

        #endregion
    }
}
