/*
 * Returns DomotouchTemplate for every call, ignoring both the item and the container, so every
 * item bound through this selector gets that same template.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class DomoveaVersionTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DomotouchTemplate { get; set; }
        public DataTemplate ComputerTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            template = DomotouchTemplate;
            return template;
        }
    }
}
