/*
 * Code-behind for the IP settings view that only loads its XAML and sets no DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.Settings.Views.Network
{
    /// <summary>
    /// Logique d'interaction pour IPSettingsView.xaml
    /// </summary>
    public partial class IPSettingsView : ModuleViewBase
    {
        public IPSettingsView()
        {
            InitializeComponent();
        }
    }
}
