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
            : this(viewModel, applicationContextService, DomoveaShellMode.WebConfigurator)
        {
        }

        /// <summary>The shell view in a window of its own, with the application context in the given mode.</summary>
        protected WebConfiguratorShell(ShellViewModel viewModel, IApplicationContextService applicationContextService, DomoveaShellMode mode)
        {
            Content = new ShellView();
            applicationContextService.SetShellMode(mode);
            DataContext = viewModel;
        }
    }
}
