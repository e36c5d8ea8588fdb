/*
 * Builds the energy dashboard navigation context from XAML and, through the second constructor,
 * binds it to a DashboardEnergyViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using System.Windows.Controls.Primitives;

using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for DashboardEnergyNavigationContextView.xaml
    /// </summary>
    public partial class DashboardEnergyNavigationContextView
    {
        public DashboardEnergyNavigationContextView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DashboardEnergyViewModel resolves through one of two imported DashboardEnergy
        /// namespaces, and if both declared that name the reference would not compile.
        /// </summary>
        public DashboardEnergyNavigationContextView(DashboardEnergyViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
