/*
 * WPF code-behind that sets the injected ServerSelectorViewModel as DataContext before
 * InitializeComponent, so markup bindings resolve against it.
 */
namespace Braroren.Domovea.Modules.Connector.Views
{
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Connector.ViewModels;

    public partial class ServerSelectorView : ModuleViewBase
    {
        #region Constructor

        public ServerSelectorView(ServerSelectorViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        #endregion Constructor
    }
}
