/*
 * Code-behind for a notification popup whose constructor only builds the element tree declared in
 * its XAML; no field, handler or other member is defined here.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Open.Common.Scheduling;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views.PopUps.Notifications
{
    /// <summary>
    /// Interaction logic for DoorphoneNotificationView.xaml
    /// </summary>
    public partial class DoorphoneNotificationView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DoorphoneNotificationView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
