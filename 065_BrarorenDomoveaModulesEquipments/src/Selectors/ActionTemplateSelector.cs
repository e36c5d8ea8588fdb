/*
 * Chooses the DataTemplate for an action view model from its ActionType, so each kind of action
 * gets its own template. The templates are properties set by whoever declares the selector, and
 * SelectTemplate only reads them on each call. Outside design mode, items that are not
 * ActionViewModelBase are handed to the base selector. Action types without a case get a shared
 * empty template.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class ActionTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// A single empty template is shared by every instance of the selector. Because it has no
        /// content, an unmapped action type renders nothing instead of receiving a null template,
        /// which would leave WPF to its default handling of the item.
        /// </summary>
        private static readonly DataTemplate DefaultTemplate = new DataTemplate();

        /// <summary>
        /// A template property left unassigned returns null, so actions of the matching type get no
        /// template from this selector.
        /// </summary>
        public DataTemplate TimerTemplate { get; set; }
        public DataTemplate OnOffTemplate { get; set; }
        public DataTemplate OpenCloseTemplate { get; set; }
        public DataTemplate OpenStopCloseTemplate { get; set; }
        public DataTemplate RelativeVariableOnOffTemplate { get; set; }
        public DataTemplate VariableOnOffTemplate { get; set; }
        public DataTemplate RgbVariableOnOffTemplate { get; set; }
        public DataTemplate PulseTemplate { get; set; }
        public DataTemplate PositionTemplate { get; set; }
        public DataTemplate PositionAndInclinationTemplate { get; set; }
        public DataTemplate HeatThermostatTemplate { get; set; }
        public DataTemplate HeatAndColdThermostatTemplate { get; set; }
        public DataTemplate MixedThermostatTemplate { get; set; }
        public DataTemplate EcsTemplate { get; set; }
        public DataTemplate KnxSceneTemplate { get; set; }
        public DataTemplate PriorityTemplate { get; set; }
        public DataTemplate GlobalModeSelectorTemplate { get; set; }
        public DataTemplate AlarmZoneTemplate { get; set; }
        public DataTemplate AlarmControlTemplate { get; set; }
        public DataTemplate GlobalAlarmControlTemplate { get; set; }
        public DataTemplate AudioZoneTemplate { get; set; }
        public DataTemplate GenericTemplate { get; set; }
        public DataTemplate VentilationTemplate { get; set; }
        public DataTemplate AutomationTemplate { get; set; }
        public DataTemplate CameraTemplate { get; set; }
        public DataTemplate BatteryTemplate { get; set; }
        public DataTemplate WeatherComfortTemplate { get; set; }
        public DataTemplate ShutterAutomationTemplate { get; set; }
        public DataTemplate WeatherComfort531Template { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // In design mode selection is skipped and null is returned, so the designer needs none
            // of the template properties set.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            // A failed cast yields null here instead of throwing, which routes any other item
            // type, and a null item, to the base selector below.
            var actionViewModelBase = item as ActionViewModelBase;

            DataTemplate dataTemplate;
            if (actionViewModelBase != null)
            {
                // Each case maps to exactly one property, and names mostly match;
                // HeatAndCoolThermostat is the exception and goes to
                // HeatAndColdThermostatTemplate.
                switch (actionViewModelBase.Type)
                {
                    case ActionType.OnOff:
                        dataTemplate = OnOffTemplate;
                        break;
                    case ActionType.Timer:
                        dataTemplate = TimerTemplate;
                        break;
                    case ActionType.VariableOnOff:
                        dataTemplate = VariableOnOffTemplate;
                        break;
                    case ActionType.RgbVariableOnOff:
                        dataTemplate = RgbVariableOnOffTemplate;
                        break;
                    case ActionType.OpenClose:
                        dataTemplate = OpenCloseTemplate;
                        break;
                    case ActionType.OpenStopClose:
                        dataTemplate = OpenStopCloseTemplate;
                        break;
                    case ActionType.RelativeVariableOnOff:
                        dataTemplate = RelativeVariableOnOffTemplate;
                        break;
                    case ActionType.Pulse:
                        dataTemplate = PulseTemplate;
                        break;
                    case ActionType.Position:
                        dataTemplate = PositionTemplate;
                        break;
                    case ActionType.PositionAndInclination:
                        dataTemplate = PositionAndInclinationTemplate;
                        break;
                    // WeatherComfort and WeatherComfort531 are separate types with separate
                    // templates, unlike the two mixed thermostat types below.
                    case ActionType.WeatherComfort:
                        dataTemplate = WeatherComfortTemplate;
                        break;
                    case ActionType.WeatherComfort531:
                        dataTemplate = WeatherComfort531Template;
                        break;
                    case ActionType.HeatThermostat:
                        dataTemplate = HeatThermostatTemplate;
                        break;
                    case ActionType.HeatAndCoolThermostat:
                        dataTemplate = HeatAndColdThermostatTemplate;
                        break;
                    // Both mixed thermostat variants share one template. For example, an action
                    // whose Type is MixedAtcThermostat is shown with MixedThermostatTemplate.
                    case ActionType.MixedThermostat:
                    case ActionType.MixedAtcThermostat:
                        dataTemplate = MixedThermostatTemplate;
                        break;
                    case ActionType.Ecs:
                        dataTemplate = EcsTemplate;
                        break;
                    case ActionType.KnxScene:
                        dataTemplate = KnxSceneTemplate;
                        break;
                    case ActionType.Priority:
                        dataTemplate = PriorityTemplate;
                        break;
                    case ActionType.GlobalModeSelector:
                        dataTemplate = GlobalModeSelectorTemplate;
                        break;
                    case ActionType.AlarmZone:
                        dataTemplate = AlarmZoneTemplate;
                        break;
                    case ActionType.AlarmControl:
                        dataTemplate = AlarmControlTemplate;
                        break;
                    case ActionType.GlobalAlarmControl:
                        dataTemplate = GlobalAlarmControlTemplate;
                        break;
                    case ActionType.AudioZone:
                        dataTemplate = AudioZoneTemplate;
                        break;
                    case ActionType.Automation:
                        dataTemplate = AutomationTemplate;
                        break;
                    case ActionType.Camera:
                        dataTemplate = CameraTemplate;
                        break;
                    case ActionType.Generic:
                        dataTemplate = GenericTemplate;
                        break;
                    case ActionType.Ventilation:
                        dataTemplate = VentilationTemplate;
                        break;
                    case ActionType.Battery:
                        dataTemplate = BatteryTemplate;
                        break;
                    case ActionType.ShutterAutomation:
                        dataTemplate = ShutterAutomationTemplate;
                        break;
                    // Any ActionType value not listed above reaches this branch and gets the empty
                    // DefaultTemplate rather than the base selector's result.
                    default:
                        dataTemplate = DefaultTemplate;
                        break;
                }
            }
            else
            {
                // Non-action items get whatever the base DataTemplateSelector returns, which in
                // WPF is null.
                dataTemplate = base.SelectTemplate(item, container);
            }

            return dataTemplate;
        }
    }
}
