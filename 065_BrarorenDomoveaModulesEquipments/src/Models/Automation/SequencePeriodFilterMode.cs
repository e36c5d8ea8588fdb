namespace Braroren.Domovea.Modules.Equipments.Models.Automation
{
  /// <summary>
  /// Used for filter display in sequence period setter view
  /// </summary>
  public enum SequencePeriodFilterMode
  {
    /// <summary>
    /// None is zero and is the default filter.
    /// </summary>
    None, 
    Day,
    Week,
    Month,
    NoTrigger
  }
}
