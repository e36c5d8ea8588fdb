/*
 * Code-behind that loads the view's XAML in its constructor and adds nothing of its own to the
 * base class Cleanup.
 */
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls;

namespace Braroren.Domovea.Views
{
    public partial class BasicListPickerPopUpView : ControlViewBase
    {
        public BasicListPickerPopUpView()
        {
            InitializeComponent();
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }
    }
}
