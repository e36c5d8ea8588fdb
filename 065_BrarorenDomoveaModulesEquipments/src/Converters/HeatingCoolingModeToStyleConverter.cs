using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a <see cref="HeatingCoolingMode"/> to the corresponding style
    /// </summary>
    public class HeatingCoolingModeToStyleConverter : IValueConverter
    {
        /// <summary>
        /// Cooling mode style.
        /// </summary>
        public Style CoolingModeStyle { get; set; }

        /// <summary>
        /// Heating mode style.
        /// </summary>
        public Style HeatingModeStyle { get; set; }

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
            // This initial value is always overwritten below.
            Style retVal = CoolingModeStyle;

            // The unboxing cast throws on null or on any non-HeatingCoolingMode value.
            var coolingHeatingMode = (HeatingCoolingMode)value;

            // Every mode other than Cooling gets the heating style.
            retVal = coolingHeatingMode == HeatingCoolingMode.Cooling ? CoolingModeStyle : HeatingModeStyle;

            return retVal;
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
