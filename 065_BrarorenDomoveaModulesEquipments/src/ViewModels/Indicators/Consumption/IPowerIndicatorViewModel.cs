namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
  /// <summary>
  /// Interface for indicators that can display power.
  /// </summary>
  public interface IPowerIndicatorViewModel
  {
    /// <summary>
    /// Gets a value indicating whether power is enabled or not.
    /// </summary>
    bool PowerEnabled { get; }
  }
}
