/*
 * Code-behind for the week model setter popup; it only builds the XAML UI.
 */
namespace Braroren.Domovea.Modules.Programs.Views.PopUps
{
    using Braroren.Domovea.Infrastructure.Views;

    public partial class WeekModelSetterView : ModuleViewBase
    {
        public WeekModelSetterView()
        {
            InitializeComponent();
        }
    }
}
