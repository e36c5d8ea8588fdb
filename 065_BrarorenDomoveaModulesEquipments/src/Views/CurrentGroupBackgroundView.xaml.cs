/*
 * Builds this background view from XAML; the second constructor makes an EquipmentsViewModel its
 * DataContext, while the first leaves it to be inherited.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CurrentGroupBackgroundView.xaml
    /// </summary>
    public partial class CurrentGroupBackgroundView 
    {
        public CurrentGroupBackgroundView()
        {
            this.InitializeComponent();
        }

        public CurrentGroupBackgroundView(EquipmentsViewModel viewModel)
            : this()
        {
            // Assigned after this() has loaded the markup.
            DataContext = viewModel;
        }
    }
}
