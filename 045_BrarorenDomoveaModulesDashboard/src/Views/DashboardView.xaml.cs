using System.Windows.Controls;
using Braroren.Domovea.Modules.Dashboard.ViewModels;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Braroren.Domovea.Modules.Dashboard.Views
{
    /// <summary>
    /// DashboardView 
    /// </summary>
    public partial class DashboardView 
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardView"/> class.
        /// </summary>
        public DashboardView()
        {
            // Loads the XAML; this view has no view model constructor and no unload handling.
            InitializeComponent();
        }

    }
}
