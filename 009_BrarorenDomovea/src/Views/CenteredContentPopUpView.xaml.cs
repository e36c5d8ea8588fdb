using System.Windows.Controls;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    public partial class CenteredContentPopUpView : ControlViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="CenteredContentPopUpView"/> class.
        /// </summary>
        public CenteredContentPopUpView()
        {
            // Builds the XAML tree, including the HeaderedContentControl named PopUpContainer;
            // nothing may use that field before this call.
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
            // Only the base release runs, because this view declares no resources of its own to
            // free.
            base.Cleanup();
        }
        #endregion
    }
}
