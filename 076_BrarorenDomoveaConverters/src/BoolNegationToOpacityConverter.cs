using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Braroren.Domovea.Converters
{
    /// <summary>
    /// Maps true to fully transparent (0) and false or any non-bool value to fully opaque (1).
    /// </summary>
    public class BoolNegationToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolValue = false;
            if (value is bool)
                boolValue = (bool)value;

            return boolValue ? 0d : 1d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double result;

            // Zero maps back to true and any nonzero number to false, so 0.5 gives false; null or
            // unparsable text gives false.
            if (value != null && Double.TryParse(value.ToString(), out result))
                return result == 0;

            return false;
        }
    }
}
