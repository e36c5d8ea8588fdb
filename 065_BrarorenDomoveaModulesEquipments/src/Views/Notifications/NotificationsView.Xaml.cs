/*
 * Builds the notifications list from XAML and binds it to a NotificationListViewModel when one is
 * supplied.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views.Notifications
{
    /// <summary>
    /// Interaction logic for NotificationsView.xaml
    /// </summary>
    public partial class NotificationsView : ModuleViewBase
	{
        /// <summary>
        /// Declared before the parameterless constructor, but this() still runs InitializeComponent
        /// first, so the markup exists before DataContext is set.
        /// </summary>
        public NotificationsView(NotificationListViewModel listViewModel)
            : this()
		{
            DataContext = listViewModel;			
		}

        public NotificationsView()
        {
            InitializeComponent();						
        }
	}
}
