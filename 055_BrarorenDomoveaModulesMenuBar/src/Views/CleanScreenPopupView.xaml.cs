using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.MenuBar.Views
{
    /// <summary>
    /// Interaction logic for CleanScreenPopupView.xaml
    /// </summary>
    public partial class CleanScreenPopupView : ModuleViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CleanScreenPopupView"/> class.
        /// </summary>
        public CleanScreenPopupView()
        {
            // Loads the popup's XAML; this view sets no data context of its own.
            this.InitializeComponent();
        }
    }
}
