/*
 * Picks an icon template for a usage consumption entry according to its MeasureType: electricity,
 * water or gas.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class MeasureTypeIconTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ElectricIconTemplate { get; set; }
        public DataTemplate WaterIconTemplate { get; set; }
        public DataTemplate GasIconTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var consumptionViewModel = item as UsageConsumptionViewModel;
            DataTemplate result = null;

            if (consumptionViewModel != null)
            {
                switch (consumptionViewModel.MeasureType)
                {
                    case Business.History.Enums.MeasureType.Electricity:
                        result = ElectricIconTemplate;
                        break;
                    case Business.History.Enums.MeasureType.Water:
                        result = WaterIconTemplate;
                        break;
                    case Business.History.Enums.MeasureType.Gas:
                        result = GasIconTemplate;
                        break;
                }
            }

            // Non-consumption items, unlisted measure types and template properties left unset in
            // XAML all fall back to the base selector.
            return result ?? base.SelectTemplate(item, container);
        }
    }
}
