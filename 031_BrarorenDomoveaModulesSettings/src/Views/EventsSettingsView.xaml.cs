using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Settings.ViewModels;

namespace Braroren.Domovea.Modules.Settings.Views
{
    /// <summary>
    /// UserControl pour la gestion des alarmes et Notifications
    /// </summary>
    public partial class EventsSettingsView : ModuleViewBase
    {
        #region Contructors

        /// <summary>
        /// Binds to SettingsViewModel rather than a dedicated events view model.
        /// </summary>
        public EventsSettingsView(SettingsViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
        }
        #endregion
    }
}
