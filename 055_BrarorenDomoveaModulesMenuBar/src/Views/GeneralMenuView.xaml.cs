using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.MenuBar.Views
{
    /// <summary>
    /// Interaction logic for GeneralMenuView.xaml
    /// </summary>
    public partial class GeneralMenuView : ModuleViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralMenuView"/> class.
        /// </summary>
        public GeneralMenuView()
        {
            // Loads the menu's XAML; this view sets no data context, so bindings use whatever it
            // inherits.
            this.InitializeComponent();
        }
    }
}
