/*
 * Builds the house status commands view from XAML and binds it to a HouseStatusViewModel, the same
 * view model type SequenceNavigationContextView takes.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for HouseStatusCommandsView.xaml
    /// </summary>
    public partial class HouseStatusCommandsView : ModuleViewBase
    {
        public HouseStatusCommandsView()
        {
            this.InitializeComponent();
        }

        public HouseStatusCommandsView( HouseStatusViewModel viewModel)
            : this()
        {
            // Assigned once the markup has been loaded by this().
            DataContext = viewModel;
        }
    }
}
