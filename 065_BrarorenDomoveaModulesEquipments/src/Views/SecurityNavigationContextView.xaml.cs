using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.Views
{
	/// <summary>
	/// Interaction logic for SecurityNavigationContextView.xaml
	/// </summary>

    public partial class SecurityNavigationContextView : ModuleViewBase
	{
        public SecurityNavigationContextView()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Accepts any BrarorenViewModelBase, so bindings must only use members the supplied view
        /// model actually has.
        /// </summary>
        public SecurityNavigationContextView(BrarorenViewModelBase viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
	}
}
