namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
  /// <summary>
  /// Types of the level series.
  /// </summary>
  public enum SeriesViewMode
  {
    /// <summary>
    /// Simple line serie.
    /// </summary>
    LineSeries, 

    /// <summary>
    /// Bar chart serie.
    /// </summary>
    RangeBarSeries,
    Array
  }
}
