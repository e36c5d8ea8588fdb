/*
 * Two values: Wh is 0 and kWh is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EnergyUnits
    {
        Wh,
        kWh
    }
}
