/*
 * Ten temperature threshold states, 0 to 9: five named bands, then High, Low1, Low2, Normal and
 * Unavailable.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum TemperatureThresholdState
    {
        LessThanZero, Cold, Middle, Hot, VeryHot,
        High,
        Low1,
        Low2,
        Normal,
        Unavailable
    }
}
