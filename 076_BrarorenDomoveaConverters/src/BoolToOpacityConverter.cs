using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Braroren.Domovea.Converters
{
    /// <summary>
    /// Maps true to opaque (1) and false or any non-bool value to transparent (0).
    /// </summary>
    public class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var boolValue = false;
            if (value is bool)
                boolValue = (bool)value;

            return boolValue ? 1d : 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double result;

            // Any value other than exactly 0 maps back to true, so 0.5 gives true; null or
            // unparsable text gives false.
            if (value != null && Double.TryParse(value.ToString(), out result))
                return result != 0;

            return false;
        }
    }
}
