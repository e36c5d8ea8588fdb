/*
 * Popup code-behind that only loads its element tree from the XAML markup when constructed; it
 * defines no fields, handlers or other logic of its own.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for SequenceDayDetailsPopUpView.xaml
    /// </summary>
    public partial class SequenceDayDetailsPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SequenceDayDetailsPopUpView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
