using System;
using System.Globalization;

using System.Windows.Data;
using Braroren.Domovea.Localization;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a power in Watts to a formatted string
    /// </summary>
    public class DisplayWattsConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NaN marks "no usable number", which leads to the default text at the end.
            double doubleVal = Double.NaN;

            // Try to get a double
            if (value is double)
            {
                doubleVal = (double)value;
            }
            else if (value is int)
            {
                doubleVal = (int)value;
            }
            else if (value is string)
            {
                // Double.TryParse uses the current culture; non-numeric text leaves NaN, which
                // falls back to the default text. Null cannot reach here, because
                // the "is string" test is false for null.
                double parsedVal;
                if (Double.TryParse(value as string, out parsedVal))
                {
                    doubleVal = parsedVal;
                }
            }

            // If we succeeded to parse the value into a double
            if (!double.IsNaN(doubleVal))
            {
                // Negative values go to rule 3 as well, because GetRuleToApply sends everything
                // not in 0..3000 to it.
                switch (GetRuleToApply(doubleVal))
                {
                    case 1:
                        return ApplyRule1(doubleVal);
                    case 2:
                        return ApplyRule2(doubleVal);
                    case 3:
                        return ApplyRule3(doubleVal);
                }
            }


            // Reached for null, unsupported types, NaN and NaN text.
            return string.Format("{0} {1}", MeasuringResources.DefaultWattValue, MeasuringResources.W);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Apply rule 1:
        /// Input from 0 W to 20 W > display in W
        /// Round to the nearest half
        /// </summary>
        private string ApplyRule1(double val)
        {
            // For example, 12.3 W gives 12.5 W and 12.2 W gives 12 W.
            return FormatValue(DisplayWattsHoursConverter.RoundToSemi(val), MeasuringResources.W);
        }

        /// <summary>
        /// Apply rule 2:
        /// Input from 20 W to 3000 W > display in W
        /// Round to the nearest
        /// </summary>
        private string ApplyRule2(double val)
        {
            // For example, 20.5 W gives 21 W (away from zero) and 2999.4 W gives 2999 W.
            return FormatValue(Math.Round(val, MidpointRounding.AwayFromZero), MeasuringResources.W);
        }
        
        /// <summary>
        /// Apply rule 3:
        /// Input above 3000 W > display in kW
        /// Truncate to 1 decimal (i.e. 3249 W = 3,2 kW)
        /// </summary>
        private object ApplyRule3(double val)
        {
            // Truncated to tenths of a kW: 3249 W gives 3.2 kW, and 3299 W still gives 3.2 kW.
            return FormatValue(Math.Truncate(val * 10 / 1000) / 10, MeasuringResources.kW);
        }

        /// <summary>
        /// Determine the rule to apply based on the value.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private int GetRuleToApply(double val)
        {

            // Ranges are closed at the top: exactly 20 W uses rule 1 and exactly 3000 W uses rule
            // 2.
            if (val >= 0 && val <= 20)
            {
                return 1;
            }
            if (val > 20 && val <= 3000)
            {
                return 2;
            }
            // > 3 000
            return 3;
        }

        /// <summary>
        /// Format value with unit.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string FormatValue(double val, string unit)
        {
            // Always shows both value and unit, using the current culture's decimal separator.
            return DisplayWattsHoursConverter.FormatValue(val, unit, true, true);
        }
    }
}
