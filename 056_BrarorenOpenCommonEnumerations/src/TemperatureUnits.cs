/*
 * Celsius 0, Fahrenheit 1, None 2; Celcius equals Celsius.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum TemperatureUnits
    {
        Celsius,
        Fahrenheit,
        None,
        Celcius = Celsius
    }
}
