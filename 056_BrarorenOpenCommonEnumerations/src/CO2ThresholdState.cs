/*
 * Five states, Green1 (0) through Red2 (4), in declaration order.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CO2ThresholdState
    {
        Green1,
        Green2,
        Orange,
        Red1,
        Red2
    }
}
