/*
 * Code-behind for a dashboard view that can take a DashboardViewModel as its data context. On
 * unload, it detaches its own handler and clears DataContext and Content, releasing its bindings
 * and visual tree.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Dashboard.ViewModels;
using Braroren.Domovea.Infrastructure.Views;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Dashboard.Views
{
    /// <summary>
    /// Interaction logic for StretchedDashboardView.xaml
    /// </summary>
    public partial class StretchedDashboardView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StretchedDashboardView"/> class.
        /// </summary>
        public StretchedDashboardView()
        {
            InitializeComponent();
            this.Unloaded += OnDashboardViewUnloaded;
        }

        public StretchedDashboardView(DashboardViewModel viewModel):this()
        {
            DataContext = viewModel;
        }

        private void OnDashboardViewUnloaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler first means any later Unloaded event does not run this cleanup
            // again.
            this.Unloaded -= OnDashboardViewUnloaded;
            DataContext = null;
            Content = null;
        }

    }
}
