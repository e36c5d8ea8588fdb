/*
 * Ten CO2 threshold states, numbered 0 to 9 in the order written.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum CO2ThresholdState
    {
        Green1, Green2, Orange, Red1, Red2,
        Disable,
        Level1,
        Level2,
        Level3,
        Level4
    }
}
