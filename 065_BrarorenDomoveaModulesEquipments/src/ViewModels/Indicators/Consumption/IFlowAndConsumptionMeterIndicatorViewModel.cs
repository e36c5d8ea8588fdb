namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
  /// <summary>
  /// Interface for indicators that can display flow and consumption.
  /// </summary>
  public interface IFlowAndConsumptionMeterIndicatorViewModel
  {
    /// <summary>
    /// Gets a value indicating whether flow is enabled or not.
    /// </summary>
    bool FlowEnabled { get; }

    /// <summary>
    /// Gets a value indicating whether consumption is enabled or not.
    /// </summary>
    bool ConsumptionEnabled { get; }
  }
}
