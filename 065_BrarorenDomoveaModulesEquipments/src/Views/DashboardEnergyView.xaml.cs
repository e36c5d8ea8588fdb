/*
 * Code-behind for a view that builds its XAML and can take a DashboardEnergyViewModel as its data
 * context.
 */
using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy;


namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for DashboardEnergyView.xaml
    /// </summary>
    public partial class DashboardEnergyView : ModuleViewBase
    {
        public DashboardEnergyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML is built before the data context is
        /// assigned.
        /// </summary>
        public DashboardEnergyView(DashboardEnergyViewModel dataContext) : this()
        {
            DataContext = dataContext;
        }
    }
}
