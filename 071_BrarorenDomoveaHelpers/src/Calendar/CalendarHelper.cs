using System;
using System.Collections.Generic;
using System.Globalization;

namespace Braroren.Domovea.Helpers.Calendar
{
    /// <summary>
    /// Date helpers: weeks start on Monday, days run from midnight to the last tick before the next one
    /// </summary>
    public static class CalendarHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Gets the monday of the week of the date.
        /// </summary>
        public static DateTime StartOfWeek(this DateTime date)
        {
            return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// Gets the last tick of the day of the date.
        /// </summary>
        public static DateTime EndOfDay(DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// Gets the number of days of the month of the date.
        /// </summary>
        public static int DaysInMonth(this DateTime date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Gets every day from the begin date to the end date, both included.
        /// </summary>
        public static List<DateTime> Interval(DateTime beginDate, DateTime endDate)
        {
            List<DateTime> days = new List<DateTime>();
            for (DateTime day = beginDate.Date; day <= endDate.Date; day = day.AddDays(1))
            {
                days.Add(day);
            }

            return days;
        }

        /// <summary>
        /// Gets the name of the month in the current culture.
        /// </summary>
        /// <param name="monthIndex">The zero based index of the month.</param>
        public static string GetMonthName(int monthIndex)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[monthIndex];
        }

        /// <summary>
        /// Gets the last day on or before the date that falls on the day of week.
        /// </summary>
        public static DateTime DateForDayOfWeek(DateTime date, DayOfWeek dayOfWeek)
        {
            return date.Date.AddDays(-((7 + (int)date.DayOfWeek - (int)dayOfWeek) % 7));
        }

        /// <summary>
        /// Gets the index of the period of x days holding the date, counted back from the current date
        /// (0 for the x days ending on the current date, 1 for the x days before, ...).
        /// </summary>
        public static double GetXDaysPeriodIndex(DateTime currentDate, DateTime date, int numberOfDays)
        {
            return Math.Floor((currentDate.Date - date.Date).TotalDays / numberOfDays);
        }

        /// <summary>
        /// Gets the begin date of the period of x days holding the date, periods being counted back from
        /// the begin date of the current period.
        /// </summary>
        public static DateTime GetLastXDaysPeriodBeginDate(DateTime currentPeriodBeginDate, DateTime date, int numberOfDays)
        {
            double periods = Math.Ceiling((currentPeriodBeginDate.Date - date.Date).TotalDays / numberOfDays);
            return currentPeriodBeginDate.Date.AddDays(-periods * numberOfDays);
        }

        #endregion
    }
}
