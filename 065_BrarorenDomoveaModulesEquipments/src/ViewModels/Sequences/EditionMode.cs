namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
  /// <summary>
  /// Edition mode.
  /// </summary>
  public enum EditionMode
  { 
    /// <summary>
    /// Creation mode.
    /// </summary>
    Creation,

    /// <summary>
    /// Edit mode.
    /// </summary>
    Edit, 

    /// <summary>
    /// Modification mode.
    /// </summary>
    Modification 
  }
}
