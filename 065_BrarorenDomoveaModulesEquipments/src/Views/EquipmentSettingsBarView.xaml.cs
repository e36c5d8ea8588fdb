/*
 * Code-behind for a settings bar that only builds its element tree from the XAML markup in the
 * constructor; it adds no event handling or state of its own.
 */
#region

using Braroren.Domovea.Infrastructure.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Braroren.Domovea.Modules.Equipments.ViewModels;
using Unity;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for EquipmentSettingsBarView.xaml
    /// </summary>
    public partial class EquipmentSettingsBarView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EquipmentSettingsBarView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
