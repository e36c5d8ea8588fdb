namespace Braroren.Domovea.Modules.Equipments.Models
{
  using Braroren.Open.Common.Enumerations;

  /// <summary>
  /// Global command type.
  /// </summary>
  public enum GlobalCommandType
  {
    /// <summary>
    /// Light global command.
    /// </summary>
    Light = 0,
    /// <summary>
    /// Shutter global command.
    /// </summary>
    Shutter,
    /// <summary>
    /// Hvac global command
    /// </summary>
    Hvac,
    /// <summary>
    /// Energy synthesis global command
    /// </summary>
    EnergySynthesis
  }
}
