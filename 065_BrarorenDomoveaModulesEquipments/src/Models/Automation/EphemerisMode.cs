namespace Braroren.Domovea.Modules.Equipments.Models.Automation
{
  /// <summary>
  /// Types d'éphémérides.
  /// </summary>
  public enum EphemerisMode
  {
    /// <summary>
    /// NoEphemeride is zero and is therefore the default when no mode is set.
    /// </summary>
    NoEphemeride,
    Sunrise,
    Sunset
  }
}
