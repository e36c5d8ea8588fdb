/*
 * Loads its XAML, then sets the supplied AudioViewModel as DataContext; bindings created earlier
 * are refreshed when DataContext changes.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views
{
    /// <summary>
    /// Logique d'interaction pour  MicroAndSpeakerSettingsView.xaml
    /// </summary>
    public partial class MicroAndSpeakerSettingsView : ModuleViewBase
    {
        #region Contructors
        public MicroAndSpeakerSettingsView(AudioViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }
        #endregion
    }
}
