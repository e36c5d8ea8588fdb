/*
 * Maps an HVACMode value to one of four DataTemplate properties, so a bound content area can show
 * a separate template for Comfort, Economy, Standby or BuildingProtection. When
 * DesignTimeHelper.IsInDesignModeStatic is true, it returns null at once. At run time, a value
 * that is not an HVACMode, or a mode with no case, also returns null. Conversion runs one way
 * only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Helpers.Design;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    public class HvacModeToTemplateConverter : IValueConverter
    {
        public DataTemplate ComfortModeTemplate { get; set; }
        public DataTemplate EconomyModeTemplate { get; set; }
        public DataTemplate StandbyModeTemplate { get; set; }
        public DataTemplate BuildingProtectionModeTemplate { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            // Starting from null means every unmatched path returns null rather than some default
            // template.
            DataTemplate visibility = null;
            if (value is HVACMode)
            {
                var syncOpen = (HVACMode)value;

                // Each mode maps to exactly one property, so case order does not matter; for
                // example, Standby yields StandbyModeTemplate even though it is listed before
                // Economy.
                switch (syncOpen)
                {
                    case HVACMode.Comfort:
                        visibility = ComfortModeTemplate;
                        break;
                    case HVACMode.Standby:
                        visibility = StandbyModeTemplate;
                        break;
                    case HVACMode.Economy:
                        visibility = EconomyModeTemplate;
                        break;
                    case HVACMode.BuildingProtection:
                        visibility = BuildingProtectionModeTemplate;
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
