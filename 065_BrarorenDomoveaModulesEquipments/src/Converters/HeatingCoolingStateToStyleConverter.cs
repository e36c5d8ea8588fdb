/*
 * Returns one of three Style properties for a HeatingCoolingStatus value, so a bound element can
 * restyle itself as the heating or cooling state changes. When
 * DesignTimeHelper.IsInDesignModeStatic is true, it returns null before reading the value. At run
 * time, an unmatched or non-HeatingCoolingStatus value also gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Helpers.Design;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class HeatingCoolingStateToStyleConverter : IValueConverter
    {
        public Style NoneStateStyle { get; set; }

        public Style CoolingStateStyle { get; set; }

        public Style HeatingStateStyle { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This check comes first, so in design mode neither the type test nor any style
            // property is reached.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            Style visibility = null;
            if (value is HeatingCoolingStatus)
            {
                var syncOpen = (HeatingCoolingStatus)value;

                // Each case returns the matching property as it is at call time. For example,
                // Heating returns HeatingStateStyle, and if that property is unset the result is
                // null.
                switch (syncOpen)
                {
                    case HeatingCoolingStatus.Cooling:
                        visibility = CoolingStateStyle;
                        break;
                    case HeatingCoolingStatus.Heating:
                        visibility = HeatingStateStyle;
                        break;
                    case HeatingCoolingStatus.None:
                        visibility = NoneStateStyle;
                        break;
                }
            }

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion IValueConverter Members
    }
}
