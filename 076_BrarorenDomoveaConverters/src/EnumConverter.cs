/*
 * Turns a bound value into localized text by passing the binding parameter and a key made of the
 * value's type name, an underscore and the value's text to a localization service, so a value Red
 * of type Color looks up "Color_Red".
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;
using Braroren.Domovea.Helpers.Design;

namespace Braroren.Domovea.Converters
{
    public class EnumConverter : IValueConverter
    {
        /// <summary>
        /// Fetched from the service locator on first use and then cached for every instance.
        /// </summary>
        private static ILocalizationService m_LocalisationService;
        public static ILocalizationService LocalisationService
        {
            get { return m_LocalisationService ?? (m_LocalisationService = ServiceLocator.Current.GetInstance<ILocalizationService>()); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returned at design time, for a null value, or when no parameter is given.
            var convertedValue = "[Not found]";
            if (!DesignTimeHelper.IsInDesignModeStatic && value != null)
            {
                if (value != null && parameter != null)
                {
                    convertedValue = LocalisationService.GetString((string)parameter, string.Format("{0}_{1}", value.GetType().Name, value));
                }
            }
            return convertedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
