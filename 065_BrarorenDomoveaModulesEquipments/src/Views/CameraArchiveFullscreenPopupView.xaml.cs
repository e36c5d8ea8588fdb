/*
 * Only builds the fullscreen pop-up's elements from XAML; no DataContext is set, so its bindings
 * depend on the context it inherits.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for CameraArchiveFullscreenPopupView.xaml
    /// </summary>
    public partial class CameraArchiveFullscreenPopupView
    {
        public CameraArchiveFullscreenPopupView()
        {
            // Keep this as the first call, because fields for named XAML elements stay null until
            // it runs.
            this.InitializeComponent();
        }
    }
}
