/*
 * Code-behind for the profile settings view: either constructor loads the markup, and the one
 * given a view model then assigns it as DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Settings.Views.Profile
{
    public partial class ProfileSettingsView : ModuleViewBase
    {
        public ProfileSettingsView()
        {
            this.InitializeComponent();
        }

        public ProfileSettingsView(ProfileSettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
