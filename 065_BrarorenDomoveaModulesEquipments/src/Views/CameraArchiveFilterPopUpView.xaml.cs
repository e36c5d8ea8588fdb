/*
 * Only builds this pop-up's elements from its XAML markup; no DataContext is set here, so its
 * bindings use the one inherited from its parent.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CameraArchiveFilterPopUpView.xaml
    /// </summary>
    public partial class CameraArchiveFilterPopUpView
    {
        public CameraArchiveFilterPopUpView()
        {
            InitializeComponent();
        }
    }
}
