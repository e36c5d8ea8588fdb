/*
 * Code-behind for the screen energy supply view; it can be built bare, loading only the markup, or
 * with a view model that then becomes its DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenEnergySupplyView.xaml
    /// </summary>
    public partial class ScreenEnergySupplyView : ModuleViewBase
    {
        public ScreenEnergySupplyView()
        {
            this.InitializeComponent();
        }

        public ScreenEnergySupplyView(ScreenEnergySupplyViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
