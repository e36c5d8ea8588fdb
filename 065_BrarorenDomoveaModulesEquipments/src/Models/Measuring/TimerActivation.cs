namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
  /// <summary>
  /// The values for activate the server's timer.
  /// </summary>
  public enum TimerActivation
  {
    /// <summary>
    /// No timer used.
    /// </summary>
    Disabled
  }
}
