using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    public partial class BottomPanelContentPopUpView : ControlViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="BottomPanelContentPopUpView"/> class.
        /// </summary>
        public BottomPanelContentPopUpView()
        {
            // Builds the XAML tree: the Opened and Closed visual states and the PopUpContainer
            // host inside popUpLayout.
            InitializeComponent();
        }

        #endregion
    }
}
