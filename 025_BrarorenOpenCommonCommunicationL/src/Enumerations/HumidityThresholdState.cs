/*
 * Ten humidity threshold states, 0 to 9: five named levels, then HSL1 to HSL5.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum HumidityThresholdState
    {
        NoHumidity, FewHumidity, Humidity, StrongHumidity, VeryStrongHumidity,
        HSL1,
        HSL2,
        HSL3,
        HSL4,
        HSL5
    }
}
