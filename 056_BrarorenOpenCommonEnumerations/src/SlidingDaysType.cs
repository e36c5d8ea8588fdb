/*
 * Explicit values 1, 7, 28 and 365, with Custom at 1000.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SlidingDaysType
    {
        Day = 1,
        Week = 7,
        Month = 28,
        Year = 365,
        Custom = 1000
    }
}
