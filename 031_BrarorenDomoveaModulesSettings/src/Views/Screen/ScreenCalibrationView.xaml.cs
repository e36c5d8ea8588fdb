/*
 * Code-behind for the screen calibration view; the view-model constructor reuses the parameterless
 * one to load the markup.
 */
using Braroren.Domovea.Infrastructure.Views;
using cM = Braroren.Domovea.Controls;

using System.Windows.Controls;
using System.Windows;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views.Screen
{
    /// <summary>
    /// Interaction logic for ScreenCalibrationView.xaml
    /// </summary>
    public partial class ScreenCalibrationView : ModuleViewBase
    {
        public ScreenCalibrationView()
        {
            this.InitializeComponent();
        }

        public ScreenCalibrationView(ScreenCalibrationViewModel viewModel)
            : this()
        {
            // Set after InitializeComponent has run through this(), so bindings resolve against
            // this view model.
            this.DataContext = viewModel;
        }
    }
}
