/*
 * Code-behind for the protection settings view; the parameterless constructor loads the markup and
 * the view-model constructor builds on it.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Settings.Views.Profile
{
    /// <summary>
    /// Interaction logic for ProtectionSettingsView.xaml
    /// </summary>
    public partial class ProtectionSettingsView : ModuleViewBase
    {
        public ProtectionSettingsView()
        {
            this.InitializeComponent();
        }

        public ProtectionSettingsView(ProtectionSettingsViewModel viewModel)
            : this()
        {
            // Runs after the chained constructor, so the already built elements pick up this
            // DataContext.
            this.DataContext = viewModel;
        }
    }
}
