/*
 * Code-behind for the screen light indicator view; constructing it with a view model first runs
 * the parameterless constructor's InitializeComponent, then sets that view model as DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenLightIndicatorView.xaml
    /// </summary>
    public partial class ScreenLightIndicatorView : ModuleViewBase
    {
        public ScreenLightIndicatorView()
        {
            this.InitializeComponent();
        }

        public ScreenLightIndicatorView(ScreenLightIndicatorViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
