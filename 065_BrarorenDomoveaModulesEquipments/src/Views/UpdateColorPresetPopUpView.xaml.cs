#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// La PopUp d'édition des paramètres d'un GAD dans un jeu de couleurs.
    /// </summary>
    public partial class UpdateColorPresetPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateColorPresetPopUpView()
        {
            // Builds the controls declared in the XAML for this pop-up before the view is
            // displayed.
            InitializeComponent();
        }

        #endregion
    }
}
