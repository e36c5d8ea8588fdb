/*
 * Chooses the WPF DataTemplate for a sensor device view model from its device type. Wind speed,
 * CO2, luminosity, humidity, rain, binary and weather station devices each get their own template,
 * while thermostat-like devices and temperature sensors share two more. SelectTemplate casts the
 * item to DeviceViewModelBase, switches on Infos.DeviceType, and passes anything unmapped to the
 * base DataTemplateSelector. The templates are settable properties that are assigned before use.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    public class SensorDeviceTemplateSelector : DataTemplateSelector
    {
        public DataTemplate WindSpeedSensorTemplate { get; set; }

        public DataTemplate CO2SensorTemplate { get; set; }

        public DataTemplate LuminositySensorTemplate { get; set; }

        public DataTemplate HumiditySensorTemplate { get; set; }

        public DataTemplate RainSensorTemplate { get; set; }

        public DataTemplate BinarySensorTemplate { get; set; }

        public DataTemplate WeatherStationTemplate { get; set; }

        public DataTemplate ThermostatTemplate { get; set; }

        public DataTemplate TemperatureTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DeviceViewModelBase model = item as DeviceViewModelBase;

            DataTemplate selectedTemplate = null;

            // Both checks guard the switch: an item of another type, or one with no Infos, leaves
            // the result null.
            if (model != null && model.Infos != null)
            {
                switch (model.Infos.DeviceType)
                {
                    case DeviceType.WindSpeed:
                        selectedTemplate = WindSpeedSensorTemplate;
                        break;

                    case DeviceType.CO2Sensor:
                        selectedTemplate = CO2SensorTemplate;
                        break;

                    case DeviceType.LuminositySensor:
                        selectedTemplate = LuminositySensorTemplate;
                        break;

                    case DeviceType.HumiditySensor:
                        selectedTemplate = HumiditySensorTemplate;
                        break;

                    case DeviceType.RainSensor:
                        selectedTemplate = RainSensorTemplate;
                        break;

                    case DeviceType.BinarySensor:
                        selectedTemplate = BinarySensorTemplate;
                        break;

                    case DeviceType.WeatherStation:
                        selectedTemplate = WeatherStationTemplate;
                        break;

                    // All five thermostat and temperature-setting device types collapse onto one
                    // ThermostatTemplate here, unlike the HVAC selector, which splits them across
                    // three templates.
                    case DeviceType.Thermostat:
                    case DeviceType.WiredThermostat:
                    case DeviceType.LCDThermostat:
                    case DeviceType.SwitchForWiredThermostat:
                    case DeviceType.RelativeTemperatureSetting:
                        selectedTemplate = ThermostatTemplate;
                        break;

                    // A plain temperature sensor keeps its own template, separate from the
                    // thermostat group.
                    case DeviceType.TemperatureSensor:
                        selectedTemplate = TemperatureTemplate;
                        break;
                }
            }

            // When no case matched or the matched property is null, the base selector decides. For
            // example, a WindSpeed device with WindSpeedSensorTemplate unset falls through to this
            // point.
            return selectedTemplate ?? base.SelectTemplate(item, container);
        }
    }
}
