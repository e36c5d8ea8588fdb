/*
 * Code-behind that only loads its XAML; it sets no DataContext, so in WPF it takes the one
 * inherited from its parent element.
 */
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.Settings.Views.About
{
    /// <summary>
    /// Logique d'interaction pour AboutClientInformationsView.xaml
    /// </summary>
    public partial class AboutClientInformationsView : ModuleViewBase
    {
        #region Contructors

        public AboutClientInformationsView()
        {
            InitializeComponent();
        }
        #endregion

    }
}
