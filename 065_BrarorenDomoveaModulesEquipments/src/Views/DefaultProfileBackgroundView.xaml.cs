using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;


namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for DefaultProfileBackgroundView.xaml
    /// </summary>
    public partial class DefaultProfileBackgroundView : ModuleViewBase
    {
        public DefaultProfileBackgroundView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultProfileBackgroundView"/> class with a viewmodel.
        /// </summary>
        public DefaultProfileBackgroundView(EquipmentsViewModel viewModel) : this()
        {
            // Bound to the equipments view model instead of a view model of its own.
            DataContext = viewModel;
        }
    }
}
