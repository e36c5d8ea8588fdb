using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    /// <summary>
    /// Chooses the template for an electrical, gas or water meter device by its device type.
    /// </summary>
    public class ElectricalDeviceViewModelTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Electrical energy template
        /// </summary>
        public DataTemplate ElectricalEnergyTemplate { get; set; }

        /// <summary>
        /// Electrical power template
        /// </summary>
        public DataTemplate ElectricalPowerTemplate { get; set; }

        /// <summary>
        /// Production electrical power template
        /// </summary>
        public DataTemplate ProductionElectricalPowerTemplate { get; set; }

        /// <summary>
        /// Electrical tariff template
        /// </summary>
        public DataTemplate ElectricalTariffTemplate { get; set; }

        /// <summary>
        /// Electrical meter template
        /// </summary>
        public DataTemplate ElectricMeterTemplate { get; set; }

        /// <summary>
        /// Sub electrical meter template
        /// </summary>
        public DataTemplate SubElectricMeterTemplate { get; set; }

        /// <summary>
        /// Pulse electrical meter template
        /// </summary>
        public DataTemplate PulseElectricMeterTemplate { get; set; }

        /// <summary>
        /// Mixed electrical meter template
        /// </summary>
        public DataTemplate MixedElectricMeterTemplate { get; set; }

        /// <summary>
        /// Gas meter template
        /// </summary>
        public DataTemplate GasMeterTemplate { get; set; }

        /// <summary>
        /// Water meter template
        /// </summary>
        public DataTemplate WaterMeterTemplate { get; set; }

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
            // Only ElectricalDeviceViewModel items are matched; any other item reaches the base
            // selector below.
            ElectricalDeviceViewModel model = item as ElectricalDeviceViewModel;
            DataTemplate selectedTemplate = null;

            if (model != null && model.Infos != null)
            {
                // Assumes Infos is a SimpleEquipmentObject; any other type throws instead of
                // falling back.
                switch (model.Infos.DeviceType)
                {
                    case DeviceType.ElectricEnergy:
                        selectedTemplate = ElectricalEnergyTemplate;
                        break;

                    case DeviceType.ElectricPower:
                        selectedTemplate = ElectricalPowerTemplate;
                        break;

                    case DeviceType.ElectricTariff:
                        selectedTemplate = ElectricalTariffTemplate;
                        break;

                    case DeviceType.ElectricMeter:
                        selectedTemplate = ElectricMeterTemplate;
                        break;

                    case DeviceType.ProductionElectricPower:
                        selectedTemplate = ProductionElectricalPowerTemplate;
                        break;

                    // Each meter variant (sub, pulse, mixed, gas, water) has its own template;
                    // none share one.
                    case DeviceType.SubElectricMeter:
                        selectedTemplate = SubElectricMeterTemplate;
                        break;
                    case DeviceType.PulseElectricMeter:
                        selectedTemplate = PulseElectricMeterTemplate;
                        break;
                    case DeviceType.MixedElectricMeter:
                        selectedTemplate = MixedElectricMeterTemplate;
                        break;
                    case DeviceType.GasMeter:
                        selectedTemplate = GasMeterTemplate;
                        break;
                    case DeviceType.WaterMeter:
                        selectedTemplate = WaterMeterTemplate;
                        break;
                }
            }

            // Device types with no case, and templates left unset, fall back to the base selector.
            if (selectedTemplate == null)
            {
                selectedTemplate = base.SelectTemplate(item, container);
            }

            return selectedTemplate;
        }
    }
}
