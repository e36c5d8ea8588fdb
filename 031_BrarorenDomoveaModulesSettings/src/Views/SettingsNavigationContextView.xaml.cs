/*
 * Code-behind with two constructors: the parameterless one only loads the XAML, and the other
 * chains to it and then sets the given view model as DataContext.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels.Context;

namespace Braroren.Domovea.Modules.Settings.Views
{
    public partial class SettingsNavigationContextView : ModuleViewBase
    {
        public SettingsNavigationContextView()
        {
            InitializeComponent();
        }

        public SettingsNavigationContextView(SettingsNavigationContextViewModel viewModel):this()
        {
            DataContext = viewModel;
        }
    }
}
