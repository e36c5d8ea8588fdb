/*
 * Code-behind that only loads its XAML, with no DataContext of its own, like the client
 * information view.
 */
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.Settings.Views.About
{
    /// <summary>
    /// Logique d'interaction pour AboutServerInformationsView.xaml
    /// </summary>
    public partial class AboutServerInformationsView : ModuleViewBase
    {
        public AboutServerInformationsView()
        {
            InitializeComponent();
        }
    }
}
