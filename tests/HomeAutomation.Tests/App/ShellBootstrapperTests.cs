using System.Linq;
using System.Reflection;
using Braroren.Domovea;
using Microsoft.Practices.Prism.Modularity;
using Xunit;

namespace HomeAutomation.Tests.App
{
    /// <summary>
    /// 009's bootstrapper configuration as far as Mono goes. Mono has no WPF (no shell, views or container
    /// configuration), and its WindowsBase raises no change callback for an attached property set on another type,
    /// so the shell's region names (RegionManager.RegionName) cannot create regions here.
    /// </summary>
    public class ShellBootstrapperTests
    {
        [Fact]
        public void ModuleCatalogFindsTheSevenModulesInTheModulesFolder()
        {
            var bootstrapper = new UnityDomoveaBootstrapper();
            var catalog = (IModuleCatalog)typeof(UnityDomoveaBootstrapper).GetMethod("CreateModuleCatalog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bootstrapper, null);

            Assert.Equal(new[] { "ConnectorModule", "DashboardModule", "EquipmentsModule", "KeyboardModule", "MenuBarModule", "ProgramsModule", "SettingsModule" },
                catalog.Modules.Select(t => t.Name).OrderBy(n => n));
        }
    }
}
