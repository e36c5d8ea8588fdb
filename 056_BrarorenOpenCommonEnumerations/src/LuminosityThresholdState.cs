/*
 * Levels 0 to 8; the same names hold the same numbers in WeatherStationState.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum LuminosityThresholdState
    {
        Dark = 0,
        LightBulb,
        ChandelierLighting,
        NeonLighting,
        SunlightRoom,
        Rain,
        Cloudy,
        PartiallyCloudy,
        FullSun
    }
}
