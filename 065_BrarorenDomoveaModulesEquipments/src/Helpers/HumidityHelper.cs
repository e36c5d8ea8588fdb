using System;
using System.Windows.Controls;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    /// <summary>
    /// Helper class used to display humidity values
    /// </summary>
    public static class HumidityHelper
    {
        /// <summary>
        /// Get a humidity value formated
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCompleteFormatedValue(double value)
        {
            return String.Format("{0}{1}", GetFormatedValue(value), "%");
        }

        /// <summary>
        /// get a humidity value formated
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetFormatedValue(double value)
        {
            if (double.IsNaN(value))
            {
                return DevicesResources.DefaultHumidity;
            }
            // Rounding first with AwayFromZero makes 0.5 steps go up (for example 42.5 gives 43),
            // instead of relying on N0's own rounding.
            return String.Format("{0:N0}", Math.Round(value, 0, MidpointRounding.AwayFromZero));
        }
    }
}
