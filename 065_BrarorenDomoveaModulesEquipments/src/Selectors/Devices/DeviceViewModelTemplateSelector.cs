using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    /// <summary>
    /// Top-level selector: picks the container template from the item's ContainerType, and the
    /// nested type-based selectors then choose the inner template.
    /// </summary>
    public class DeviceViewModelTemplateSelector : DataTemplateSelector
    {
        #region Properties

        /// <summary>
        /// Default template
        /// </summary>
        public DataTemplate DefaultTemplate { get; set; }

        /// <summary>
        /// Rgb lamp template
        /// </summary>
        public DataTemplate RgbLightTemplate { get; set; }

        /// <summary>
        /// Global mode selector template
        /// </summary>
        public DataTemplate GlobalModeSelectorTemplate { get; set; }

        /// <summary>
        /// Hvac device template
        /// </summary>
        public DataTemplate HvacTemplate { get; set; }

        /// <summary>
        /// Electrical device template
        /// </summary>
        public DataTemplate ElectricalTemplate { get; set; }

        /// <summary>
        /// Security device template
        /// </summary>
        public DataTemplate SecurityTemplate { get; set; }

        /// <summary>
        /// Sensor device template
        /// </summary>
        public DataTemplate SensorTemplate { get; set; }

        /// <summary>
        /// Measure sensor device template
        /// </summary>
        public DataTemplate MeasureSensorTemplate { get; set; }

        /// <summary>
        /// Weather device template
        /// </summary>
        public DataTemplate WeatherStationTemplate { get; set; }

        /// <summary>
        /// Sequence template
        /// </summary>
        public DataTemplate SequenceTemplate { get; set; }

        /// <summary>
        /// Camera template
        /// </summary>
        public DataTemplate CameraTemplate { get; set; }

        /// <summary>
        /// Battery template
        /// </summary>
        public DataTemplate BatteryTemplate { get; set; }


        #endregion

        #region Public methods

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
            // Items that are not ResourceItemViewModelBase get null, with neither the default
            // template nor the base selector.
            var model = item as ResourceItemViewModelBase;
            DataTemplate selectedTemplate = null;

            if (model != null)
            {
                switch (model.ContainerType)
                {
                    case ContainerType.Device:
                        selectedTemplate = DefaultTemplate;
                        break;

                    case ContainerType.RgbLightDevice:
                        selectedTemplate = RgbLightTemplate;
                        break;

                    case ContainerType.GlobalModeSelectorDevice:
                        selectedTemplate = GlobalModeSelectorTemplate;
                        break;

                    case ContainerType.ElectricalDevice:
                        selectedTemplate = ElectricalTemplate;
                        break;

                    // Temperature containers use the HVAC template.
                    case ContainerType.TemperatureDevice:
                        selectedTemplate = HvacTemplate;
                        break;

                    case ContainerType.SecurityDevice:
                        selectedTemplate = SecurityTemplate;
                        break;

                    case ContainerType.SensorDevice:
                        selectedTemplate = SensorTemplate;
                        break;

                    case ContainerType.MeasureSensorDevice:
                        selectedTemplate = MeasureSensorTemplate;
                        break;

                    case ContainerType.Sequence:
                        selectedTemplate = SequenceTemplate;
                        break;

                    case ContainerType.Camera:
                        selectedTemplate = CameraTemplate;
                        break;

                    case ContainerType.WeatherDevice:
                        selectedTemplate = WeatherStationTemplate;
                        break;

                    case ContainerType.BatteryDevice:
                        selectedTemplate = BatteryTemplate;
                        break;

                    // Any container type with no case gets the plain device template rather than
                    // the base selector.
                    default:
                        selectedTemplate = DefaultTemplate;
                        break;
                }
            }

            return selectedTemplate;
        }

        #endregion
    }
}
