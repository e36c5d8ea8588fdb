/*
 * Code-behind for the day timeline navigation context view. It builds the XAML UI and binds to a
 * DayTimelineViewModel when one is passed.
 */
namespace Braroren.Domovea.Modules.Programs.Views
{
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Programs.ViewModels.Timeline;

    public partial class ProgramsDayTimelineNavigationContextView : ModuleViewBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProgramsDayTimelineNavigationContextView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cosntructor with viewModel return.
        /// </summary>
        public ProgramsDayTimelineNavigationContextView(DayTimelineViewModel viewModel)
            : this()
        {
            // The same view model type also backs DayTimelineView.
            DataContext = viewModel;
        }

        #endregion Constructors
    }
}
