/*
 * Code-behind for the screen configuration settings view; its view-model constructor takes a
 * ScreenSettingsViewModel, chains to the markup-loading constructor and sets that as DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views
{
    public partial class ScreenConfigurationSettingsView : ModuleViewBase
    {
        public ScreenConfigurationSettingsView()
        {
            this.InitializeComponent();
        }

        public ScreenConfigurationSettingsView(ScreenSettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
