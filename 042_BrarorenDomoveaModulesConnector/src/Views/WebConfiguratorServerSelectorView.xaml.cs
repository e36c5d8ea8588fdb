using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Connector.ViewModels;

namespace Braroren.Domovea.Modules.Connector.Views
{
    /// <summary>
    /// Interaction logic for WebConfiguratorServerSelectorView.xaml
    /// </summary>
    public partial class WebConfiguratorServerSelectorView : ModuleViewBase
    {
        /// <summary>
        /// Initialisiert eine neue <see cref="WebConfiguratorServerSelectorView"/> Instanz.
        /// </summary>
        /// <param name="viewModel">Das <see cref="ServerSelectorViewModel"/>.</param>
        public WebConfiguratorServerSelectorView(ServerSelectorViewModel viewModel)
        {
            // DataContext is set before InitializeComponent, so the XAML bindings resolve against
            // the view model at once instead of a null context.
            DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
