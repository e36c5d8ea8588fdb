/*
 * Six choices 0 to 5; Both (5) is a separate value from PowerAndEnergy (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ElectricMeterDisplay
    {
        Power,
        Energy,
        PowerAndEnergy,
        Digital,
        None,
        Both
    }
}
