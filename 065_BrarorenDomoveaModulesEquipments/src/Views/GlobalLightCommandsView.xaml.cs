#region

using System.Windows;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalLightCommandsView.xaml
   /// </summary>
    public partial class GlobalLightCommandsView 
    {
        #region Constructors

        /// <summary>
        /// Primary constructor
        /// </summary>
        public GlobalLightCommandsView()
        {
            // Builds the controls declared in the XAML for the light command panel before display.
            InitializeComponent();
        }

        
        #endregion
    }
}
