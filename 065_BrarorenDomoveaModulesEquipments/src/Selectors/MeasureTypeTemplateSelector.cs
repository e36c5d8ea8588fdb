/*
 * Selects the full display template for an energy consumption indicator according to its
 * MeasureType. Electricity, water and gas each map to a template that is set from XAML.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class MeasureTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ElectricTemplate { get; set; }
        public DataTemplate WaterTemplate { get; set; }
        public DataTemplate GasTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var indicator = item as EnergyConsumptionIndicatorViewModel;
            DataTemplate result = null;

            if (indicator != null)
            {
                switch (indicator.MeasureType)
                {
                    case Business.History.Enums.MeasureType.Electricity:
                        result = ElectricTemplate;
                        break;
                    case Business.History.Enums.MeasureType.Water:
                        result = WaterTemplate;
                        break;
                    case Business.History.Enums.MeasureType.Gas:
                        result = GasTemplate;
                        break;
                }
            }

            // Falls back to the base selector when the item is not an indicator, its measure type
            // is not one of the three, or the matching property is null.
            return result ?? base.SelectTemplate(item, container);
        }
    }
}
