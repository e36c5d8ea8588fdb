/*
 * Eleven date and time parts numbered 0 to 10, with DayMonth last at 10, after Second.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum DateTimeComponent
    {
        Full,
        Date,
        Time,
        Year,
        Month,
        DayYear,
        DayWeek,
        Hour,
        Minute,
        Second,
        DayMonth
    }
}
