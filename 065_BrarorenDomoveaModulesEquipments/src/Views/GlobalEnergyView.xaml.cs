/*
 * Code-behind that only builds the view's XAML; it sets no data context, which must come from the
 * hosting element.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for GlobalEnergyView.xaml
    /// </summary>
    public partial class GlobalEnergyView : ModuleViewBase
    {
        public GlobalEnergyView()
        {
            InitializeComponent();
        }
    }
}
