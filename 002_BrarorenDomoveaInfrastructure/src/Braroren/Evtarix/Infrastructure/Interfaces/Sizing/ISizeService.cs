using Braroren.Domovea.Business.Sizing;

namespace Braroren.Evtarix.Infrastructure.Interfaces.Sizing
{
    /// <summary>
    /// Size adjustements values (used for different devices)
    /// </summary>
    public enum ItemSize
    {
        /// <summary>
        /// Used for classic devices sizes
        /// </summary>
        Normal,

        /// <summary>
        /// Used for large-sized devices (HD-TV like)
        /// </summary>
        Large
    }

    /// <summary>
    /// Service giving the current app size and position
    /// </summary>
    public interface ISizeService
    {
        #region Properties

        /// <summary>
        /// Current window size and position. This contract exposes it read-only.
        /// </summary>
        AppSizeInfo AppSizeInfo
        {
            get;
        }

        #endregion Properties

        #region Methods

        void Initialize();

        /// <summary>
        /// Sets the state explicitly, while ToggleFullScreen flips whatever the current state is.
        /// </summary>
        void SetFullScreen(bool fullscreen);

        void ToggleFullScreen();

        void SaveSizeAndPosition();

        #endregion Methods
    }
}
