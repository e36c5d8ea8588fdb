/*
 * Builds the favorites navigation context from XAML, a ModuleViewBase that can be bound to any
 * BrarorenViewModelBase.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for FavoriteNavigationContextView.xaml
    /// </summary>

    public partial class FavoriteNavigationContextView : ModuleViewBase
    {
        public FavoriteNavigationContextView()
        {
            InitializeComponent();
        }

        public FavoriteNavigationContextView(BrarorenViewModelBase viewModel)
            : this()
        {
            // Any BrarorenViewModelBase is accepted, so bindings in the markup only work for
            // members the given instance actually has.
            this.DataContext = viewModel;
        }
    }
}
