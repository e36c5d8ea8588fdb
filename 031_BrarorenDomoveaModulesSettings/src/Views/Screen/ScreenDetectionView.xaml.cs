/*
 * Code-behind for the screen detection view: the view-model constructor chains to the
 * markup-loading parameterless constructor, then hands the given view model to DataContext for the
 * bindings.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenDetectionView.xaml
    /// </summary>
    public partial class ScreenDetectionView : ModuleViewBase
    {
        public ScreenDetectionView()
        {
            this.InitializeComponent();
        }

        public ScreenDetectionView(ScreenDetectionViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
