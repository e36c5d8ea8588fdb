/*
 * Builds the DNS settings view from its markup; the one constructor takes no view model and sets
 * no DataContext.
 */
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Settings.Views.Network
{
    /// <summary>
    /// Interaction logic for DNSSettingsView.xaml
    /// </summary>
    public partial class DNSSettingsView : ModuleViewBase
    {
        public DNSSettingsView()
        {
            InitializeComponent();
        }
    }
}
