using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Template selector for global device command
    /// </summary>
    public class GlobalDeviceCommandTemplateSelector : DataTemplateSelector
    {        
        /// <summary>
        /// Light template
        /// </summary>
        public DataTemplate LightTemplate { get; set; }

        /// <summary>
        /// Shutter template
        /// </summary>
        public DataTemplate ShutterTemplate { get; set; }

        /// <summary>
        /// Thermostat template
        /// </summary>
        public DataTemplate HvacTemplate { get; set; }

        /// <summary>
        /// Returns the template matching the command type of the global device command.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Chooses the template by the kind of global command: light, shutter or HVAC.
            var gitem = item as GlobalDeviceCommandViewModel;
            DataTemplate result = null;

            if (gitem != null)
            {
                // A command type with no case leaves result null and, unlike non-matching items,
                // gets no base fallback.
                switch (gitem.CommandType)
                {
                    case GlobalCommandType.Light:
                        result = LightTemplate;
                        break;

                    case GlobalCommandType.Shutter:
                        result = ShutterTemplate;
                        break;

                    case GlobalCommandType.Hvac:
                        result = HvacTemplate;
                        break;
                }
            }
            else
            {
                // Only items of another type reach the base selector; this is the single place it
                // is used here.
                result = base.SelectTemplate(item, container);
            }

            return result;
        }
    }
}
