/*
 * Builds this sensor profile view from XAML; the second constructor attaches an
 * EquipmentsViewModel as DataContext, while the first leaves it to be inherited.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for ProfileTemperatureSensorView.xaml
    /// </summary>
    public partial class ProfileTemperatureSensorView
    {
        public ProfileTemperatureSensorView()
        {
            InitializeComponent();
        }

        public ProfileTemperatureSensorView(EquipmentsViewModel viewModel)
            : this()
        {
            // Set after this() so the loaded bindings use it.
            DataContext = viewModel;
        }
    }
}
