#region

using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for AlarmZoneSwitchStateView.xaml
    /// </summary>
    public partial class AlarmZoneSwitchStateView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public AlarmZoneSwitchStateView()
        {
            // Builds the XAML-declared controls for the alarm zone state pop-up before it is
            // shown.
            InitializeComponent();
        }

        #endregion
    }
}
