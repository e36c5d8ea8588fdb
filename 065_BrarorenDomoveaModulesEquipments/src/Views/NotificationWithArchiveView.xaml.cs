#region

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Unity;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Vue de notification simple avec archivage
    /// </summary>
    public partial class NotificationWithArchiveView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public NotificationWithArchiveView()
        {
            // Builds the XAML-declared controls for this notification view before it is shown or
            // bound.
            InitializeComponent();
        }

        #endregion
    }
}
