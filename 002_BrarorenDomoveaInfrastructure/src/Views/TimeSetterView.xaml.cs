/*
 * Code-behind for the time setter view; its constructor only loads the XAML-defined element tree
 * through InitializeComponent.
 */
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for TimeSetterView.xaml
    /// </summary>
    public partial class TimeSetterView : ModuleViewBase
    {
        public TimeSetterView()
        {
            InitializeComponent();
        }
    }
}
