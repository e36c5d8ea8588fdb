/*
 * Converts temperatures among Celsius, Fahrenheit and Kelvin through pairwise static methods. Each
 * method throws ArgumentOutOfRangeException for input below the absolute-zero constant of its
 * source scale. ConvertCelsiusTemperature chooses a conversion from TemperatureUnit: it calls
 * CelsiusToFahrenheit for Fahrenheit and otherwise returns the value unchanged, so it offers no
 * Kelvin path.
 */
using System;

namespace Braroren.Framework.Validators.UnitsConverter
{
    /// <summary>
    /// Target units accepted by ConvertCelsiusTemperature; Kelvin has no member here.
    /// </summary>
    public enum TemperatureUnit
    {
        Celsius,
        Fahrenheit
    }

    public static class TemperatureConverter
    {
        public const double CelsiusMin = -273.15d;

        public const double FahrenheitMin = -459.67d;

        public const double KelvinMin = 0d;

        public static double ConvertCelsiusTemperature(double temperature, TemperatureUnit unit)
        {
            double ret = 0d;

            // Celsius, and any value cast to TemperatureUnit that is not Fahrenheit, fall to
            // default and come back as given, without the CelsiusMin check.
            switch (unit)
            {
                case TemperatureUnit.Fahrenheit:
                    ret = CelsiusToFahrenheit(temperature);
                    break;
                default:
                    ret = temperature;
                    break;
            }

            return ret;
        }

        public static double CelsiusToFahrenheit(double temperatureCelsius)
        {
            if (temperatureCelsius < CelsiusMin)
            {
                throw new ArgumentOutOfRangeException("temperatureCelsius");
            }

            // Example: 100 gives 9*100/5+32 = 212.
            return 9d * temperatureCelsius / 5d + 32d;
        }

        public static double CelsiusToKelvin(double temperatureCelsius)
        {
            if (temperatureCelsius < CelsiusMin)
            {
                throw new ArgumentOutOfRangeException("temperatureCelsius");
            }

            return temperatureCelsius + 273.15;
        }

        public static double FahrenheitToCelsius(double temperatureFahrenheit)
        {
            if (temperatureFahrenheit < FahrenheitMin)
            {
                throw new ArgumentOutOfRangeException("temperatureFahrenheit");
            }

            // Example: 212 gives (212-32)*5/9 = 100.
            return (temperatureFahrenheit - 32) * 5 / 9;
        }

        public static double FahrenheitToKelvin(double temperatureFahrenheit)
        {
            if (temperatureFahrenheit < FahrenheitMin)
            {
                throw new ArgumentOutOfRangeException("temperatureFahrenheit");
            }

            // Dividing by 1.8 equals multiplying by 5/9, so 32 gives 273.15.
            return (temperatureFahrenheit - 32) / 1.8 + 273.15;
        }

        public static double KelvinToCelsius(double temperatureKelvin)
        {
            if (temperatureKelvin < KelvinMin)
            {
                throw new ArgumentOutOfRangeException("temperatureKelvin");
            }

            return temperatureKelvin - 273.15;
        }

        public static double KelvinToFahrenheit(double temperatureKelvin)
        {
            if (temperatureKelvin < KelvinMin)
            {
                throw new ArgumentOutOfRangeException("temperatureKelvin");
            }

            return (temperatureKelvin - 273.15) * 9 / 5 + 32;
        }
    }
}
