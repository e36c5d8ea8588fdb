/*
 * Builds the refresh state indicator from XAML and, given an EquipmentsViewModel, makes it the
 * DataContext its bindings read from.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for RefreshStateIndicatorView.xaml
    /// </summary>
    public partial class RefreshStateIndicatorView
    {
        public RefreshStateIndicatorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so InitializeComponent runs before the view model is attached.
        /// </summary>
        public RefreshStateIndicatorView(EquipmentsViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
