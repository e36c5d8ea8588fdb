namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
  /// <summary>
  /// The type of a series.
  /// </summary>
  public enum SeriesTypeMode
  { 
    /// <summary>
    /// Main mode.
    /// </summary>
    Main, 

    /// <summary>
    /// Reference mode.
    /// </summary>
    Reference, 

    /// <summary>
    /// A secondary mode.
    /// </summary>
    Secondary
  }
}
