/*
 * Supplies the icon template for a flow indicator according to its view model type: gas or water.
 * Any other item falls back to the base selector.
 */
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class FlowIconTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GasFlowIconTemplate { get; set; }

        public DataTemplate WaterFlowIconTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // In the designer no template is returned, so the selector never inspects design-time
            // data.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            DataTemplate result = null;

            if (item is GasFlowIndicatorViewModel)
            {
                result = GasFlowIconTemplate;
            }
            else if (item is WaterFlowIndicatorViewModel)
            {
                result = WaterFlowIconTemplate;
            }
            else
            {
                result = base.SelectTemplate(item, container);
            }
            return result;
        }
    }
}
