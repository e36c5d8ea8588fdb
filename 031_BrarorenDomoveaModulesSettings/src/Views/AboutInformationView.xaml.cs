/*
 * Loads its XAML and uses the AboutViewModel passed to the constructor as DataContext, so bindings
 * resolve against that view model.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views
{
    /// <summary>
    /// Logique d'interaction pour AboutInformationView.xaml
    /// </summary>
    public partial class AboutInformationView : ModuleViewBase
    {
        #region Contructors

        public AboutInformationView(AboutViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }
        #endregion
    }
}
