/*
 * Four rain states: NoRain 0, Rain 1, Off 2, On 3.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum RainThresholdState
    {
        NoRain, Rain,
        Off,
        On
    }
}
