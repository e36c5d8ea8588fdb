/*
 * Builds the notifications navigation context from XAML and binds it to a
 * NotificationListViewModel, the same type the notification list views take.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for NotificationsNavigationContextView.xaml
    /// </summary>
    public partial class NotificationsNavigationContextView
    {
        public NotificationsNavigationContextView()
        {
            InitializeComponent();
        }

        public NotificationsNavigationContextView(NotificationListViewModel viewModel)
            : this()
        {
            // Set after the chained constructor has loaded the markup.
            DataContext = viewModel;
        }
    }
}
