/*
 * Code-behind for the settings panel view, bound to a SettingsViewModel when built with one;
 * markup always loads first through the parameterless constructor.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Settings.Views
{
    public partial class SettingsPanelView : ModuleViewBase
    {
        public SettingsPanelView()
        {
            this.InitializeComponent();
        }

        public SettingsPanelView(SettingsViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
