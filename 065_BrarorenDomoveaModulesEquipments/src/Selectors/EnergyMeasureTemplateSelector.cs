using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Energy measure template selector
    /// </summary>
    public class EnergyMeasureTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template for current energy serie
        /// </summary>
        public DataTemplate CurrentEnergySerieTemplate { get; set; }

        /// <summary>
        /// Template for reference energy serie
        /// </summary>
        public DataTemplate ReferenceEnergySerieTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param><param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Returns no template in the designer, so design-time data never needs these series
            // types.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            DataTemplate result = null;

            // The reference type is tested first; if ReferenceEnergyMesureSeriesViewModel derives
            // from EnergyMesureSeriesViewModel, swapping these tests would show reference series
            // with the current-energy template.
            if (item is ReferenceEnergyMesureSeriesViewModel)
            {
                result = ReferenceEnergySerieTemplate;
            }
            else if (item is EnergyMesureSeriesViewModel)
            {
                result = CurrentEnergySerieTemplate;
            }

            // Any other item type gets null, without calling the base selector.
            return result;
        }
    }
}
