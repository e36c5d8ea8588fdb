/*
 * Adds the binding parameter, parsed with invariant culture, to a bound value that must be a boxed
 * double or the cast throws; 10 plus "2.5" gives 12.5.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Braroren.Domovea.Converters
{
    public class DoubleAddOperationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var number = (double)value;
            // A null parameter becomes "0", so the value passes through unchanged.
            if (parameter == null) parameter = "0";
            var addVal = double.Parse(parameter.ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            return number + addVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new NotImplementedException();
        }
    }
}
