#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalShutterCommandsView.xaml
    /// </summary>
    public partial class GlobalShutterCommandsView 
    {
        #region Constructors

        /// <summary>
        /// Primary constructor.
        /// </summary>
        public GlobalShutterCommandsView()
        {
            // Builds the controls declared in the XAML for the shutter command panel.
            InitializeComponent();
        }

        #endregion
    }
}
