/*
 * The first nine match LuminosityThresholdState; each member ending in Rain is its base plus 9,
 * e.g. DarkRain is 9, RainRain 14 and FullSunRain 17.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum WeatherStationState
    {
        Dark = 0,
        LightBulb,
        ChandelierLighting,
        NeonLighting,
        SunlightRoom,
        Rain,
        Cloudy,
        PartiallyCloudy,
        FullSun,
        DarkRain,
        LightBulbRain,
        ChandelierLightingRain,
        NeonLightingRain,
        SunlightRoomRain,
        RainRain,
        CloudyRain,
        PartiallyCloudyRain,
        FullSunRain
    }
}
