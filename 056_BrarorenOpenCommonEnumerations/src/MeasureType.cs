/*
 * Counting resumes after File (1), so SlowCounter to QuickCounterManual are 2 to 4, equal to
 * OnEvent to Extrema.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum MeasureType
    {
        None,
        Periodically,
        OnEvent,
        HourlyWithMinMax,
        Extrema,
        NONE = None,
        NoMeasure = None,
        File = Periodically,
        SlowCounter,
        QuickCounter,
        QuickCounterManual
    }
}
