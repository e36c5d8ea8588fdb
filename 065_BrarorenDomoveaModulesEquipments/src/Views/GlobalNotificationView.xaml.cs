/*
 * Builds a notification view from XAML and binds it to a NotificationListViewModel; its
 * ViewSortHint of "400" places it after views hinted "200" or "300" when Prism sorts a shared
 * region.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalNotificationView.xaml
    /// </summary>
    [ViewSortHint("400")]
    public partial class GlobalNotificationView : ModuleViewBase
	{
        public GlobalNotificationView()
		{
			this.InitializeComponent();
		}

        public GlobalNotificationView(NotificationListViewModel listViewModel)
            : this()
        {
            DataContext = listViewModel;
        }
	}
}
