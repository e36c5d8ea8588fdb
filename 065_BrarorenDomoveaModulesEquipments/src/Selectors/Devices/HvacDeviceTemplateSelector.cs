/*
 * Chooses the WPF DataTemplate for an HVAC device view model from its device type, covering
 * thermostats, a temperature sensor and two kinds of mode selector. Each template is a settable
 * property that has to be assigned before the selector is used. SelectTemplate casts the item to
 * DeviceViewModelBase, switches on Infos.DeviceType, and hands anything it cannot map to the base
 * DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    public class HvacDeviceTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ThermostatTemplate { get; set; }

        public DataTemplate HeatingCoolingThermostatTemplate { get; set; }

        public DataTemplate MixedCommandThermostatTemplate { get; set; }

        public DataTemplate MixedThermostatTemplate { get; set; }

        public DataTemplate TemperatureSensorTemplate { get; set; }

        public DataTemplate EcsModeSelectorTemplate { get; set; }

        public DataTemplate GlobalModeSelectorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DeviceViewModelBase model = item as DeviceViewModelBase;
            DataTemplate selectedTemplate = null;

            // Items that are not device view models, or that carry no Infos, skip the switch and
            // leave the result null.
            if (model != null && model.Infos != null)
            {
                switch (model.Infos.DeviceType)
                {
                    case DeviceType.Thermostat:                        
                        selectedTemplate = ThermostatTemplate;
                        break;

                    case DeviceType.WiredThermostat:
                        selectedTemplate = HeatingCoolingThermostatTemplate;
                        break;

                    case DeviceType.LCDThermostat:
                        selectedTemplate = MixedCommandThermostatTemplate;
                        break;

                    // The wired-thermostat switch and the relative temperature setting are both
                    // shown with the same mixed thermostat template.
                    case DeviceType.SwitchForWiredThermostat:
                    case DeviceType.RelativeTemperatureSetting:
                        selectedTemplate = MixedThermostatTemplate;
                        break;

                    case DeviceType.TemperatureSensor:
                        selectedTemplate = TemperatureSensorTemplate;
                        break;

                    case DeviceType.ModeSelector:
                        selectedTemplate = EcsModeSelectorTemplate;
                        break;

                    case DeviceType.ThermostatGlobalModeSelector:
                        selectedTemplate = GlobalModeSelectorTemplate;
                        break;
                }
            }

            // A null result, whether from an unmapped device type or from a matched template
            // property left unset, falls back to the base selector's choice.
            return selectedTemplate ?? base.SelectTemplate(item, container);
        }
    }
}
