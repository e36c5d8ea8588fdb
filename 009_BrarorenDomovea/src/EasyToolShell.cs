using System.Windows;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.ViewModels;
using Braroren.Domovea.Views;

namespace Braroren.Domovea
{
    /// <summary>
    /// Window of the easy tool (command line -et) mode: the shell view, with the application context in EasyTool mode.
    /// </summary>
    public class EasyToolShell : Window
    {
        public EasyToolShell(ShellViewModel viewModel, IApplicationContextService applicationContextService)
        {
            Content = new ShellView();
            applicationContextService.SetShellMode(DomoveaShellMode.EasyTool);
            DataContext = viewModel;
        }
    }
}
