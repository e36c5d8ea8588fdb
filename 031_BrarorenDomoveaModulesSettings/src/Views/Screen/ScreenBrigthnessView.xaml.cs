/*
 * Code-behind for the screen brightness view: the parameterless constructor only loads the markup,
 * and the view-model constructor chains to it, then sets the given view model as DataContext for
 * bindings.
 */
using Braroren.Domovea.Infrastructure.Views;
using cM = Braroren.Domovea.Controls;

using System.Windows.Controls;
using System.Windows;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenBrigthnessView.xaml
    /// </summary>
    public partial class ScreenBrigthnessView : ModuleViewBase
    {
        public ScreenBrigthnessView()
        {
            this.InitializeComponent();
        }

        public ScreenBrigthnessView(ScreenBrigthnessViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
