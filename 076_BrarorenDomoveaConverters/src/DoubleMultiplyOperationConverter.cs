/*
 * Multiplies a bound value, which must be a boxed double, by the binding parameter parsed with
 * invariant culture; 4 times "0.5" gives 2.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Braroren.Domovea.Converters
{
    public class DoubleMultiplyOperationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var number = (double)value;
            // A null parameter becomes "0", so the result is then 0, not the original value.
            if (parameter == null) parameter = "0";
            var multiplyVal = double.Parse(parameter.ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            return number * multiplyVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new NotImplementedException();
        }
    }
}
