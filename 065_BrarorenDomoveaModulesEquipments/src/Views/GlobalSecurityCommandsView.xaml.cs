/*
 * Builds the security commands view from XAML and binds it to an EquipmentsViewModel; its
 * ViewSortHint of "200" puts it ahead of views hinted "300" or "400" in a Prism-sorted region.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalSecurityCommandsView.xaml
    /// </summary>
    [ViewSortHint("200")]
    public partial class GlobalSecurityCommandsView : ModuleViewBase
	{
        public GlobalSecurityCommandsView()
		{
			this.InitializeComponent();
		}

        public GlobalSecurityCommandsView(EquipmentsViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }
	}
}
