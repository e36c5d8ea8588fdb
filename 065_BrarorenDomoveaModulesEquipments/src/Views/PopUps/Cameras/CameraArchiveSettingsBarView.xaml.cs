/*
 * Only builds the archive settings bar from its XAML; it sets no DataContext, so its bindings
 * resolve against the context inherited from its parent.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views.PopUps.Cameras
{
    /// <summary>
    /// Interaction logic for CameraArchiveSettingsBarView.xaml
    /// </summary>
    public partial class CameraArchiveSettingsBarView 
    {
        public CameraArchiveSettingsBarView()
        {
            this.InitializeComponent();
        }
    }
}
