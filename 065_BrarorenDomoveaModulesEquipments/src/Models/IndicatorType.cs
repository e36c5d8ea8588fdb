/*
 * Lists the kinds of indicator a state can show, covering switches, lighting, shutters,
 * thermostats, weather sensors, meters, alarms, audio, cameras and batteries.
 */
namespace Braroren.Domovea.Modules.Equipments.Models
{
  using Braroren.Open.Common.Enumerations;

  /// <summary>
  /// Defines the type of indicator in state.
  /// </summary>
  public enum IndicatorType
  {
    /// <summary>
    /// As the first member, OnOff is 0, the default of any IndicatorType that is never assigned.
    /// </summary>
    OnOff,
    OnOffWithText,
    VariableOnOff,
    RgbVariableOnOff,
    Shutter,
    Timer,
    Temperature,
    Thermostat,
    HotAndColdThermostat,
    MixedThermostat,
    Ecs,
    KnxScene,
    Rain,
    Luminosity,
    Wind,
    Humidity,
    Co2,
    WeatherStation,
    Priority,
    GlobalModeSelector,
    Zone,
    Power,
    Energy,
    PulseElectricMeter,
    ElectricMeter,
    ProductionElectricMeter,
    ThresholdStatus,
    ElectricalTariff,
    SubElectricMeter,
    AlarmSensor,
    AlarmZone,
    AlarmControl,
    GlobalAlarmControl,
    AudioZone,
    EnergyConsumption,
    ElectricalSettings,
    TemperatureSettings,
    Automation,
    Camera,
    Generic,
    Ventilation,
    Battery,
    MixedElectricMeter,
    Gas,
    Water,
    DashboardEnergy,
    WeatherComfort,
    WeatherComfort531,
    /// <summary>
    /// Values follow declaration order, so inserting a member anywhere above this one renumbers
    /// every member after the insertion point.
    /// </summary>
    ThermostatWithHeatAndCold
  }
}
