/*
 * Code-behind for the next step occurrences view. It builds its XAML UI and binds to a
 * NextStepOccurencesViewModel when one is supplied. The ViewSortHint string gives Prism the order
 * of this view within its region.
 */
namespace Braroren.Domovea.Modules.Programs.Views
{
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Programs.ViewModels.Dashboard;
  using Microsoft.Practices.Prism.Regions;

    [ViewSortHint("300")]
    public partial class NextStepOccurencesView : ModuleViewBase
    {
        #region Constructors

        /// <summary>
        /// Parameter-less constructor.
        /// </summary>
        public NextStepOccurencesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with viewModel.
        /// </summary>
        public NextStepOccurencesView(NextStepOccurencesViewModel viewModel)
            : this()
        {
            // The UI has already been built by the chained constructor, so the bindings attach to
            // this view model.
            DataContext = viewModel;
        }

        #endregion Constructors
    }
}
