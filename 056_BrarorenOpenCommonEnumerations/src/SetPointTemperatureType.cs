/*
 * Fourteen types numbered 0 to 13 with no aliases; None is 7, not 0, so a default zero value is
 * DoNotAdjust.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SetPointTemperatureType
    {
        DoNotAdjust,
        Directly,
        By05DegreesOffset,
        ATC2Bytes,
        ATC8Bytes,
        CombinedHVACSetpointTemperatureATC,
        CurrentSetPointShifting,
        None,
        SetpointTemperatureATC,
        SixTemperatureSetpointShift,
        SixTemperatureSetpointShiftAlternative,
        Standard,
        ThreeTemperatureSetpointShift,
        ThreeTemperatureSetpointShiftAlternative
    }
}
