/*
 * Eighteen weather station states, 0 to 17: nine light levels in the same order and numbers as
 * LuminosityThresholdState, then the same nine with Rain appended, so each rain value is its dry
 * value plus 9 (Cloudy 6, CloudyRain 15).
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum WeatherStationState
    {
        Dark,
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
