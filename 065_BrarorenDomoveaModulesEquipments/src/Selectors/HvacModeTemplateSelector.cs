/*
 * Chooses a thermostat indicator template from the indicator view model's IndicatorType: heat
 * only, heat and cold, or mixed. Anything else ends at the base selector: another item, another
 * indicator type, or a matching template left unset. Design mode returns null first.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class HvacModeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeatTemplate { get; set; }
        public DataTemplate HeatAndColdTemplate { get; set; }
        public DataTemplate MixedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }
            DataTemplate dataTemplate = null;

            var thermostatIndicatorViewModel = item as ThermostatIndicatorViewModel;
            // Only ThermostatIndicatorViewModel is examined. A null item or any other view model
            // skips the switch with dataTemplate still null.
            if (thermostatIndicatorViewModel != null)
            {
                // Other IndicatorType values match no case, and there is no default, so they also
                // leave dataTemplate null.
                switch (thermostatIndicatorViewModel.Type)
                {
                    case IndicatorType.HotAndColdThermostat:
                        dataTemplate = HeatAndColdTemplate;
                        break;
                    case IndicatorType.Thermostat:
                        dataTemplate = HeatTemplate;
                        break;
                    case IndicatorType.MixedThermostat:
                        dataTemplate = MixedTemplate;
                        break;
                }
            }

            if (dataTemplate == null)
            {
                dataTemplate = base.SelectTemplate(item, container);
            }

            return dataTemplate;
        }
    }
}
