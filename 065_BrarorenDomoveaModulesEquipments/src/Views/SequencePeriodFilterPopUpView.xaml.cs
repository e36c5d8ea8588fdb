#region

using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for SequencePeriodFilterPopUpView.xaml
    /// </summary>
    public partial class SequencePeriodFilterPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SequencePeriodFilterPopUpView()
        {
            // Builds the XAML-declared controls for the period filter pop-up. Named elements stay
            // null until it runs.
            InitializeComponent();
        }

        #endregion
    }
}
