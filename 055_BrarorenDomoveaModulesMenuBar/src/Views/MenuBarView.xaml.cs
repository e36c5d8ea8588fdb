using System.Windows.Controls;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.MenuBar.ViewModels.Menu;

namespace Braroren.Domovea.Modules.MenuBar.Views
{
    /// <summary>
    /// Interaction logic for MenuBarView.xaml
    /// </summary>
    public partial class MenuBarView : ModuleViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuBarView"/> class.
        /// </summary>
        public MenuBarView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuBarView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public MenuBarView(MenuBarViewModel viewModel)
            : this()
        {
            // Set after InitializeComponent has run via this(), so the title bar's bindings
            // resolve against this view model.
            this.DataContext = viewModel;
        }
    }
}
