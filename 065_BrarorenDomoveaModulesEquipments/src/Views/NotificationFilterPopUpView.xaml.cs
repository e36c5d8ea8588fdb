#region

using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for NotificationFilterPopUpView.xaml
    /// </summary>
    public partial class NotificationFilterPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public NotificationFilterPopUpView()
        {
            // Builds the XAML-declared controls for the filter pop-up. Named elements stay null
            // until it runs.
            InitializeComponent();
        }

        #endregion
    }
}
