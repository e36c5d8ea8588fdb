/*
 * Builds the camera navigation context from XAML and binds it either to a supplied
 * BrarorenViewModelBase or explicitly to nothing.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CameraNavigationContextView.xaml
    /// </summary>

    public partial class CameraNavigationContextView : ModuleViewBase
    {
        public CameraNavigationContextView()
        {
            InitializeComponent();
            // A local null blocks the parent's inherited DataContext; the other constructor then
            // replaces it with its argument.
            DataContext = null;
        }

        public CameraNavigationContextView(BrarorenViewModelBase viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
