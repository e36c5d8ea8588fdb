/*
 * Code-behind for a view bound to a NotificationListViewModel, which it switches active while the
 * view is loaded and inactive once it unloads. Each handler detaches itself on its first run, so
 * activation and deactivation happen at most once per view instance. Unloading also clears the
 * data context.
 */
using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Interaction logic for GlobalNotificationIndicatorView.xaml
    /// </summary>
    public partial class GlobalNotificationIndicatorView : ModuleViewBase
    {

        #region Attributes

        /// <summary>
        /// Kept apart from DataContext because OnUnloaded clears DataContext before it is
        /// discarded; stays null with the parameterless constructor, so the handlers then leave any
        /// model alone.
        /// </summary>
        readonly NotificationListViewModel m_NotificationListViewModel;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalNotificationIndicatorView"/> class.
        /// </summary>
        public GlobalNotificationIndicatorView()
        {
            InitializeComponent();

            // Both handlers are attached here, so either constructor gets the load and unload
            // behaviour.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalNotificationIndicatorView"/> class.
        /// </summary>
        public GlobalNotificationIndicatorView(NotificationListViewModel viewModel) : this()
        {
            m_NotificationListViewModel = viewModel;
            DataContext = viewModel;
        }

        #endregion


        #region Event Handlers

        // View Loaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means a later reload of the same view does not reactivate the model.
            Loaded -= OnLoaded;

            if (m_NotificationListViewModel != null)
            {
                m_NotificationListViewModel.IsActive = true;
            }
        }

        // View Unloaded
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;

            if (m_NotificationListViewModel != null)
            {
                m_NotificationListViewModel.IsActive = false;
            }

            // Done after deactivation, so the bindings lose their source only once the model is
            // inactive.
            DataContext = null;
        }

        #endregion

    }
}
