#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// La PopUp de sélection du mode de visualisation de la courbe des séries.
    /// </summary>
    public partial class ChooseSeriesViewModePopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ChooseSeriesViewModePopUpView()
        {
            // Builds the XAML-declared controls for this pop-up. Named elements are null until
            // this call returns.
            InitializeComponent();
        }

        #endregion
    }
}
