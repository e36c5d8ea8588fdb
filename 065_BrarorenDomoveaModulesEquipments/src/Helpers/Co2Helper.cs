using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    /// <summary>
    /// Helper class used to display CO2 values
    /// </summary>
    public static class Co2Helper
    {
        /// <summary>
        /// Get a co2 value formated
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCompleteFormatedValue(double value)
        {
            return string.Format("{0}{1}", GetFormatedValue(value), GetUnitString());
        }

        /// <summary>
        /// Get formated value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetFormatedValue(double value)
        {
            if (!double.IsNaN(value))
            {
                        // N0 rounds to a whole number with the culture's group separator, so
                        // 1234.6 shows as "1,235" in en-US.
                        return string.Format("{0:N0}", value);
            }
            return DevicesResources.DefaultPpm;
        }

        /// <summary>
        /// Get unit string
        /// </summary>
        /// <returns></returns>
        public static string GetUnitString()
        {
            // A leading space is added here because GetCompleteFormatedValue joins the value and
            // unit without one.
            return string.Format(" {0}", DevicesResources.Co2Unit);
        }
    }
}
