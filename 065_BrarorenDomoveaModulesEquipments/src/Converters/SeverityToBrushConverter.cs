using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a <see cref="Severity"/> to the corresponding brush
    /// </summary>
	public class SeverityToBrushConverter : IValueConverter
	{
        /// <summary>
        /// Informal brush
        /// </summary>
		public Brush InformalBrush { get; set; }

        /// <summary>
        /// Warning brush
        /// </summary>
		public Brush WarningBrush { get; set; }

        /// <summary>
        /// Alert brush
        /// </summary>
		public Brush AlertBrush { get; set; }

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
			// The unboxing cast throws on null or on any non-Severity value, so the binding must
			// always supply a Severity.
			Severity severity = (Severity)value;
			switch (severity)
			{
				case Severity.Informal:
					brush = InformalBrush;
					break;
				case Severity.Warning:
					brush = WarningBrush;
					break;
				case Severity.Alert:
					brush = AlertBrush;
					break;
				// Any unlisted severity falls back to the informal brush, never to null. Null
				// appears only if the matching brush property was never set.
				default:
					brush = InformalBrush;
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
			throw new System.NotImplementedException();
		}
	}
}
