/*
 * Heating 0, HeatingCooling 1, Cooling 2, TwoTemperature 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ThermostatType
    {
        Heating,
        HeatingCooling,
        Cooling,
        TwoTemperature
    }
}
