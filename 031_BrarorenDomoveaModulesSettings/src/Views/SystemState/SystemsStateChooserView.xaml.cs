/*
 * Code-behind for the system state chooser view; its only constructor needs a
 * SystemActionsDialogViewModel, loads the markup, then sets that view model as DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.SystemState
{
    /// <summary>
    /// Interaction logic for SystemsStateChooserView.xaml
    /// </summary>
    public partial class SystemsStateChooserView : ModuleViewBase
    {
        public SystemsStateChooserView(SystemActionsDialogViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
