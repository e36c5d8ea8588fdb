/*
 * Three values: None 0, Cooling 1, Heating 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HeatingCoolingIndication
    {
        None = 0,
        Cooling,
        Heating
    }
}
