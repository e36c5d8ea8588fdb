using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Defines the camera archive filter list view class.
    /// </summary>
    public partial class CameraArchiveListView : ModuleViewBase
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveListView"/> class
        /// </summary>
        public CameraArchiveListView()
        {
            // Parameterless constructor used by XAML and the designer; the view model is supplied
            // by the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveListView"/> class with a viewmodel.
        /// </summary>
        public CameraArchiveListView(CameraArchiveManagerViewModel viewModel) : this()
        {
            // The list view shares the archive manager view model with the details view.
            DataContext = viewModel;
        }

        #endregion      

    }
}
