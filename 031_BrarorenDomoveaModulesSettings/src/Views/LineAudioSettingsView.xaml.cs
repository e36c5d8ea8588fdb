/*
 * Binds its XAML to the supplied AudioViewModel; unlike the sibling audio views it sets the
 * DataContext before InitializeComponent, so bindings created while loading already see it.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Settings.Views
{
    /// <summary>
    /// Logique d'interaction pour  LineAudioSettingsView.xaml
    /// </summary>
    public partial class LineAudioSettingsView : ModuleViewBase
    {
        #region Contructors

        public LineAudioSettingsView(AudioViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
        #endregion
    }
}
