/*
 * Lists how an automation recurs, from a single run (OneShot) to Custom.
 */
namespace Braroren.Domovea.Modules.Equipments.Models.Automation
{
  /// <summary>
  /// Recursivity types.
  /// </summary>
  public enum RecursivityType
  {
    OneShot, 
    Daily, 
    Weekly, 
    EveryNDays,
    EveryNWeeks,
    Custom
  }
}
