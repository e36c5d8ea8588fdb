/*
 * Picks one of three WPF styles for a step type value in a binding: sunrise and sunset steps get
 * their own style and everything else gets the normal style. The styles come from the settable
 * properties, so an unset property yields a null style.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Business.TimeProgrammation.Enums;

namespace Braroren.Evtarix.Modules.Programs.Converters
{
    public class StepTypeToStyleConverter : IValueConverter
    {
        public Style SunsetStyle { get; set; }

        public Style SunriseStyle { get; set; }

        public Style NormalStyle { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from NormalStyle means null or non-StepType values, such as an unset
            // binding, also get the normal style.
            Style style = NormalStyle;
            if (value is StepType)
            {
                var stepType = (StepType) value;
                switch (stepType)
                {
                    // Sunrise steps take the sunrise style and Sunset steps the sunset style;
                    // other step types keep the default.
                    case StepType.Sunrise:
                        style = SunriseStyle;
                        break;
                    case StepType.Sunset:
                        style = SunsetStyle;
                        break;
                }
            }
            return style;
        }

        /// <summary>
        /// The conversion is one-way only, and any binding that writes back through this converter
        /// throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
