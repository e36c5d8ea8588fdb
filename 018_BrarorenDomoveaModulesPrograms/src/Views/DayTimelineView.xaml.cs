/*
 * Code-behind for the day timeline view. It builds the XAML-defined UI and, when given a
 * DayTimelineViewModel, uses it as the DataContext for bindings.
 */
namespace Braroren.Domovea.Modules.Programs.Views
{
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;

    using Braroren.Domovea.Infrastructure.Events;
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Domovea.Modules.Programs.ViewModels.Timeline;
    using Braroren.Domovea.Infrastructure;
    using System.Windows;
    
    public partial class DayTimelineView : ModuleViewBase
    {

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DayTimelineView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cconstructor with viewModel parameter.
        /// </summary>
        public DayTimelineView(DayTimelineViewModel viewModel)
            : this()
        {
            // Chaining to the default constructor builds the UI before the DataContext is set, so
            // the bindings resolve against this view model.
            DataContext = viewModel;
        }

        #endregion Constructors
    }
}
