/*
 * Code-behind for the main profile settings view; the view-model constructor chains to the
 * parameterless one so the markup exists before the view model becomes its DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Profile
{
    /// <summary>
    /// Interaction logic for MainSettingsView.xaml
    /// </summary>
    public partial class MainSettingsView : ModuleViewBase
    {
        public MainSettingsView()
        {
            this.InitializeComponent();
        }

        public MainSettingsView(MainSettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
