namespace Braroren.Domovea.Modules.Equipments.Models
{

  /// <summary>
  /// Represents the different states of a thumbnail.
  /// </summary>
  public enum ThumbnailState
  {
    /// <summary>
    /// Ready is zero, so it is the default value of an uninitialised ThumbnailState.
    /// </summary>
    Ready,
    Loading,
    Error
  }
}
