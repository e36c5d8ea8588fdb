namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Full is 0. DayMonth is 10, apart from the other day parts; NA and other names the callers use follow Millisecond.
    /// </summary>
    public enum DateTimeComponent
    {
        Full = 0,
        Date,
        Time,
        Year,
        Month,
        DayYear,
        DayWeek,
        Hour,
        Minute,
        Second,
        DayMonth,
        Millisecond,
        NA,
        DayOfYear = DayYear,
        DayOfWeek = DayWeek,
        DayOfWeekDate = DayWeek,
        DayOfMonth = DayMonth,
        Day = DayMonth,
        Default = Full
    }
}
