/*
 * Policies 0 to 4; HourlyMinMax equals HourlyWithMinMax (3).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum MeasureSavePolicy
    {
        None,
        Basic,
        Cumulation,
        HourlyWithMinMax,
        Extrema,
        HourlyMinMax = HourlyWithMinMax
    }
}
