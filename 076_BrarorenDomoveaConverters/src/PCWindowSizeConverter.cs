/*
 * Turns a bound window dimension into the space inside the main window's frame: height loses 37
 * and width 16 when the window has a border style, while a borderless window gets the full primary
 * screen size instead.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Braroren.Domovea.Converters
{
    public class PCWindowSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NaN is returned when the value is not a double.
            var result = double.NaN;

            if (value is double)
            {
                var windowStyle = Application.Current.MainWindow.WindowStyle;

                double titleHeightRemoveSize = windowStyle == WindowStyle.None ? 0 : 37;
                double titleWidthRemoveSize = windowStyle == WindowStyle.None ? 0 : 16;

                var windowSize = (double)value;

                // Any parameter other than "height", compared case-insensitively, is treated as
                // width; a bordered height of 800 gives 763.
                if (parameter.ToString().ToLower() == "height")
                    result = titleHeightRemoveSize == 0 ? SystemParameters.PrimaryScreenHeight : windowSize - titleHeightRemoveSize;
                else
                    result = titleWidthRemoveSize == 0 ? SystemParameters.PrimaryScreenWidth : windowSize - titleWidthRemoveSize;
                
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
