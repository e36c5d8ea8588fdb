using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    public partial class OverlayContentPopUpView : ControlViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayContentPopUpView"/> class.
        /// </summary>
        public OverlayContentPopUpView()
        {
            // Builds the XAML tree, whose only element is the PopUpContainer content host.
            InitializeComponent();
        }
        #endregion
    }
}
