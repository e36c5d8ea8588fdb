/*
 * Values 0 to 12 with no aliases, so Week (10) and Weekly (11) differ.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum RecursivityMode
    {
        OneDay,
        EveryWeek,
        EveryMonth,
        EveryYear,
        Interval,
        Daily,
        Day,
        Month,
        NoMode,
        OneShot,
        Week,
        Weekly,
        Year
    }
}
