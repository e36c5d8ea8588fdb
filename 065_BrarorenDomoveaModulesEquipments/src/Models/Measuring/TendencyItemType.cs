namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
  /// <summary>
  /// The type for a tendency item.
  /// </summary>
  public enum TendencyItemType
  {
    /// <summary>
    /// Simple value.
    /// </summary>
    Neutral, 

    /// <summary>
    /// Negative value.
    /// </summary>
    Negative, 

    /// <summary>
    /// Positive value.
    /// </summary>
    Positive
  }
}
