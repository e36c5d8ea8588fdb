/*
 * Code-behind whose constructor only builds the view's element tree from its XAML markup, adding
 * no logic of its own.
 */
#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    public partial class ChooseFrontsView
    {
        #region Constructors

        /// <summary>
        /// Creates a <see cref="ChooseFrontsView"/>
        /// </summary>
        public ChooseFrontsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
