/*
 * Six frequencies, QuarterHour (0) to TwentyFourHours (5).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum KNXClockFrequency
    {
        QuarterHour,
        HalfHour,
        OneHour,
        SixHours,
        TwelveHours,
        TwentyFourHours
    }
}
