using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a <see cref="SeriesViewMode"/> to the corresponding style
    /// </summary>
    public class SeriesViewModeToStyleConverter : IValueConverter
    {
        /// <summary>
        /// Line series Style
        /// </summary>
        public Style LineSeriesStyle { get; set; }

        /// <summary>
        /// Range bar style
        /// </summary>
        public Style RangeBarStyle { get; set; }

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
            // Null is returned when the value is not a SeriesViewMode or when it is a mode without
            // a case.
            Style newStyle = null;

            if (value is SeriesViewMode)
            {
                SeriesViewMode seriesViewMode = (SeriesViewMode)value;

                // Only the line and range-bar modes map to a style; any other mode leaves the
                // chart series without a style.
                switch (seriesViewMode)
                {
                    case SeriesViewMode.LineSeries:
                        newStyle = LineSeriesStyle;
                        break;                    
                    case SeriesViewMode.RangeBarSeries:
                        newStyle = RangeBarStyle;
                        break;
                    
                }
            }
           
            // A style property left unset in XAML also gives null here.
            return newStyle;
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
