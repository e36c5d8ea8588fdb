/*
 * Two values: Kmh is 0 and MS is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SpeedUnits
    {
        Kmh = 0,
        MS
    }
}
