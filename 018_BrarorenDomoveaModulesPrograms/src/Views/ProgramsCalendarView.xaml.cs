/*
 * Code-behind for the programs calendar view. It builds the XAML UI and binds to a
 * ProgrammationMonthCalendarViewModel when one is passed.
 */
namespace Braroren.Domovea.Modules.Programs.Views
{
    using System.Windows.Controls;

    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Programs.ViewModels.Calendar;

    public partial class ProgramsCalendarView : ModuleViewBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProgramsCalendarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cosntructor with viewModel return.
        /// </summary>
        public ProgramsCalendarView(ProgrammationMonthCalendarViewModel viewModel)
            : this()
        {
            // The same month calendar view model type also backs the calendar navigation context
            // view.
            DataContext = viewModel;
        }

        #endregion Constructors
    }
}
