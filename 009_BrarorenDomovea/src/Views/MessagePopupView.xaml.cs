using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Views
{
    /// <summary>
    /// Interaction logic for MessagePopUpView.xaml
    /// </summary>
    public partial class MessagePopUpView : ControlViewBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MessagePopUpView"/> class.
        /// </summary>
        public MessagePopUpView()
        {
            // The XAML declares no child elements, so this call creates no named fields for code
            // to use.
            InitializeComponent();
        }

        #endregion
    }
}
