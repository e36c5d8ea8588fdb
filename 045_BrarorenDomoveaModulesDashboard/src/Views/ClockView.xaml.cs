using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Dashboard.Views
{
    public partial class ClockView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClockView"/> class.
        /// </summary>
        public ClockView()
        {
            // Loads the XAML, which holds only an empty named ContentPresenter.
            InitializeComponent();
        }
    }
}
