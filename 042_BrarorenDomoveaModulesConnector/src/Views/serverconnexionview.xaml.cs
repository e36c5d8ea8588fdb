/*
 * Code-behind for the connection view that ServerSelectorViewModel navigates to. It receives a
 * ServerConnectorViewModel through its constructor and sets it as DataContext before loading the
 * markup.
 */
using System.Windows.Media.Animation;

namespace Braroren.Domovea.Modules.Connector.Views
{
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Connector.ViewModels;

    using Microsoft.Practices.Prism.Regions;

    using Braroren.Domovea.Helpers.Threading;

    public partial class ServerConnexionView : ModuleViewBase
    {
        #region Constructor

        public ServerConnexionView(ServerConnectorViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        #endregion Constructor
    }
}
