#region

using System.Windows;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Microsoft.Practices.Prism.Regions;
using Unity;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalDeviceCommandsView.xaml
   /// </summary>
    [ViewSortHint("100")]
    public partial class GlobalDeviceCommandsView
    {
        #region Constructors

        /// <summary>
        /// Primary constructor
        /// </summary>
        public GlobalDeviceCommandsView()
        {
            // Builds the XAML-declared controls. The view-model constructor chains here first, so
            // the controls exist before a DataContext is set.
            InitializeComponent();
        }

        /// <summary>
        /// Take control over the view by assigning a <see cref="EquipmentsViewModel"/>.
        /// </summary>
        /// <param name="viewModel">the equipments view model</param>
        public GlobalDeviceCommandsView(EquipmentsViewModel viewModel) : this()
        {
            // Setting DataContext after InitializeComponent lets the XAML bindings resolve against
            // this view model. Passing null leaves the view with no data context of its own.
            DataContext = viewModel;
        }

        #endregion
    }
}
