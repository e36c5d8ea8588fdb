/*
 * Picks an icon template for a usage consumption entry from its UsageName key.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class UsageIconTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EcsIconTemplate { get; set; }
        public DataTemplate HeatingIconTemplate { get; set; }
        public DataTemplate CoolingIconTemplate { get; set; }
        public DataTemplate PlugIconTemplate { get; set; }
        public DataTemplate OtherIconTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var consumptionViewModel = item as UsageConsumptionViewModel;
            DataTemplate result = null;

            if (consumptionViewModel != null)
            {
                // The usage name is matched exactly and case-sensitively against these keys.
                // Unknown names leave result null.
                switch (consumptionViewModel.UsageName)
                {
                    case "USAGE_ECS":
                        result = EcsIconTemplate;
                        break;
                    case "USAGE_HEATING":
                        result = HeatingIconTemplate;
                        break;
                    case "USAGE_COOLING":
                        result = CoolingIconTemplate;
                        break;
                    case "USAGE_PLUG":
                        result = PlugIconTemplate;
                        break;
                    case "USAGE_OTHER":
                        result = OtherIconTemplate;
                        break;
                }
            }

            // A null result from an unknown usage, a missing template or a non-consumption item
            // defers to the base selector.
            return result ?? base.SelectTemplate(item, container);
        }
    }
}
