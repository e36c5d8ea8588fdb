using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    /// <summary>
    /// Interaction logic for ListPickerPopUpView.xaml
    /// </summary>
    public partial class ListPickerPopUpView : ControlViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListPickerPopUpView"/> class.
        /// </summary>
        public ListPickerPopUpView()
        {
            // Builds the XAML tree: the Opened and Closed visual states and an empty flyoutPanel
            // grid with no PopUpContainer.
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
