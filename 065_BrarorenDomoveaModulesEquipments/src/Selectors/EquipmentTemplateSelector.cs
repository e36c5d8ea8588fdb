/*
 * Picks the data template for an item from the ContainerType of a ResourceItemViewModelBase, using
 * five template properties assigned to the selector. Group, GroupShortcut, Camera and Sequence
 * each get their own template, every other container type falls to DeviceTemplate, and items of
 * any other class go to the base DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Retrieve correct template depending on resource item containertype.
    /// </summary>
    public class EquipmentTemplateSelector 
		: DataTemplateSelector
    {
        public DataTemplate GroupTemplate { get; set; }
        public DataTemplate GroupShortcutTemplate { get; set; }
		public DataTemplate CameraTemplate { get; set; }
        public DataTemplate SequenceTemplate { get; set; }
        public DataTemplate DeviceTemplate { get; set; }
		
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var resourceItemVm = item as ResourceItemViewModelBase;
            if (resourceItemVm != null)
            {
                switch (resourceItemVm.ContainerType)
                {
                    case ContainerType.Group: return GroupTemplate;
                    case ContainerType.GroupShortcut: return GroupShortcutTemplate;
					case ContainerType.Camera: return CameraTemplate;
                    case ContainerType.Sequence: return SequenceTemplate;
                    // Any ContainerType without its own case, including values added to the enum
                    // later, is drawn with DeviceTemplate.
                    default: return DeviceTemplate;
                }
            }
            return base.SelectTemplate(item, container);
        }


    }
}
