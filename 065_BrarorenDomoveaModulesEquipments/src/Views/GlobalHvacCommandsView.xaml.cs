/*
 * Code-behind that only builds the view from its XAML markup; it holds no state and handles no
 * events itself.
 */
#region

using System.Windows;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalHvacCommandsView.xaml
   /// </summary>
    public partial class GlobalHvacCommandsView 
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalHvacCommandsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
