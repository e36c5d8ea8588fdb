using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Business.History.Enums;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a <see cref="MeasureType"/> to the corresponding template
    /// </summary>
    public class MeasureTypeToTemplateConverter : IValueConverter
    {
        /// <summary>
        /// Energy template
        /// </summary>
        public DataTemplate EnergyTemplate { get; set; }

        /// <summary>
        /// CO2 template
        /// </summary>
        public DataTemplate Co2Template { get; set; }

        /// <summary>
        /// Humidity template
        /// </summary>
        public DataTemplate HumidityTemplate { get; set; }

        /// <summary>
        /// Temperature template
        /// </summary>
        public DataTemplate TemperatureTemplate { get; set; }

        /// <summary>
        /// Speed wind template
        /// </summary>
        public DataTemplate WindSpeedTemplate { get; set; }

        /// <summary>
        /// Luminosity template
        /// </summary>
        public DataTemplate LuminosityTemplate { get; set; }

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
            // Stays null for a value that is not a MeasureType, and for a measure type with no
            // case here; a null return leaves the binding target without a template.
            DataTemplate template = null;

            if (value is MeasureType)
            {
                MeasureType measureType = (MeasureType)value;

                // Only six measure types have a template property, and any other member of the
                // enum falls through to null. A new type needs both a property and a case here.
                switch (measureType)
                {
                    case MeasureType.Energy:
                        template = EnergyTemplate;
                        break;
                    case MeasureType.CO2:
                        template = Co2Template;
                        break;
                    case MeasureType.Humidity:
                        template = HumidityTemplate;
                        break;
                    case MeasureType.Temperature:
                        template = TemperatureTemplate;
                        break;
                    case MeasureType.WindSpeed:
                        template = WindSpeedTemplate;
                        break;
                    case MeasureType.Luminosity:
                        template = LuminosityTemplate;
                        break;
                }
            }

            // A template property that was never set in XAML also yields null, so an unassigned
            // template looks the same as an unsupported type.
            return template;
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
