/*
 * Loads its XAML, then sets the supplied AudioViewModel as DataContext;
 * MicroAndSpeakerSettingsView and LineAudioSettingsView take the same view model type.
 */
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views 
{
    /// <summary>
    /// Logique d'interaction pour  AudioSettingsView.xaml
    /// </summary>
    public partial class AudioSettingsView : ModuleViewBase
    {
        #region Contructors

        public AudioSettingsView(AudioViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }
        #endregion
    }
}
