#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Boîte de sélection des catégories de données à afficher.
    /// </summary>
    public partial class CategoryFilterPopUpView
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor lets XAML and the view loader create this pop-up without
        /// arguments.
        /// </summary>
        public CategoryFilterPopUpView()
        {
            // Builds the controls declared in the XAML for the category filter.
            InitializeComponent();
        }

        #endregion
    }
}
