/*
 * Popup code-behind that builds itself from XAML and, on each load, refreshes the page of a touch
 * list box it finds by name.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Controls.ListBoxes;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Evtarix.Controls.ListBoxes;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for EquipmentDetailsPopUpView.xaml
    /// </summary>
    public partial class EquipmentDetailsPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EquipmentDetailsPopUpView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods and Operators

        public override void OnLoaded(object sender, RoutedEventArgs e)
        {
            base.OnLoaded(sender, e);

            // The string must match the list's x:Name in the markup exactly; the as cast yields
            // null when no element has that name or the element is another type.
            var equipmentDetailsPopupList =
                FindName("EquipmentDetailsPopuptList") as TouchListBox;

            // A missing list is skipped rather than throwing.
            if (equipmentDetailsPopupList != null)
            {
                equipmentDetailsPopupList.RefreshPage();
            }
        }

        #endregion
    }
}
