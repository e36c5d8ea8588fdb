/*
 * Code-behind for the calendar navigation context view. It builds the XAML UI and, when given a
 * ProgrammationMonthCalendarViewModel, binds to that month calendar state.
 */
namespace Braroren.Domovea.Modules.Programs.Views
{
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Programs.ViewModels.Calendar;

    public partial class ProgramsCalendarNavigationContextView : ModuleViewBase
    {

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProgramsCalendarNavigationContextView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cosntructor with viewModel return.
        /// </summary>
        public ProgramsCalendarNavigationContextView(ProgrammationMonthCalendarViewModel viewModel)
            : this()
        {
            // The chained default constructor has already built the UI, so the bindings resolve
            // against this view model.
            DataContext = viewModel;
        }

        #endregion Constructors
    }
}
