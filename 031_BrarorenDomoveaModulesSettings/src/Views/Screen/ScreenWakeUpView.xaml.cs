/*
 * Code-behind for the screen wake-up view: markup loads in the parameterless constructor, and the
 * view-model constructor chains to it before assigning DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenWakeUpView.xaml
    /// </summary>
    public partial class ScreenWakeUpView : ModuleViewBase
    {
        public ScreenWakeUpView()
        {
            this.InitializeComponent();
        }

        public ScreenWakeUpView(ScreenWakeUpViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
