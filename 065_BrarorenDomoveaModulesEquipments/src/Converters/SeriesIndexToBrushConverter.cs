using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a S-1 Index to the corresponding palette
    /// </summary>
    public class SeriesIndexToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Palette 1
        /// </summary>
        public Brush Palette1 { get; set; }

        /// <summary>
        /// Palette 2
        /// </summary>
        public Brush Palette2 { get; set; }

        /// <summary>
        /// Palette 3
        /// </summary>
        public Brush Palette3 { get; set; }

        /// <summary>
        /// Palette 4
        /// </summary>
        public Brush Palette4 { get; set; }

        /// <summary>
        /// Palette 5
        /// </summary>
        public Brush Palette5 { get; set; }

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
            Brush brush = null;
            // The unboxing cast throws on null or on a non-int value such as a long or a string.
            var index = (int)value;

            switch (index)
            {
                case 0:
                    brush = Palette1;
                    break;
                case 1:
                    brush = Palette2;
                    break;
                case 2:
                    brush = Palette3;
                    break;
                case 3:
                    brush = Palette4;
                    break;
                case 4:
                    brush = Palette5;
                    break;
                // Any index outside 0..4, negative values included, reuses the first palette
                // instead of cycling through them.
                default:
                    brush = Palette1;
                    break;
            }

            return brush;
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
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; a TwoWay binding would throw here on write-back.
            throw new NotImplementedException();
        }
    }
}
