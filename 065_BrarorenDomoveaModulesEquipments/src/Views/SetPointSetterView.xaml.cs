/*
 * Code-behind whose constructor only builds the setter view from its XAML markup; it adds no logic
 * of its own.
 */
#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    public partial class SetPointSetterView
    {
        #region Constructors

        /// <summary>
        /// Creates a <see cref="SetPointSetterView"/>
        /// </summary>
        public SetPointSetterView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
