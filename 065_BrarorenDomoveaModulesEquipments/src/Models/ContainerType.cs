/*
 * Lists the kinds of container: groups, sequences, shortcuts, cameras and their sub-units, and
 * device variants. Values are implicit, starting at Group = 0.
 */
namespace Braroren.Domovea.Modules.Equipments.Models
{
  using Braroren.Open.Common.Enumerations;

  /// <summary>
  /// Defines the type of a container.
  /// </summary>
  public enum ContainerType
  {
    Group,
    Device,
    GlobalModeSelectorDevice,
    TemperatureDevice,
    Sequence,
    Camera,
    GroupShortcut,
    ElectricalDevice,
    SecurityDevice,
    SensorDevice,
    MeasureSensorDevice,
    WeatherDevice,
    RgbLightDevice,
    VentilationDevice,
    BatteryDevice,
    CameraSubUnit,
    CameraHomeSubUnit,
    CameraHome
  }
}
