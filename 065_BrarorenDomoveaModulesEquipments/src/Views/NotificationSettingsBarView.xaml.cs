#region

using Braroren.Domovea.Infrastructure.Views;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Vue de la bottom tool bar
    /// </summary>
    public partial class NotificationSettingsBarView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public NotificationSettingsBarView()
        {
            // Builds the XAML-declared controls for this bar. Named elements stay null until it
            // runs.
            InitializeComponent();
        }

        #endregion
    }
}
