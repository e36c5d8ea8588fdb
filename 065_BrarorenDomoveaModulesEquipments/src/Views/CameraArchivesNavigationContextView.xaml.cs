using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    public partial class CameraArchivesNavigationContextView : ModuleViewBase
    {
        public CameraArchivesNavigationContextView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts any BrarorenViewModelBase, so the archives context can bind to whichever view
        /// model the caller passes.
        /// </summary>
        public CameraArchivesNavigationContextView(BrarorenViewModelBase viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
