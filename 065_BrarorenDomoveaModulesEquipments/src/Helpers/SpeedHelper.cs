/*
 * Formats speed values for display: it converts a speed to the chosen unit, gives the unit label,
 * and renders a whole number, or a resource placeholder when the value is NaN.
 * GetCompleteFormatedValue only joins the number and the label, so the value must already be
 * converted.
 */
using System;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    public static class SpeedHelper
    {
        public static string GetUnitString(SpeedUnits unit)
        {
            switch (unit)
            {
                case SpeedUnits.KilometersPerHour:
                    return "km/h";

                // Any unit other than km/h, including unlisted enum values, gets the m/s label.
                default:
                    return "m/s";
            }
        }

        public static double GetConvertedSpeedValue(double speedToConvert, SpeedUnits unit)
        {
            switch (unit)
            {
                case SpeedUnits.KilometersPerHour:
                    // Input is taken as metres per second, so 10 m/s becomes 36 km/h.
                    return speedToConvert*3.6;

                default:
                    return speedToConvert;
            }
        }

        public static string GetDefaultValueString()
        {
            return DevicesResources.DefaultSpeed;
        }

        public static string GetCompleteFormatedValue(double value, SpeedUnits unit)
        {
            return String.Format("{0} {1}", GetFormatedValue(value), GetUnitString(unit));
        }

        public static string GetFormatedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return GetDefaultValueString();
            }

            double displayVal;
            // A fraction up to 0.5 is dropped and anything above rounds up, so 12.5 gives 12 and
            // 12.6 gives 13. Negative values always truncate toward zero, so -2.7 gives -2.
            if ((value%1 - 0.5) <= 0)
            {
                displayVal = Math.Truncate(value);
            }
            else
            {
                displayVal = Math.Round(value, MidpointRounding.AwayFromZero);
            }

            var format = "{0}";

            return String.Format(format, displayVal);
        }
    }
}
