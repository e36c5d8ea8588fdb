/*
 * Code-behind for the day timeline contextual menu popup; it only builds the XAML UI.
 */
namespace Braroren.Domovea.Modules.Programs.Views.PopUps
{
    using Braroren.Domovea.Infrastructure.Views;

    public partial class DayTimeLineContextualMenuView : ModuleViewBase
    {
        public DayTimeLineContextualMenuView()
        {
            InitializeComponent();
        }
    }
}
