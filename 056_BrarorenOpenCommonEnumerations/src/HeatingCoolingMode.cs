/*
 * Cooling is 0 here but 1 in HeatingCoolingIndication; Off is 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HeatingCoolingMode
    {
        Cooling = 0,
        Heating,
        Automatic,
        Off
    }
}
