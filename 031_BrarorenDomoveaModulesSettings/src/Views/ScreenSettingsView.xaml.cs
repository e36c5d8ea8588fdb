/*
 * Code-behind for the screen settings view: the parameterless constructor loads the markup, and
 * the other adds a ScreenSettingsViewModel as DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views
{
    public partial class ScreenSettingsView : ModuleViewBase
    {
        public ScreenSettingsView()
        {
            this.InitializeComponent();
        }

        public ScreenSettingsView(ScreenSettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
