using System.Windows;
using System.Windows.Controls;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Defines the camera archive filter details view class.
    /// </summary>
    public partial class CameraArchiveDetailsView : ModuleViewBase
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveDetailsView"/> class
        /// </summary>
        public CameraArchiveDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveDetailsView"/> class with a viewmodel.
        /// </summary>
        public CameraArchiveDetailsView(CameraArchiveManagerViewModel viewModel) : this()
        {
            // Same view model type as the list view, so both panels show the same archive
            // selection.
            DataContext = viewModel;
        }

        #endregion       

    }
}
