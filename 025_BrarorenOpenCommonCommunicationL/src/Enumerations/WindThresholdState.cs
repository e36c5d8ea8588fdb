/*
 * Nine wind states, 0 to 8: five named levels, then WindLevel01 to WindLevel04.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum WindThresholdState
    {
        NoWind, FewWind, Wind, StrongWind, VeryStrongWind,
        WindLevel01,
        WindLevel02,
        WindLevel03,
        WindLevel04
    }
}
