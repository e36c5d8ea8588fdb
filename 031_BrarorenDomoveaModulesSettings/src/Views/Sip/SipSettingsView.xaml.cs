/*
 * Code-behind for the SIP settings view, whose only constructor requires its view model.
 */
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels.Sip;
using System.Windows.Controls;


namespace Braroren.Domovea.Modules.Settings.Views.Sip
{
    /// <summary>
    /// Interaction logic for SipSettingsView.xaml
    /// </summary>
    public partial class SipSettingsView : ModuleViewBase
    {
        public SipSettingsView(SipSettingsViewModel viewModel)
        {
            // Set before InitializeComponent, so markup elements inherit this DataContext as they
            // are built.
            this.DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
