using System.Windows;
using System.Windows.Controls;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.MenuBar.ViewModels;

namespace Braroren.Domovea.Modules.MenuBar.Views
{
    /// <summary>
    /// Interaction logic for BreadcrumbNavigationView.xaml
    /// </summary>
    public partial class BreadcrumbNavigationView : ModuleViewBase
    {
        #region Members

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly BreadcrumbNavigationViewModel m_ViewModel;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BreadcrumbNavigationView"/> class.
        /// </summary>
        public BreadcrumbNavigationView()
        {
            // Builds the XAML tree, so BreadcrumbItemsControl exists before any SizeChanged
            // handler can fire.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BreadcrumbNavigationView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public BreadcrumbNavigationView(BreadcrumbNavigationViewModel viewModel)
            : this()
        {
            // Chains through the parameterless constructor first, so the controls exist before the
            // view model is set as the data context.
            this.m_ViewModel = viewModel;
            this.DataContext = this.m_ViewModel;
        }

        /// <summary>
        /// Called when the size of the items control changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void OnItemsControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Null when built through the parameterless constructor; resize events then have no
            // view model to tell.
            if (this.m_ViewModel != null)
            {
                // Reports the items control's own ActualWidth rather than the event's NewSize, so
                // the view model always sees the width laid out for the breadcrumb items.
                this.m_ViewModel.AvailableWidth = this.BreadcrumbItemsControl.ActualWidth;
            }
        }
    }
}
