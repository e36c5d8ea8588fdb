namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Interface which defines basic functions for updater managers
    /// </summary>
    public interface IManager
    {
        /// <summary>
        /// Cancels the current running operation.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Resumes the current paused operation
        /// </summary>
        void Resume();

        /// <summary>
        /// Rollbacks the current operation
        /// </summary>
        void Rollback();
    }

}
