/*
 * Nine modes numbered 0 to 8, DynamicBoost first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ReadingMode
    {
        DynamicBoost = 0,
        DirectReading,
        Autonomous,
        Cost,
        Energy,
        Immediate,
        OperatingDuration,
        RELATIVE_MODE,
        Total
    }
}
