/*
 * Chooses a data template for each item: camera view models get the camera template, and all other
 * items get the generic one.
 */
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Evtarix.Modules.Equipments.Selectors
{
    public class DeviceTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GenericDeviceTemplate { get; set; }
        public DataTemplate CameraDeviceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            // The type test also matches subclasses of CameraViewModel, and a null item fails it
            // and gets the generic template.
            if (item is CameraViewModel)
            {
                return this.CameraDeviceTemplate;
            }

            return this.GenericDeviceTemplate;
        }
    }
}
