using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.ViewModels;

namespace Braroren.Domovea
{
    /// <summary>
    /// Window of the easy tool (command line -et) mode: the same window, with the application context in EasyTool mode.
    /// </summary>
    public class EasyToolShell : WebConfiguratorShell
    {
        public EasyToolShell(ShellViewModel viewModel, IApplicationContextService applicationContextService)
            : base(viewModel, applicationContextService, DomoveaShellMode.EasyTool)
        {
        }
    }
}
