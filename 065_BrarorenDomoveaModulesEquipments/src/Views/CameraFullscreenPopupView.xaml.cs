#region

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CameraFullscreenPopupView.xaml
    /// </summary>
    public partial class CameraFullscreenPopupView
    {
        #region Constructors

        /// <summary>
        /// Returns a <see cref="CameraFullscreenPopupView"/>
        /// </summary>
        public CameraFullscreenPopupView()
        {
            // Builds the XAML-declared visual tree. Any code in this constructor that reads a
            // named element must come after this call.
            InitializeComponent();
        }

        #endregion
    }
}
