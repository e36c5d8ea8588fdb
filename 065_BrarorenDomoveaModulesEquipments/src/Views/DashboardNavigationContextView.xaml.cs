/*
 * Builds the dashboard navigation context from XAML; passing an EquipmentsViewModel binds it,
 * otherwise the DataContext is inherited from the parent element.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for DashboardNavigationContextView.xaml
    /// </summary>
    public partial class DashboardNavigationContextView
    {
        public DashboardNavigationContextView()
        {
            InitializeComponent();
        }

        public DashboardNavigationContextView(EquipmentsViewModel viewModel)
            : this()
        {
            // Runs after the chained constructor, so the markup exists before the view model is
            // attached.
            DataContext = viewModel;
        }
    }
}
