namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
  /// <summary>
  /// The mode of the device: general, graphical or settings.
  /// </summary>
  public enum MeasureDeviceViewMode
  {
    /// <summary>
    /// General mode.
    /// </summary>
    General,

    /// <summary>
    /// Graphical mode.
    /// </summary>
    Graphical,

    /// <summary>
    /// Setting mode.
    /// </summary>
    Settings,
    Dynamic,
    None,
    Default
  }
}
