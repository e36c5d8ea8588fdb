using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// History period template selector
    /// </summary>
    public class HistoryPeriodTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Today template
        /// </summary>
        public DataTemplate TodayTemplate { get; set; }

        /// <summary>
        /// Day template
        /// </summary>
        public DataTemplate DayTemplate { get; set; }

        /// <summary>
        /// Last 7 day template
        /// </summary>
        public DataTemplate Last7DayTemplate { get; set; }

        /// <summary>
        /// Last 30 day template
        /// </summary>
        public DataTemplate Last30DayTemplate { get; set; }

        /// <summary>
        /// Week template
        /// </summary>
        public DataTemplate WeekTemplate { get; set; }

        /// <summary>
        /// Month template
        /// </summary>
        public DataTemplate MonthTemplate { get; set; }

        /// <summary>
        /// Year template
        /// </summary>
        public DataTemplate YearTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // No template is chosen in the designer, so period items need not exist at design
            // time.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            DataTemplate result = null;

            var vm = item as PeriodViewModeItemViewModel;

            if (vm != null)
            {
                // Each PeriodViewMode value has its own template, so the rolling periods (last 7
                // or 30 days) render apart from calendar week and month.
                switch (vm.PeriodType)
                {
                    case PeriodViewMode.Today:
                        result = TodayTemplate;
                        break;

                    case PeriodViewMode.Day:
                        result = DayTemplate;
                        break;

                    case PeriodViewMode.Last7Days:
                        result = Last7DayTemplate;
                        break;

                    case PeriodViewMode.Last30Days:
                        result = Last30DayTemplate;
                        break;

                    case PeriodViewMode.Week:
                        result = WeekTemplate;
                        break;

                    case PeriodViewMode.Month:
                        result = MonthTemplate;
                        break;

                    case PeriodViewMode.Year:
                        result = YearTemplate;
                        break;

                    // Period values with no case use the base selector's template.
                    default:
                        result = base.SelectTemplate(item, container);
                        break;
                }
            }

            // Items that are not PeriodViewModeItemViewModel get null, with no base fallback.
            return result;
        }
    }
}
