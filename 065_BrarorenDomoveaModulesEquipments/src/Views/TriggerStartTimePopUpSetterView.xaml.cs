#region

using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for TriggerStartTimePopUpSetterView.xaml
    /// </summary>
    public partial class TriggerStartTimePopUpSetterView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public TriggerStartTimePopUpSetterView()
        {
            // Builds the XAML-declared controls for the start time setter. Named elements stay
            // null until it runs.
            InitializeComponent();
        }

        #endregion
    }
}
