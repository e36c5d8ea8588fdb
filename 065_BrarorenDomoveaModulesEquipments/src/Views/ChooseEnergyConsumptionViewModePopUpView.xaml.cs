/*
 * Only builds this pop-up's elements from its XAML; with no DataContext set here, its bindings use
 * whatever context it inherits from its parent.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for ChooseEnergyConsumptionViewModePopUpView.xaml
    /// </summary>
    public partial class ChooseEnergyConsumptionViewModePopUpView 
    {
        public ChooseEnergyConsumptionViewModePopUpView()
        {
            this.InitializeComponent();
        }
    }
}
