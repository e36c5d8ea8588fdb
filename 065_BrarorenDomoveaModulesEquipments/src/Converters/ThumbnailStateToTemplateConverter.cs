using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a <see cref="ThumbnailState"/> to the corresponding template
    /// </summary>
    public class ThumbnailStateToTemplateConverter : IValueConverter
    {
        /// <summary>
        /// Error template
        /// </summary>
        public DataTemplate ErrorTemplate { get; set; }

        /// <summary>
        /// Loading template
        /// </summary>
        public DataTemplate LoadingTemplate { get; set; }

        /// <summary>
        /// Ready template
        /// </summary>
        public DataTemplate ReadyTemplate { get; set; }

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
            // A value that is not a ThumbnailState, or a state without a case, gives null.
            if (value is ThumbnailState)
            {
                ThumbnailState state = (ThumbnailState) value;
                switch (state)
                {
                    case ThumbnailState.Error:
                        return ErrorTemplate;

                    case ThumbnailState.Loading:
                        return LoadingTemplate;

                    case ThumbnailState.Ready:
                        return ReadyTemplate;
                }
            }
            // A null template leaves the thumbnail area with no content.
            return null;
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
