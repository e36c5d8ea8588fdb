/*
 * Formats, truncates and converts temperature readings and chooses the unit suffix for display.
 * Values are truncated toward zero to one decimal place rather than rounded, and NaN is treated as
 * "no reading".
 */
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using System;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    public static class TemperatureHelper
    {
        public static string GetUnitString(TemperatureUnits unit)
        {
            // Any unit other than Celsius is shown as Fahrenheit.
            return unit == TemperatureUnits.Celsius ? "°C" : "°F";
        }

        public static string GetCompleteFormatedValue(double value, TemperatureUnits unit)
        {
            return string.Format("{0}{1}", GetFormatedValue(value), GetUnitString(unit));

        }

        public static string GetDefaultValueString()
        {
            return DevicesResources.DefaultTemperature;
        }

        public static string GetFormatedValue(double value)
        {
            if (Double.IsNaN(value))
                return GetDefaultValueString();

            // Formated value
            string format = "{0:N0}";
            // A whole number is shown without decimals. Example: 21.57 differs from (int)21.57 =
            // 21, so the format is N1, and Math.Truncate(215.7)/10 gives 21.5. The number is not
            // rounded to 21.6, and -3.47 becomes -3.4.
            if ((int)value != value)
                format = "{0:N1}";

            return string.Format(format, Math.Truncate(value * 10) / 10);
        }

        public static double GetValue(double value)
        {
            if (Double.IsNaN(value))
                return value;
            // Fractional values keep one truncated decimal; whole values come back unchanged, and
            // NaN is passed through.
            if ((int)value != value)
                return Math.Truncate(value * 10) / 10;

            return Math.Truncate(value);
        }

        public static double GetConvertedTemperatureValue(double temperatureToConvert, TemperatureUnits unit)
        {
            if (unit == TemperatureUnits.Celsius)
                return TemperatureHelper.GetValue(temperatureToConvert);

            // Celsius to Fahrenheit: 20 becomes 1.8*20+32 = 68. The input is assumed to be in
            // Celsius.
            return TemperatureHelper.GetValue(1.8 * temperatureToConvert + 32);
        }

        public static double GetFreezeValue(TemperatureUnits unit)
        {
            // The freezing point of water in the requested unit.
            return unit == TemperatureUnits.Celsius ? 0 : 32;
        }
    }
}
