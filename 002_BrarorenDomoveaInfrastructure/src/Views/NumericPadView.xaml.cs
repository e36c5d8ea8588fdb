/*
 * Code-behind for the numeric pad view; its constructor only loads the XAML-defined element tree
 * through InitializeComponent.
 */
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for NumericPadView.xaml
    /// </summary>
    public partial class NumericPadView : ModuleViewBase
    {
        public NumericPadView()
        {
            InitializeComponent();
        }
    }
}
