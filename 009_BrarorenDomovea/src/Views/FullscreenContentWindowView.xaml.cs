using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    public partial class FullscreenContentWindowView : WindowViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FullscreenContentWindowView"/> class.
        /// </summary>
        public FullscreenContentWindowView()
        {
            // Builds the window's XAML tree; WindowContainer does not exist until this call
            // returns.
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method called just before the view removal.
        /// Children of the view should release all elements not needed anymore.
        /// </summary>
        public override void Cleanup()
        {
            // Only the base release runs, because this window declares no resources of its own to
            // free.
            base.Cleanup();
        }
        #endregion
    }
}
