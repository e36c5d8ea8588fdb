/*
 * Builds a view from XAML with no logic of its own; the overload only attaches an
 * EquipmentsViewModel as its DataContext.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

using Braroren.Domovea.Modules.Equipments.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for EmptyView.xaml
    /// </summary>
    public partial class EmptyView
    {
        public EmptyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The markup's bindings then read from this EquipmentsViewModel.
        /// </summary>
        public EmptyView(EquipmentsViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
