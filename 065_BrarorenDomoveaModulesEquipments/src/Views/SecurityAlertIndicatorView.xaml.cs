using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Interaction logic for SecurityAlertIndicatorView.xaml
    /// </summary>
    public partial class SecurityAlertIndicatorView : ModuleViewBase
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityAlertIndicatorView"/> class.
        /// </summary>
        public SecurityAlertIndicatorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityAlertIndicatorView"/> class.
        /// </summary>
        public SecurityAlertIndicatorView(NotificationListViewModel listViewModel)
            : this()
        {
            // The security alert indicator shares the notification list view model type with the
            // notification indicator.
            DataContext = listViewModel;
        }

        #endregion

    }
}
