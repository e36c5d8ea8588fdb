/*
 * Chooses the data template for an indicator view model by switching on its IndicatorType and
 * returning the matching template property assigned to the selector. Gas and Water share the
 * flow-and-consumption template. An IndicatorType with no case gets a shared empty template, and
 * an item that is not an IndicatorViewModelBase goes to the base DataTemplateSelector. A template
 * property left unset makes its indicator type return null.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
	/// <summary>
	/// Retrieve correct template depending on device datatype.
	/// </summary>
	public class IndicatorTemplateSelector
		: DataTemplateSelector
	{
	    /// <summary>
	    /// These properties are read only inside SelectTemplate, so adding an IndicatorType needs
	    /// both a property here and a case in the switch; otherwise the type falls to
	    /// DefaultTemplate.
	    /// </summary>
	    public DataTemplate OnOffTemplate { get; set; }
		public DataTemplate OnOffWithTextTemplate { get; set; }
		public DataTemplate VariableOnOffTemplate { get; set; }
        public DataTemplate RgbVariableOnOffTemplate { get; set; }
        public DataTemplate TimerTemplate { get; set; }
        public DataTemplate ShutterTemplate { get; set; }
        public DataTemplate WeatherComfortTemplate { get; set; }
		public DataTemplate WeatherComfort531Template { get; set; }
        public DataTemplate TemperatureTemplate { get; set; }
        public DataTemplate ThermostatTemplate { get; set; }
        public DataTemplate HotAndColdThermostatTemplate { get; set; }
        public DataTemplate MixedThermostatTemplate { get; set; }
        public DataTemplate EcsTemplate { get; set; }
        public DataTemplate GlobalModeSelectorTemplate { get; set; }
        public DataTemplate KnxSceneTemplate { get; set; }
        public DataTemplate RainTemplate { get; set; }
        public DataTemplate LuminosityTemplate { get; set; }
        public DataTemplate WindTemplate { get; set; }
        public DataTemplate HumidityTemplate { get; set; }
        public DataTemplate CO2Template { get; set; }
        public DataTemplate WeatherStationTemplate { get; set; }
        public DataTemplate PriorityTemplate { get; set; }
        public DataTemplate AudioZoneTemplate { get; set; }
		public DataTemplate BatteryTemplate { get; set; }
        public DataTemplate EnergyTemplate { get; set; }
	    public DataTemplate PowerTemplate { get; set; }
        public DataTemplate PulseElectricMeterTemplate { get; set; }
        public DataTemplate ElectricMeterTemplate { get; set; }
        public DataTemplate SubElectricMeterTemplate { get; set; }
        public DataTemplate MixedElectricMeterTemplate { get; set; }
        public DataTemplate ProductionElectricMeterTemplate { get; set; }
        public DataTemplate ElectricalTariffTemplate { get; set; }
        public DataTemplate ThresholdStatusTemplate { get; set; }
        public DataTemplate FlowAndConsumptionTemplate { get; set; }
		public DataTemplate DashboardEnergyTemplate { get; set; }

        /// <summary>
        /// The alarm, automation, camera, generic and ventilation templates are selected the same
        /// way as the ones above; how the properties are grouped here has no effect on selection.
        /// </summary>
        public DataTemplate AlarmSensorTemplate { get; set; }
        public DataTemplate AlarmZoneTemplate { get; set; }
        public DataTemplate AlarmControlTemplate { get; set; }
        public DataTemplate GlobalAlarmControlTemplate { get; set; }

        public DataTemplate AutomationTemplate { get; set; }

		public DataTemplate CameraTemplate { get; set; }

		public DataTemplate GenericTemplate { get; set; }

		public DataTemplate VentilationTemplate { get; set; }

        /// <summary>
        /// One empty DataTemplate, created once and shared by every selector instance, is returned
        /// for indicator types without a case. Those items therefore get this empty template rather
        /// than the base selector's choice.
        /// </summary>
        private static readonly DataTemplate DefaultTemplate = new DataTemplate();

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// The as-cast yields null for any other class and for a null item, and both of those
			// reach the base call at the end.
			var vm = item as IndicatorViewModelBase;
			if (vm != null)
			{
				// Only the Type property decides the template and no other state of the view model
				// is read, so two indicators of the same type always get the same template.
				switch (vm.Type)
				{
					case IndicatorType.Timer: return TimerTemplate;
					case IndicatorType.OnOff: return OnOffTemplate;
					case IndicatorType.OnOffWithText: return OnOffWithTextTemplate;
					case IndicatorType.VariableOnOff: return VariableOnOffTemplate;
					case IndicatorType.RgbVariableOnOff: return RgbVariableOnOffTemplate;
					case IndicatorType.Shutter: return ShutterTemplate;
					case IndicatorType.WeatherComfort: return WeatherComfortTemplate;
					case IndicatorType.WeatherComfort531: return WeatherComfort531Template;
					case IndicatorType.Temperature: return TemperatureTemplate;
					case IndicatorType.Thermostat: return ThermostatTemplate;
					case IndicatorType.Ecs: return EcsTemplate;
					case IndicatorType.HotAndColdThermostat: return HotAndColdThermostatTemplate;
					case IndicatorType.MixedThermostat: return MixedThermostatTemplate;
					case IndicatorType.GlobalModeSelector: return GlobalModeSelectorTemplate;
					case IndicatorType.Ventilation: return VentilationTemplate;
					case IndicatorType.KnxScene: return KnxSceneTemplate;
					case IndicatorType.Rain: return RainTemplate;
					case IndicatorType.Luminosity: return LuminosityTemplate;
					case IndicatorType.Wind: return WindTemplate;
					case IndicatorType.Humidity: return HumidityTemplate;
					case IndicatorType.Co2: return CO2Template;
					case IndicatorType.WeatherStation: return WeatherStationTemplate;
					case IndicatorType.Priority: return PriorityTemplate;
					case IndicatorType.AudioZone: return AudioZoneTemplate;
					case IndicatorType.Battery: return BatteryTemplate;
					case IndicatorType.Power: return PowerTemplate;
					case IndicatorType.Energy: return EnergyTemplate;
					case IndicatorType.PulseElectricMeter: return PulseElectricMeterTemplate;
					case IndicatorType.ElectricMeter: return ElectricMeterTemplate;
					case IndicatorType.ProductionElectricMeter: return ProductionElectricMeterTemplate;
					case IndicatorType.SubElectricMeter: return SubElectricMeterTemplate;
					case IndicatorType.ElectricalTariff: return ElectricalTariffTemplate;
					case IndicatorType.ThresholdStatus: return ThresholdStatusTemplate;
					case IndicatorType.MixedElectricMeter: return MixedElectricMeterTemplate;
					// Gas falls through to the Water case, so both meter types use
					// FlowAndConsumptionTemplate.
					case IndicatorType.Gas:
					case IndicatorType.Water: return FlowAndConsumptionTemplate;
					case IndicatorType.DashboardEnergy: return DashboardEnergyTemplate;
					case IndicatorType.AlarmSensor: return AlarmSensorTemplate;
					case IndicatorType.AlarmZone: return AlarmZoneTemplate;
					case IndicatorType.AlarmControl: return AlarmControlTemplate;
					case IndicatorType.GlobalAlarmControl: return GlobalAlarmControlTemplate;
                    case IndicatorType.Automation: return AutomationTemplate;
					case IndicatorType.Camera: return CameraTemplate;
					case IndicatorType.Generic: return GenericTemplate;
                    // An IndicatorType with no case above gets the empty DefaultTemplate rather
                    // than null.
                    default: return DefaultTemplate;
                }
			}
			// Items that are not indicators get whatever the base DataTemplateSelector returns.
			return base.SelectTemplate(item, container);
		}
	}
}
