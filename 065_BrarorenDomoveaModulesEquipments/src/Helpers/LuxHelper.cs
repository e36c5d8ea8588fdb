using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    /// <summary>
    /// Helper class used to display lux values
    /// </summary>
    public static class LuxHelper
    {
        /// <summary>
        /// Get a formated lux value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCompleteFormatedValue(double value)
        {
            return string.Format("{0} {1}", GetFormatedValue(value), DevicesResources.Lux);
        }

        /// <summary>
        /// Get a formated value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetFormatedValue(double value)
        {
            if (!double.IsNaN(value))
            {
                // N0 rounds to a whole number with the culture's group separator.
                return string.Format("{0:N0}", value);
            }
            return DevicesResources.DefaultLuxValue;
        }
    }
}
