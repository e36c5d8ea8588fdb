namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Delegate for the event raised when all the camera archives have been cleared.
    /// </summary>
    public delegate void OnAllCameraArchiveClearedEventHandler();
}
