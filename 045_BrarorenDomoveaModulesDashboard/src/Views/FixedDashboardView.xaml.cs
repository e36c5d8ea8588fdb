using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Dashboard.ViewModels;
using Braroren.Domovea.Infrastructure.Views;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Dashboard.Views
{
    /// <summary>
    /// Interaction logic for FixedDashboardView.xaml
    /// </summary>
    public partial class FixedDashboardView  : ModuleViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FixedDashboardView"/> class.
        /// </summary>
        public FixedDashboardView()
        {
            InitializeComponent();
            this.Unloaded += OnDashboardViewUnloaded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedDashboardView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public FixedDashboardView(DashboardViewModel viewModel):this()
        {
            // Unity picks this constructor to inject the shared DashboardViewModel.
            DataContext = viewModel;
        }

        /// <summary>
        /// Runs once: the handler detaches itself, then drops DataContext and Content so the shared
        /// view model and the visual tree are no longer linked.
        /// </summary>
        private void OnDashboardViewUnloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= OnDashboardViewUnloaded;
            DataContext = null;
            Content = null;
        }
    }
}
