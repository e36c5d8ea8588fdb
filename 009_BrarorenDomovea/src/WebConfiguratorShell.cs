using System.Windows;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.ViewModels;
using Braroren.Domovea.Views;

namespace Braroren.Domovea
{
    /// <summary>
    /// Window of the web configurator (command line -uf) mode: the shell view, with the application context in WebConfigurator mode.
    /// </summary>
    public class WebConfiguratorShell : Window
    {
        public WebConfiguratorShell(ShellViewModel viewModel, IApplicationContextService applicationContextService)
        {
            Content = new ShellView();
            applicationContextService.SetShellMode(DomoveaShellMode.WebConfigurator);
            DataContext = viewModel;
        }
    }
}
