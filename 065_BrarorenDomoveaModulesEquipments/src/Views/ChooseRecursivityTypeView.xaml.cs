/*
 * Derives from ModuleViewBase and only loads its XAML; with no constructor taking a view model,
 * its DataContext comes from its parent or from outside.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
	/// <summary>
	/// Interaction logic for ChooseRecursivityTypeView.xaml
	/// </summary>
    public partial class ChooseRecursivityTypeView : ModuleViewBase
	{
        public ChooseRecursivityTypeView()
		{
			this.InitializeComponent();
		}
    }
}
