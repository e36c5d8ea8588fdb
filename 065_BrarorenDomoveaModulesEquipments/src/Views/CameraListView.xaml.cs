/*
 * Builds the camera list from XAML; the second constructor binds it to an EquipmentsViewModel.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CameraListView.xaml
    /// </summary>
    public partial class CameraListView : ModuleViewBase
    {
        public CameraListView()
        {
            InitializeComponent();
        }

        public CameraListView(EquipmentsViewModel viewModel)
            :this()
        {            
            // Set after this() has loaded the markup, so its bindings resolve against this view
            // model.
            DataContext = viewModel;
        }
    }
}
