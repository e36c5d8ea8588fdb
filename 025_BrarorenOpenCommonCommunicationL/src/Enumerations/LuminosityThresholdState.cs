/*
 * Nine luminosity threshold states, from Dark at 0 up to FullSun at 8.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum LuminosityThresholdState
    {
        Dark, LightBulb, ChandelierLighting, NeonLighting, SunlightRoom, Rain, Cloudy, PartiallyCloudy, FullSun
    }
}
