using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.ViewModels.Filters;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    /// <summary>
    /// Maps a device category filter item to its template; used wherever categories are listed.
    /// </summary>
    public class DeviceCategoryViewModelTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Light template
        /// </summary>
        public DataTemplate LightTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Shutter template
        /// </summary>
        public DataTemplate ShutterTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Socket template
        /// </summary>
        public DataTemplate SocketTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Command template
        /// </summary>
        public DataTemplate CommandTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Hvac command or sensor template
        /// </summary>
        public DataTemplate HvacTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Knx scene template
        /// </summary>
        public DataTemplate KnxSceneTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Energy management and consumption template
        /// </summary>
        public DataTemplate EnergyManagementTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Sensor template
        /// </summary>
        public DataTemplate SensorTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Security template
        /// </summary>
        public DataTemplate SecurityTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Other equipment/device template
        /// </summary>
        public DataTemplate OtherTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Camera template
        /// </summary>
        public DataTemplate CameraTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Sequence template
        /// </summary>
        public DataTemplate SequenceTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// All equipment/device template
        /// </summary>
        public DataTemplate AllDeviceTemplate
        {
            get;
            set;
        }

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
            // In the designer no template is chosen, so category view models need not exist at
            // design time.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            var categoryItem = item as DeviceCategoryViewModel;
            DataTemplate result = null;

            if (categoryItem != null)
            {
                // Each DeviceCategory value has its own template; a new category added to the enum
                // needs a case here, or it falls to the default branch.
                switch (categoryItem.Category)
                {
                    case DeviceCategory.Command:                        
                        result = CommandTemplate;
                        break;
                    case DeviceCategory.Energy:
                        result = EnergyManagementTemplate; 
                        break;
                    case DeviceCategory.Hvac:
                        result = HvacTemplate;
                        break;
                    case DeviceCategory.Other:
                        result = OtherTemplate;
                        break;
                    case DeviceCategory.Security:
                        result = SecurityTemplate;
                        break;
                    case DeviceCategory.Sensor:
                        result = SensorTemplate;
                        break;
                    case DeviceCategory.Shutter:
                        result = ShutterTemplate;
                        break;
                    case DeviceCategory.Socket:
                        result = SocketTemplate;
                        break;
                    case DeviceCategory.Light:
                        result = LightTemplate;
                        break;
                    case DeviceCategory.KnxScene:
                        result = KnxSceneTemplate;
                        break;
                    case DeviceCategory.Sequence:
                        result = SequenceTemplate;
                        break;
                    case DeviceCategory.Camera:
                        result = CameraTemplate;
                        break;
                    // Categories with no case use the base selector's template.
                    default:
                        result = base.SelectTemplate(item, container);
                        break;
                }
            }

            // Also covers items that are not DeviceCategoryViewModel and categories whose template
            // property was left unset, which the default branch does not catch.
            return result ?? base.SelectTemplate(item, container);
        }
    }
}
