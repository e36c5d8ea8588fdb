/*
 * Builds the security state indicator from XAML; passing an EquipmentsViewModel binds it,
 * otherwise its DataContext comes from the parent element.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for SecurityStateIndicatorView.xaml
    /// </summary>
    public partial class SecurityStateIndicatorView
    {
        public SecurityStateIndicatorView()
        {
            InitializeComponent();
        }

        public SecurityStateIndicatorView(EquipmentsViewModel viewModel)
            : this()
        {
            // Assigned after the markup has been loaded by this().
            DataContext = viewModel;
        }
    }
}
