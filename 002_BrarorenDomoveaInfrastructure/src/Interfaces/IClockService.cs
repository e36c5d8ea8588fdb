/*
 * Declares clock data: the current time, sunset and sunrise as DateTime values and as strings, a
 * settable UTC offset and a 12/24-hour switch. It also declares helpers that format any DateTime
 * as a date, an hour, a short or long time, or a smart date.
 */
using System;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IClockService
    {
        DateTime CurrentTime { get; }
        string CurrentDateString { get; }
        string CurrentDateTimeString { get; }
        DateTime SunsetTime { get; }
        string SunsetTimeString { get; }
        DateTime SunriseTime { get; }
        string SunriseTimeString { get; }
        int UtcOffset { get; set; }
        bool Is24HoursFormat { get; set; }
        void SetSunsetTime(DateTime newTime);
        void SetSunriseTime(DateTime newTime);
        /// <summary>
        /// Takes a server time as a DateTime, separately from the settable UtcOffset.
        /// </summary>
        void InitServerDateTime(DateTime serverTime);

        string GetFormatedDateString(DateTime date, string formatString);
        string GetFormatedHourString(DateTime date);
        /// <summary>
        /// The two-line layout is opt-in, false by default.
        /// </summary>
        string GetFormatedShortTimeString(DateTime date, bool twoLinesFormat = false);
        string GetFormatedLongTimeString(DateTime date);
        string GetFormatedSmartDateAndTime(DateTime date, bool isShortModePrefered = false);
        string GetFormatedSmartDate(DateTime date);
    }
}
