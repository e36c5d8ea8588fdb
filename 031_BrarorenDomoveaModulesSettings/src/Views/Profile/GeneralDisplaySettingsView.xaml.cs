/*
 * Code-behind for the general display settings view: the parameterless constructor loads the
 * markup, and the other chains to it before binding the view model.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Profile
{
    /// <summary>
    /// Interaction logic for GeneralDisplaySettingsView.xaml
    /// </summary>
    public partial class GeneralDisplaySettingsView : ModuleViewBase
    {
        public GeneralDisplaySettingsView()
        {
            this.InitializeComponent();
        }

        public GeneralDisplaySettingsView(GeneralDisplaySettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
