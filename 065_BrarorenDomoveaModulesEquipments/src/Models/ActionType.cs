/*
 * Lists the kinds of action a behavior can carry out; members have no explicit values, so each
 * takes an integer from 0 upward in declaration order.
 */
namespace Braroren.Domovea.Modules.Equipments.Models
{
  /// <summary>
  /// Defines the type of actions managed by behaviors.
  /// </summary>
  public enum ActionType
  {
    /// <summary>
    /// As the first member, OnOff is 0, the default value of any ActionType that is never assigned.
    /// </summary>
    OnOff,
    VariableOnOff,
    RgbVariableOnOff,
    RelativeVariableOnOff,
    Timer,
    OpenClose,
    OpenStopClose,
    Pulse,
    Position,
    PositionAndInclination,
    HeatThermostat,
    HeatAndCoolThermostat,
    MixedThermostat,
    MixedAtcThermostat,
    Ecs,
    KnxScene,
    Priority,
    GlobalModeSelector,
    AlarmSensor,
    AlarmZone,
    AlarmControl,
    GlobalAlarmControl,
    GlobalAlarmControlZone,
    ChooseCode,
    AudioZone,
    Automation,
    Camera,
    Generic,
    WeatherStation,
    Ventilation,
    Battery,
    WeatherComfort,
    ShutterAutomation,
    WeatherComfort531
  }
}
