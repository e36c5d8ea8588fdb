namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
  /// <summary>
  /// Interface for indicators that can display energy.
  /// </summary>
  public interface IEnergyIndicatorViewModel
  {
    /// <summary>
    /// Gets a value indicating whether energy is enabled or not.
    /// </summary>
    bool EnergyEnabled { get; }
  }
}
