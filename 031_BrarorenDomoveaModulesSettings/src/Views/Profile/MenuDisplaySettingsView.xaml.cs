/*
 * Code-behind for the menu display settings view; its second constructor takes a
 * MenuDisplaySettingsModel, chains to the markup-loading constructor, then sets that object as the
 * DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Profile
{
    /// <summary>
    /// Interaction logic for MenuDisplaySettingsView.xaml
    /// </summary>
    public partial class MenuDisplaySettingsView : ModuleViewBase
    {
        public MenuDisplaySettingsView()
        {
            this.InitializeComponent();
        }

        public MenuDisplaySettingsView(MenuDisplaySettingsModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
