using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Template selector for MutliView series
    /// </summary>
    public class MultiViewSeriesTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template for main series
        /// </summary>
        public DataTemplate MainSeriesTemplate { get; set; }

        /// <summary>
        /// Template for secondary series
        /// </summary>
        public DataTemplate SecondarySeriesTemplate { get; set; }

        /// <summary>
        /// Template for reference series
        /// </summary>
        public DataTemplate ReferenceSeriesTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param><param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // In the designer no template is chosen, so the design surface never needs real series
            // view models.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            DataTemplate result = null;

            var vm = item as MultiViewSeriesViewModelBase;

            if (vm != null)
            {
                // The reference flag is checked first, so a series marked both reference and
                // default still gets the reference template.
                if (vm.IsReferenceSeries)
                {
                    result = ReferenceSeriesTemplate;
                }
                else
                {
                    // Any non-reference series that is not the default one is shown as a secondary
                    // series.
                    result = vm.IsDefaultSeries ? MainSeriesTemplate : SecondarySeriesTemplate;
                }
            }

            // Items that are not MultiViewSeriesViewModelBase get null here, with no call to the
            // base selector.
            return result;
        }
    }
}
