using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Interaction logic for GlobalVideoView.xaml
    /// </summary>
    public partial class GlobalVideoView : ModuleViewBase
    {

        #region Attributes

        /// <summary>
        /// A reference is kept because DataContext is cleared on unload before the view can be used
        /// again.
        /// </summary>
        private GlobalCameraViewModel m_CameraViewModel;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVideoView"/> class.
        /// </summary>
        public GlobalVideoView()
        {
            InitializeComponent();

            // Each handler runs once. A view that is unloaded and then loaded again does not
            // reactivate the camera model.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVideoView"/> class.
        /// </summary>
        public GlobalVideoView(GlobalCameraViewModel viewModel)
            : this()
        {
            m_CameraViewModel = viewModel;
            DataContext = viewModel;
        }

        #endregion


        #region Event Handlers

        // View loaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            if (m_CameraViewModel != null)
            {
                // The camera model is active only while the view is loaded.
                m_CameraViewModel.IsActive = true;
            }
        }

        // View unloaded
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;

            if (m_CameraViewModel != null)
            {
                m_CameraViewModel.IsActive = false;
            }

            // Set last, after IsActive is cleared, because it detaches the bindings.
            DataContext = null;
        }

        #endregion

    }
}
