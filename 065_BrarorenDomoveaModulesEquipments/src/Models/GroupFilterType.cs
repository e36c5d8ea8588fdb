namespace Braroren.Domovea.Modules.Equipments.Models
{
  /// <summary>
  /// Specifies the type of filtering to apply to a group of equipments.
  /// </summary>
  /// <remarks>Use this enumeration to determine which filtering criteria should be used when retrieving or
  /// displaying groups of equipments. Each value corresponds to a different filtering strategy, and only one filter
  /// type can be active at a time. The default value, None, applies no filtering.</remarks>
  public enum GroupFilterType
  {
    /// <summary>
    /// No filter of devices.
    /// </summary>
    None,

    /// <summary>
    /// Only devices of a specified category.
    /// </summary>
    DeviceCategory,

    /// <summary>
    /// Only devices of a specific type.
    /// </summary>
    DeviceType,

    /// <summary>
    /// Cameras only.
    /// </summary>
    Camera,

    /// <summary>
    /// Sequence only.
    /// </summary>
    Sequence
  }
}
