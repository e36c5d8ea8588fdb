namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations
{
    /// <summary>
    /// indicates the state of the mapX operation
    /// </summary>
    internal enum MapXOperationState
    {
        /// <summary>
        /// the system is available for new operation
        /// </summary>
        None,
        /// <summary>
        /// there is a pending operation
        /// </summary>
        Pending,
        /// <summary>
        /// last operation failed
        /// </summary>
        LastOperationFailed,
        /// <summary>
        /// indicates that a restart operation is pending
        /// </summary>
        RestartPending,
        /// <summary>
        /// indicates that a reset operation is pending
        /// </summary>
        ResetPending

    }
}
